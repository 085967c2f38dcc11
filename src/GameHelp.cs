/*
 * Runs a paged help screen in which the page object holds all pages side by side and slides
 * horizontally to centre the current one. The buttons step one page at a time with an iTween named
 * "movepage". While this object sits at world y 0, mouse drags move the strip directly, and on
 * release it snaps to the page nearest x 0. Update also swaps the title sprite and hides an end
 * arrow by scaling it to zero.
 */
using UnityEngine;

public class GameHelp : MonoBehaviour {
	public tk2dSprite title;
	public GameObject page;
	public GameObject[] pages;
	public int current;
	private float delayTime;
	private bool isTouch;
	private Vector3 oldPosition;
	private float oldx;
	public bool isMoving;
	public Camera camre;
	public tk2dButton leftButton;
	public tk2dButton rightButton;
	public tk2dButton backButton;
	public tk2dButton playButton;
	
	
	void Start () {
		leftButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnLeft);
		rightButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnRight);
		backButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnBack);
		playButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnPlay);
		
		// The camera that turns mouse positions into world x is taken from the MainPageCtrl
		// object.
		camre = GameObject.Find("MainPageCtrl").camera;
	}
	
	private void OnPlay(tk2dButton evt)
	{
		SceneCtrl.StartChangePage("LevelSelect",SceneCtrl.down,iTween.EaseType.linear,0.5f);
	}
	
	private void OnBack(tk2dButton evt)
	{
		SceneCtrl.StartChangePage("GameStart",SceneCtrl.up,iTween.EaseType.linear,0.5f);
	}
	
	/// <summary>
	/// Stops any running slide before jumping back to the first page; the start menu calls this
	/// when opening help.
	/// </summary>
	public void Reset()
	{
		iTween.StopByName(page,"movepage");
		page.transform.localPosition = new Vector3(0,0,0);
		current = 0;
	}
	
	void Update () {
		// Page index 3 shows the rules title; every other page shows the how-to-play title.
		if(current == 3)
		{
			title.SetSprite("t_gamerules");
		}
		else
		{
			title.SetSprite("t_howtoplaybig");
		}
		
		if(current == 0)
		{
			leftButton.gameObject.transform.localScale = new Vector3(0,0,0);
		}
		else
		{
			leftButton.gameObject.transform.localScale = new Vector3(1,1,1);
		}
		
		if(current == pages.Length -1)
		{
			rightButton.gameObject.transform.localScale = new Vector3(0,0,0);
		}
		else
		{
			rightButton.gameObject.transform.localScale = new Vector3(1,1,1);
		}
		
		// Pins the strip to local y 0 in case a tween or drag moves it vertically.
		if(page.transform.localPosition.y != 0)
		{
			page.transform.localPosition = new Vector3(page.transform.localPosition.x,0,page.transform.localPosition.z);
		}
		
		// Drag handling runs only while this object's world y is exactly 0.
		if(this.transform.position.y == 0)
		{
			TouchDeal();
		}
	}
	
	private void OnRight(tk2dButton evt)
	{
		if(current < pages.Length -1)
		{
			current ++;
			// Moving the strip to minus the page's local x centres that page, e.g. a page at x 480
			// puts the strip at x -480.
			iTween.MoveTo(page,iTween.Hash("time",1f,"name","movepage","x",-1*pages[current].transform.localPosition.x));
		}
	}
	
	private void OnLeft(tk2dButton evt)
	{
		if(current > 0)
		{
			current--;
			iTween.MoveTo(page,iTween.Hash("time",1f,"name","movepage","x",-1*pages[current].transform.localPosition.x));
		}
	}
	
	/// <summary>
	/// Picks the page whose world x is closest to 0 (ties keep the earlier page), sets current to
	/// it and tweens the strip to centre it.
	/// </summary>
	private void ActivateNearestPage()
	{
		GameObject obj = null;
		int i = 0;
		foreach(GameObject go in pages)
		{
			if(i == 0)
			{
				obj = go;
				current = 0;
			}
			else
			{
			if(Mathf.Abs(obj.transform.position.x) > Mathf.Abs(go.transform.position.x))
			{
				obj = go;
				current = i;
				}
			}
			i++;
		}
		if(obj != null)
		{
			delayTime = 0.5f;
			iTween.MoveTo(page,iTween.Hash("time",1f,"name","movepage","islocal",true,"x",-1*obj.transform.localPosition.x));
		}
		
		
	}
	
	
	private void TouchDeal()
	{
		
		if(Input.GetMouseButtonDown(0))
		{
			isTouch = true;
			oldPosition = page.transform.position;
			oldx = camre.ScreenToWorldPoint(Input.mousePosition).x;
			iTween.StopByName(page,"movepage");
			
		}

		if(isTouch)
		{
			// Drag distance since the press; the strip follows only once this exceeds 10 units, so
			// a simple tap does not move it.
			float value = (-1*oldx) + camre.ScreenToWorldPoint(Input.mousePosition).x;
			if(Mathf.Abs(value) > 10)
			{
				isMoving = true;
			}

			if(isMoving)
			{
				page.transform.position = new Vector3(oldPosition.x - oldx + camre.ScreenToWorldPoint(Input.mousePosition).x,
													oldPosition.y,
													oldPosition.z);
			}
		}
		
		// On release the strip snaps to the nearest page.
		if(Input.GetMouseButtonUp(0))
		{
			isTouch = false;
			isMoving = false;
			delayTime = 0.2f;
			ActivateNearestPage();
			
			
			
		}
		Debug.Log(current);
	}
}
