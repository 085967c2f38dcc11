using UnityEngine;

/// <summary>
/// Slides the pages of the menu scene ("GameStart", "Help", "LevelSelect", "GameSetting"); the page
/// on screen sits at the centre and is remembered across scene loads.
/// </summary>
public class SceneCtrl : MonoBehaviour {
	public static Vector3 up = new Vector3(0,1000,0);
	public static Vector3 down = new Vector3(0,-1000,0);
	public static Vector3 right = new Vector3(1000,0,0);
	public static string nowPage = "GameStart";
	
	void Start () {
		GameObject.Find(nowPage).transform.position = new Vector3(0,0,0);
	}
	
	/// <summary>
	/// The page on screen leaves along direction while the named page comes in from the other side.
	/// </summary>
	public static void StartChangePage(string page, Vector3 direction, iTween.EaseType easeType, float time)
	{
		iTween.MoveTo(GameObject.Find(nowPage),iTween.Hash("position",direction,"time",time,"easeType",easeType));
		GameObject next = GameObject.Find(page);
		next.transform.position = new Vector3(0,0,0) - direction;
		iTween.MoveTo(next,iTween.Hash("position",new Vector3(0,0,0),"time",time,"easeType",easeType));
		nowPage = page;
	}
	
	/// <summary>
	/// From the flight: opens the menu scene on that page.
	/// </summary>
	public static void LoadPage(string page)
	{
		nowPage = page;
		Application.LoadLevel("MainPage");
	}
}
