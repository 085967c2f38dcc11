/*
 * Level-select button. Start treats the level as unlocked only if its PlayerPrefs entry is 1 and
 * the saved star total reaches its group's threshold in GameData.levelkstar. Unlocked buttons hide
 * the lock and light up to three stars from the level's saved count. Locked ones hide the number
 * and stars and ignore presses. Down and up events tint the sprite, raise its render layer and
 * shift it 3 units along -z and back.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	public int level;
	public tk2dButton button;
	public tk2dSprite sprite;
	
	public tk2dSprite number;
	public tk2dSprite[] stars;
	bool Down = false;
	
	private bool isunlock;
	
	public tk2dSprite suo;
	public int levelkId;
	void Start () {

		// With no saved total, GetInt returns 0, so only a group whose threshold is 0 can open.
		if(PlayerPrefs.GetInt("level"+level,0) == 1 && PlayerPrefs.GetInt("allstars") >= GameData.levelkstar[levelkId])
		{
			suo.gameObject.transform.localScale = new Vector3(0,0,0);
			// Any count other than 1 to 3, including 0, leaves the stars as they are.
			switch(PlayerPrefs.GetInt("levelstars"+level,0))
			{
			case 1:
			stars[0].color = new Color(1,1,1,1);
			break;
			case 2:
			stars[0].color = new Color(1,1,1,1);
			stars[1].color = new Color(1,1,1,1);
			break;
			case 3:
			stars[0].color = new Color(1,1,1,1);
			stars[1].color = new Color(1,1,1,1);
			stars[2].color = new Color(1,1,1,1);
			break;
			}
			isunlock = true;
		}
		else
		{
			number.gameObject.transform.localScale = new Vector3(0,0,0);
			stars[0].gameObject.transform.localScale = new Vector3(0,0,0);
			stars[1].gameObject.transform.localScale = new Vector3(0,0,0);
			stars[2].gameObject.transform.localScale = new Vector3(0,0,0);
		}
		
		button.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnLevel);
		button.ButtonDownEvent += new tk2dButton.ButtonHandlerDelegate(OnDown);
		button.ButtonUpEvent += new tk2dButton.ButtonHandlerDelegate(OnUp);
	}
	
	private void OnLevel(tk2dButton evt)
	{
		
		if(!isunlock)
			return;
		// Saves the chosen level in PlayerPrefs and in GameData before loading the loading scene.
		PlayerPrefs.SetInt("level_num",level);
		GameData.nowLevel = level;
		LoadingCtrl.ChangeScene("LoadLevelScene");
	}
	
	private void OnDown(tk2dButton evt)
	{
		sprite.color = new Color(0.75f,0.75f,1,1);
		sprite.RenderLayer = 1;
		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z - 3);
		Down = true;
	}
	
	private void OnUp(tk2dButton evt)
	{
		sprite.color = new Color(1,1,1,1);
		sprite.RenderLayer = 0;
		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 3);
		Down = false;
	}
	
	void Update () {
	
	}
}
