/*
 * Holds game-wide static state (pause flag, current level, star thresholds) and stores the music
 * and sound switches in PlayerPrefs as the strings "True" and "False". Awake loads the settings;
 * SaveData also recomputes the star total that the level screens compare against levelkstar.
 */
using System.Text;
using UnityEngine;

public class GameData : MonoBehaviour {

    public static bool isMusicOn = true;
    public static bool isSoundOn = true;
	public static bool isStop = false;
	/// <summary>
	/// Stars needed to unlock each level group, indexed by group id.
	/// </summary>
	public static int[] levelkstar = new int[]{0,10,25,40};
	
	void Awake()
	{
		LoadData();
	}
	
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public static int nowLevel = 1;
    public static int CurrentScene = 0;
    public static void LoadData()
    {
        // Level 1 is marked unlocked on every load.
        PlayerPrefs.SetInt("level" + 1, 1);
        string s_isMusicOn = PlayerPrefs.GetString("GameMusic", "True");
        string s_isSoundOn = PlayerPrefs.GetString("GameSound", "True");
        if (s_isMusicOn == "True") isMusicOn = true; else isMusicOn = false;
        if (s_isSoundOn == "True") isSoundOn = true; else isSoundOn = false;
    }

    public static void SaveData()
    {
        Debug.Log(isMusicOn.ToString());
        PlayerPrefs.SetString("GameMusic", isMusicOn.ToString());
        PlayerPrefs.SetString("GameSound", isSoundOn.ToString());
        int stars = 0;
        // Sums the saved stars of levels 1 to 20; a level with no entry counts as 0.
        for (int l = 1; l <= 20; l++)
        {
            stars += PlayerPrefs.GetInt("levelstars" + l, 0);
        }
        PlayerPrefs.SetInt("allstars", stars);
    }
}
