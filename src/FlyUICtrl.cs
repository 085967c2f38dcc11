/*
 * Drives the in-flight HUD: a draggable control stick, a pause toggle, a view switch, a rotating
 * radar and a mission countdown. Start records where the stick rests and wires up the tk2dButton
 * events. Update runs only while GameData.isStop is false, and then calls BarCtrlDeal, RadarUpdate
 * and TimeCtrl in that order. OnBarDown and OnBarUp flip isBarCtrling; BarCtrlDeal reads it to
 * either spring the stick back or follow the tracked finger, turning the stick's offset into
 * barState. The pause state lives in the static GameData.isStop, which the menus share when they
 * call OnMenu.
 */
using UnityEngine;

public class FlyUICtrl : MonoBehaviour {
	
	public tk2dSprite menuButtonSprite;
	public GameStopMenu stopMenu;
	public WinMenu winMenu;
	public GameOverMenu gameoverMenu;
	public tk2dButton viewButton;
	public tk2dButton menuButton;
	public tk2dButton ctrlBar;
	public tk2dSprite cabin1;
	public tk2dSprite cabin2;
	/// <summary>
	/// Per-axis stick direction, each component -1, 0 or 1; public so other code can read it, and
	/// zeroed whenever the stick is released.
	/// </summary>
	public Vector2 barState = new Vector2(0,0);
	public GameObject ragder;
	public plane gamePlane;
	public bool isBarCtrling;
	/// <summary>
	/// Resting world y and x of the stick, captured in Start; every dead zone and clamp in
	/// BarCtrlDeal is measured from these two values.
	/// </summary>
	private float barZero;
	private float barXZero;
	public bool istest;
	
