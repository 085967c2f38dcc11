using UnityEngine;

/// <summary>
/// Swaps the plane's camera between the cockpit point and the chase point, both local to the plane.
/// </summary>
public class ThirdCameraCtrl : MonoBehaviour {
	public bool isfrist;
	public Vector3 firstPoint;
	public Vector3 thirdPoint;
	
	public void ChangeFirst()
	{
		isfrist = true;
		transform.localPosition = firstPoint;
	}
	
	public void ChangeThird()
	{
		isfrist = false;
		transform.localPosition = thirdPoint;
	}
}
