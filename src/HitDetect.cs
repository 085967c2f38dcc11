using UnityEngine;

/// <summary>
/// ishit is true while some trigger not on layer 11 is touching. With overlapping triggers, the
/// first exit clears it.
/// </summary>
public class HitDetect : MonoBehaviour {
	
	public bool ishit;
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer != 11)
		{
			ishit = true;
		}
    }
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.layer != 11)
		{
			ishit = false;
		}
    }
}
