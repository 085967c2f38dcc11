using UnityEngine;

/// <summary>
/// The mission on "a_Mission": time is the seconds left, which FlyUICtrl counts down, and targets
/// are done in order. Start remembers what ResetMisson puts back.
/// </summary>
public class MissionCtrl : MonoBehaviour {
	public float time = 60;
	public GameMissonTarget[] targets;
	private float startTime;
	private plane gamePlane;
	private Vector3 planePosition;
	private Vector3 planeRotation;
	private string planeState;
	
	void Start () {
		startTime = time;
		gamePlane = GameObject.Find("GamePlane").GetComponent<plane>();
		planePosition = gamePlane.transform.position;
		planeRotation = gamePlane.transform.rotation.eulerAngles;
		planeState = gamePlane.state;
		// A new flight starts un-paused, also after leaving a paused one through a menu.
		GameData.isStop = false;
		GameMissonTarget.pitch = 1f;
	}
	
	void Update () {
		// The first target that is not over is the current one.
		bool found = false;
		foreach(GameMissonTarget target in targets)
		{
			target.isNow = !found && !target.isOver;
			found = found || target.isNow;
		}
		if(time <= 0)
		{
			GameObject.Find("a_FlyUICamera").GetComponent<FlyUICtrl>().gameoverMenu.Show(1);
		}
	}
	
	/// <summary>
	/// Puts the time, the bell, the targets and the plane back as they were at the start and runs
	/// the plane; GameData.isStop is left to the caller.
	/// </summary>
	public void ResetMisson()
	{
		time = startTime;
		GameMissonTarget.pitch = 1f;
		foreach(GameMissonTarget target in targets)
		{
			target.Reset();
		}
		gamePlane.transform.position = planePosition;
		gamePlane.transform.rotation = Quaternion.Euler(planeRotation);
		gamePlane.state = planeState;
		gamePlane.Run();
	}
}
