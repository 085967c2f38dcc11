using UnityEngine;

/// <summary>
/// ishit is true while some trigger not on layer 11 is touching; hits counts them, so it stays true
/// until the last of them has left.
/// </summary>
public class HitDetect : MonoBehaviour {
	
	public bool ishit;
	private int hits;
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer != 11)
		{
			hits++;
			ishit = true;
		}
    }
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.layer != 11)
		{
			hits--;
			ishit = hits > 0;
		}
    }
}
