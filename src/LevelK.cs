/*
 * Shows the star total that group id needs, and hides the lock once the saved star total reaches
 * it.
 */
using UnityEngine;

public class LevelK : MonoBehaviour {
	public GameObject levelklock;

	public int id;
	public tk2dTextMesh needstarstext;
	void Start () {
		needstarstext.text = string.Empty + GameData.levelkstar[id];
		needstarstext.Commit();
		if(PlayerPrefs.GetInt("allstars") >= GameData.levelkstar[id])
		{
			levelklock.transform.localScale = new Vector3(0,0,0);
		}
	}
	
	void Update () {
	
	}
}
