/*
 * A mission checkpoint whose behaviour depends on targetName. A "StopPoint" completes when
 * landCube enters it while the plane is landing slower than 50. A "FlyPoint" completes when
 * landCube passes through it, and it then turns red, spins, vanishes and rings a bell. Only a
 * target with isNow set reacts, and Reset restores the transform and flags captured in Start so
 * the mission can be replayed.
 */
using UnityEngine;

public class GameMissonTarget : MonoBehaviour {

	public string targetName = "StopPoint";
	public bool isOver;
	public bool isNow;
	private Vector3 oldRotation;
	private Vector3 oldPosition;
	private Vector3 oldScale;
	private Color oldColor;
	/// <summary>
	/// Static, so it is shared by all targets: each FlyPoint hit rings the bell 0.1 higher than the
	/// last, and nothing here resets it.
	/// </summary>
	public static float pitch = 1f;
	
	void Start () {
		oldPosition = transform.position;
		oldRotation = transform.rotation.eulerAngles;
		oldScale = transform.localScale;
		// FlyPoints start greyed out; the original colour is kept for Reset.
		if(targetName == "FlyPoint")
		{
			oldColor = renderer.material.color;
			renderer.material.color = new Color(0.5f,0.5f,0.5f,1);
		}
	}
	
	void Update () {
		
		if(targetName == "FlyPoint" && isNow == true)
		{
			// The active FlyPoint turns to face the plane only while the plane is more than 30
			// units away.
			if(Vector3.Distance(GameObject.Find("GamePlane").transform.position,transform.position) > 30)
			{
				gameObject.transform.LookAt(GameObject.Find("GamePlane").transform);
			}
		}
	}
	
	public void Reset()
	{
		if(targetName == "FlyPoint")
		{
			transform.position = oldPosition;
			transform.rotation = Quaternion.Euler(oldRotation);
			transform.localScale = oldScale;
			renderer.material.color = oldColor;
			isOver = false;
			isNow = false;
		}
		
		if(targetName == "StopPoint")
		{
			transform.position = oldPosition;
			transform.rotation = Quaternion.Euler(oldRotation);
			transform.localScale = oldScale;
			isNow = false;
			isOver = false;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(isNow == true)
		{
			if(targetName == "StopPoint" && other.gameObject.name == "landCube")
			{
				
				if(GameObject.Find("GamePlane").GetComponent<plane>().state == "landing")
				{
					if(GameObject.Find("GamePlane").rigidbody.velocity.magnitude < 50)
					{
						isOver = true;
					}
				}
			}
			
			if(targetName == "FlyPoint")
			{
				if(!isOver)
				{
			if(other.gameObject.name == "landCube")
			{
				Debug.Log("haha");
				gameObject.renderer.material.color = new Color(1,0,0,1);
				iTween.RotateTo(gameObject,iTween.Hash("y",3600f,"time",1f));
				iTween.ScaleTo(gameObject,iTween.Hash("x",0f,"y",0f,"time",0f,"delay",1f));
				
				pitch += 0.1f;
				SoundEffect.PlayEffect("ps_Bell",1,pitch,0);
				isOver = true;
			}
				}
			}
			
		}
		
	}
	
}
