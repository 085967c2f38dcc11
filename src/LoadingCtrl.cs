/*
 * Loads a scene by name for scripts, through Application.LoadLevel.
 */
using UnityEngine;

public class LoadingCtrl : MonoBehaviour {
	public static void ChangeScene(string scene)
	{
		Application.LoadLevel(scene);
	}
}