	void Start () {	
		gamePlane = GameObject.Find("GamePlane").GetComponent<plane>();
		barZero = ctrlBar.gameObject.transform.position.y;
		barXZero = ctrlBar.gameObject.transform.position.x;
		ctrlBar.ButtonDownEvent += new tk2dButton.ButtonHandlerDelegate(OnBarDown);
		ctrlBar.ButtonUpEvent += new tk2dButton.ButtonHandlerDelegate(OnBarUp);
		// When istest is set the HUD object is destroyed, but Unity defers Destroy to the end of
		// the frame, so the two subscriptions below still run.
		if(istest == true)
		{
			Destroy(gameObject);
		}
		viewButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnViewChange);
		menuButton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(OnMenu);
	}
	
	/// <summary>
	/// Toggles pause: it flips GameData.isStop, runs or stops the plane, hides or shows the stop
	/// menu, and swaps the button sprite to the action the next press will take. GameStopMenu calls
	/// it with null, which works because evt is not used.
	/// </summary>
	public void OnMenu(tk2dButton evt)
	{
		if(GameData.isStop == true)
		{
			GameData.isStop = false;
			gamePlane.Run();
			stopMenu.Hide();
			menuButtonSprite.SetSprite("t_stop");
		}
		else
		{
			GameData.isStop = true;
			gamePlane.Stop();
			stopMenu.Show();
			menuButtonSprite.SetSprite("t_play");
		}
	}
	
		public tk2dTextMesh timetext;
	
	/// <summary>
	/// Ignored while paused or while the plane's state is "destroy" or "destroying", so the view
	/// cannot be switched during a crash.
	/// </summary>
	private void OnViewChange(tk2dButton evt)
	{
		if(GameData.isStop == true)
			return;
		if(gamePlane.state == "destroy" || gamePlane.state == "destroying")
		{
			return;
		}
		ChangeView();
	}
	
	void Update () {
		if(GameData.isStop == true)
			return;
		
		// Reached only while unpaused, so the stick, the radar and the mission clock all freeze
		// together on pause.
		BarCtrlDeal();
		RadarUpdate();
		TimeCtrl();
		
	}
	
	void TimeCtrl()
	{
		// Counts the shared MissionCtrl time down by the frame time and shows it cast to int with
		// an "S" suffix, e.g. 12.7 shows as "12S"; the object is looked up by name twice per
		// frame.
		GameObject.Find("a_Mission").GetComponent<MissionCtrl>().time -= Time.deltaTime;
		timetext.text = (int)GameObject.Find("a_Mission").GetComponent<MissionCtrl>().time+"S";
		
			timetext.Commit();
		
	}
	
	/// <summary>
	/// Switches between first- and third-person through the camera's isfrist flag. Over one second
	/// in local space it slides the two cabin sprites to y 182 and -108 for first person, or back
	/// to 305 and -381 for third person.
	/// </summary>
	public void ChangeView()
	{
		if(!gamePlane.ThirdCamera.GetComponent<ThirdCameraCtrl>().isfrist)
	{
		gamePlane.ThirdCamera.GetComponent<ThirdCameraCtrl>().ChangeFirst();
		iTween.MoveTo(cabin1.gameObject,iTween.Hash("y",182f,"time",1f,"islocal",true));
		iTween.MoveTo(cabin2.gameObject,iTween.Hash("y",-108f,"time",1f,"islocal",true));
	}
		else
		{
			gamePlane.ThirdCamera.GetComponent<ThirdCameraCtrl>().ChangeThird();
			iTween.MoveTo(cabin1.gameObject,iTween.Hash("y",305f,"time",1f,"islocal",true));
		iTween.MoveTo(cabin2.gameObject,iTween.Hash("y",-381f,"time",1f,"islocal",true));
		}
}
	
	private void RadarUpdate()
	{
		Vector3 v = new Vector3(0,0,0);
		// The radar is rotated about z by the plane's yaw, so it turns as the plane turns.
		v.z = gamePlane.gameObject.transform.eulerAngles.y;
		ragder.gameObject.transform.rotation = Quaternion.Euler(v);
		// The A key acts as a shortcut for the view button and goes through the same pause and
		// crash checks.
		if(Input.GetKeyDown(KeyCode.A))
		{
			OnViewChange(null);
		}
	}
	
	private void BarCtrlDeal()
	{
		// Released: barState is zeroed and the stick eases back toward its rest point at up to 200
		// world units per second on each axis.
		if(isBarCtrling == false)
		{
			barState.x = 0;
			barState.y = 0;
			Vector3 v = ctrlBar.gameObject.transform.position;
			
			v.y = Mathf.MoveTowards(v.y, barZero, Time.deltaTime*200);
			v.x = Mathf.MoveTowards(v.x, barXZero, Time.deltaTime*200);
			ctrlBar.gameObject.transform.position = v;
			
			
		}
		else
		{
			// Held: an offset of more than 20 units vertically, or more than 19 horizontally, from
			// rest counts as full deflection, and anything inside that counts as 0. For example, y
			// at barZero+25 gives barState.y = 1. These tests read the position from before this
			// frame's drag below.
			if(ctrlBar.gameObject.transform.position.y > barZero + 20)
			{
				barState.y = 1;
			}
			else if(ctrlBar.gameObject.transform.position.y < barZero - 20)
			{
				barState.y = -1;
			}
			else
			{
				barState.y = 0;
			}
			
			if(ctrlBar.gameObject.transform.position.x > barXZero + 19)
			{
				barState.x = 1;
			}
			else if (ctrlBar.gameObject.transform.position.x < barXZero - 19)
			{
				barState.x = -1;
			}
			else
			{
				barState.x = 0;
			}
			
			// A finID of -1 means no finger is tracked. Otherwise the matching touch drags the
			// stick, and an ended or cancelled touch leaves it where it was.
			if(ctrlBar.finID != -1)
		{
				bool isin = false;
				for (int i = 0; i < Input.touchCount; ++i) {
					Touch touch = Input.GetTouch(i);
					if(touch.fingerId == ctrlBar.finID) 
					{
						if(touch.phase == TouchPhase.Ended || touch.phase ==TouchPhase.Canceled)
						{
							break;
						}
						Vector3 v = ctrlBar.gameObject.transform.position;
						v.y = ctrlBar.viewCamera.ScreenToWorldPoint(touch.position).y;
						v.x =  ctrlBar.viewCamera.ScreenToWorldPoint(touch.position).x;
						ctrlBar.gameObject.transform.position = v;
						// The stick is clamped to 40 units above or below rest and 20 units to
						// either side, so horizontal deflection registers only in the last unit
						// before the clamp (19 to 20).
						if(ctrlBar.gameObject.transform.position.y > barZero + 40)
						{
							Vector3 w = ctrlBar.gameObject.transform.position;
							w.y = barZero + 40;
							ctrlBar.gameObject.transform.position = w;
						}
						
						if(ctrlBar.gameObject.transform.position.y < barZero - 40)
						{
							Vector3 w = ctrlBar.gameObject.transform.position;
							w.y = barZero - 40;
							ctrlBar.gameObject.transform.position = w;
						}
						
						if(ctrlBar.gameObject.transform.position.x > barXZero + 20)
						{
							Vector3 w = ctrlBar.gameObject.transform.position;
							w.x = barXZero + 20;
							ctrlBar.gameObject.transform.position = w;
						}
						
						if(ctrlBar.gameObject.transform.position.x < barXZero - 20)
						{
							Vector3 w = ctrlBar.gameObject.transform.position;
							w.x = barXZero - 20;
							ctrlBar.gameObject.transform.position = w;
						}
					}
				}
		}
		}
		
	}
	
	/// <summary>
	/// Pressing snaps the stick to its resting height, leaving x as it is, and starts finger
	/// tracking.
	/// </summary>
	private void OnBarDown(tk2dButton evt)
	{
		Vector3 v = ctrlBar.gameObject.transform.position;
		v.y = barZero;
		ctrlBar.gameObject.transform.position = v;
		isBarCtrling = true;
		
	}
	
	/// <summary>
	/// After release, BarCtrlDeal springs the stick home on each following unpaused frame.
	/// </summary>
	private void OnBarUp(tk2dButton evt)
	{
		isBarCtrling = false;
		
	}
	
	
}
