using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes and reads them back.</summary>
static class Play {
	public static void Flight() {
		Host.Start("LoadLevelScene");
		Host.Do("wait 0.1");
	}

	public static void Menu(string page) {
		SceneCtrl.nowPage = page;
		Host.Start("MainPage");
		Host.Do("wait 0.1");
	}

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static GameObject[] All(string name) {
		return GameObject.scene.Where(g => g.name == name).ToArray();
	}
}
