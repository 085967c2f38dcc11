/*
 * Pause menu that FlyUICtrl.OnMenu shows and hides. Continue and retry both go back through
 * OnMenu, so the pause flag, the plane and the button sprite are restored together; retry resets
 * the mission first. Level select and settings load other pages directly.
 */
using UnityEngine;

public class GameStopMenu : MonoBehaviour {
	
	public tk2dButton continueButton;
	public tk2dButton retryButton;
	public tk2dButton settingButton;
	public tk2dButton levelButton;
	public GameObject menu;
	
	void Start () {
		Hide();
		continueButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnContinue);
		retryButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnRetry);
		settingButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnSetting);
		levelButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnLevelSelect);
		
	}
	
	private void OnLevelSelect(tk2dButton evt)
	{
		SceneCtrl.LoadPage("LevelSelect");
	}
	
	private void OnSetting(tk2dButton evt)
	{
		SceneCtrl.LoadPage("GameSetting");
	}
	
	private void OnRetry(tk2dButton evt)
	{
		GameObject.Find("a_Mission").GetComponent<MissionCtrl>().ResetMisson();
		GameObject.Find("a_FlyUICamera").GetComponent<FlyUICtrl>().OnMenu(null);
	}
	
	private void OnContinue(tk2dButton evt)
	{
		GameObject.Find("a_FlyUICamera").GetComponent<FlyUICtrl>().OnMenu(null);
	}
	
	void Update () {
	}
	
	public void Hide()
	{
		transform.localScale = new Vector3(0,0,0);
	}
	
	/// <summary>
	/// Shows the panel and drops the menu from local y 400 to 0 over half a second with an
	/// overshooting ease.
	/// </summary>
	public void Show()
	{
		transform.localScale = new Vector3(1,1,1);
		
		menu.transform.localPosition = new Vector3(0,400,menu.transform.localPosition.z);
		iTween.MoveTo(menu,iTween.Hash("y",0,"time",0.5,"islocal",true,"easeType",iTween.EaseType.easeOutBack));
	}
}
