/*
 * Game-over panel, hidden by zero scale. Show pauses the game, stops the plane, picks a tip sprite
 * for reason 1, 2 or 3 and pops the menu in. Because of isShow, repeat calls do nothing until
 * OnRetry resets the mission and hides the panel again.
 */
using UnityEngine;

public class GameOverMenu : MonoBehaviour {
	public GameObject menu;
	public tk2dButton levelSelectButton;
	public tk2dButton reTryButton;
	public tk2dSprite tip;
	private bool isShow;
	
	void Start () {
		transform.localScale = new Vector3(0,0,0);
		reTryButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnRetry);
		levelSelectButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnLevelSelect);
	}
	
	private void OnLevelSelect(tk2dButton evt)
	{
		SceneCtrl.LoadPage("LevelSelect");
	}
	
	private void OnRetry(tk2dButton evt)
	{
		GameData.isStop = false;
		GameObject.Find("a_Mission").GetComponent<MissionCtrl>().ResetMisson();
		transform.localScale = new Vector3(0,0,0);
		isShow = false;
	}
	
	void Update () {
	
	}
	
	public void Show(int i)
	{
		if(isShow)
			return;
		// Each showing spawns the housead prefab and plays the lose sound before pausing.
		Instantiate(Resources.Load("housead"));
		SoundEffect.PlayEffect("ps_Lose",1,1,0);
		GameData.isStop = true;
		GameObject.Find("GamePlane").GetComponent<plane>().Stop();
		if(i==1)
		{
			tip.SetSprite("t_go1");
		}

		if(i==2)
		{
			tip.SetSprite("t_go2");
		}
		
		if(i==3)
		{
			tip.SetSprite("t_go3");
		}
		transform.localScale = new Vector3(1,1,1);
		menu.transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(menu,iTween.Hash("scale",new Vector3(1,1,1),"time",0.5,"easeType",iTween.EaseType.easeOutBack));
		isShow = true;
		
	}
}
