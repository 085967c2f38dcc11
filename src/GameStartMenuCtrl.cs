/*
 * Start-screen menu that wires five buttons: start and help slide to level select and to help,
 * settings slides right to the settings page, more spawns the housead prefab, and exit quits the
 * application.
 */
using UnityEngine;

public class GameStartMenuCtrl : MonoBehaviour {
	public tk2dButton startButton;
	public tk2dButton settingButton;
	public tk2dButton helpButton;
	public tk2dButton exitButton;
	public tk2dButton moregamenbutton;
	void Start () 
	{
		startButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnStart);
		settingButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnSetting);
		helpButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnHelp);
		moregamenbutton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnMore);
		
		exitButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnExit);
	}
	
	private void OnExit(tk2dButton evt)
	{
		Application.Quit();
	}
	
	private void OnMore(tk2dButton evt)
	{
		Instantiate(Resources.Load("housead"));
	}
	
	private void OnHelp(tk2dButton evt)
	{
		SceneCtrl.StartChangePage("Help",SceneCtrl.down,iTween.EaseType.linear,0.5f);
		// The help screen is reset as the change begins, so it opens on its first page rather than
		// on whichever page was last shown.
		GameObject.Find("Help").GetComponent<GameHelp>().Reset();
	}
	
	private void OnSetting(tk2dButton evt)
	{
		SceneCtrl.StartChangePage("GameSetting",SceneCtrl.right,iTween.EaseType.linear,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnStart(tk2dButton evt)
	{
		SceneCtrl.StartChangePage("LevelSelect",SceneCtrl.up,iTween.EaseType.linear,0.5f);
	}
}
