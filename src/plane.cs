using UnityEngine;

/// <summary>
/// The player's plane on "GamePlane"; state is the flight phase ("fly", "landing", "destroying",
/// "destroy") and ThirdCamera the camera object that carries ThirdCameraCtrl.
/// </summary>
public class plane : MonoBehaviour {
	public string state = "fly";
	public GameObject ThirdCamera;
	
	/// <summary>
	/// Freezes the plane: its rigidbody stops moving.
	/// </summary>
	public void Stop()
	{
		gameObject.rigidbody.isKinematic = true;
	}
	
	public void Run()
	{
		gameObject.rigidbody.isKinematic = false;
	}
}
