/*
 * Drives the main menu scenes through Play and Host with scripted taps, swipes and waits, then
 * checks what they left in the scene, on GameHelp, LevelButton and LevelK, in GameData and in
 * PlayerPrefs. Each test starts its scene fresh through Play.Menu, and tests about saved progress
 * seed PlayerPrefs before that call, so the values are in place when the scene loads. A menu
 * counts as shown once its transform sits at the origin. Waits of 0.6 seconds let a menu move
 * finish, and waits of 1.1 seconds let a help page slide finish, before anything is checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Main menu, help pages, level select and the saved settings.</summary>
public class MenuTests {
	[Fact]
	public void MainMenuButtons() {
		Play.Menu("GameStart");
		Host.Do("tap 780 70");
		Assert.Single(Play.All("housead(Clone)"));
		Host.Do("tap 480 170");
		Assert.True(Application.isQuit);
		Host.Do("tap 480 370");
		Host.Do("wait 0.6");
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("GameSetting").transform.position);
		Play.Menu("GameStart");
		Host.Do("tap 480 470");
		Host.Do("wait 0.6");
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("LevelSelect").transform.position);
		// Pages forward once, leaves help and comes back; the checks require help to reopen on
		// page 0 with the page strip back at x 0.
		Play.Menu("Help");
		Host.Do("tap 880 320");
		Host.Do("wait 1.1");
		Host.Do("tap 80 70");
		Host.Do("wait 0.6");
		Host.Do("tap 480 270");
		Host.Do("wait 0.6");
		GameHelp help = Play.Get<GameHelp>("Help");
		Assert.Equal(new Vector3(0, 0, 0), help.transform.position);
		Assert.Equal(0, help.current);
		Assert.Equal(0, help.page.transform.localPosition.x);
	}

	[Fact]
	public void HelpArrowsTitlesAndPlay() {
		Play.Menu("Help");
		GameHelp help = Play.Get<GameHelp>("Help");
		Assert.Equal("t_howtoplaybig", help.title.spriteName);
		Assert.Equal(0, help.leftButton.transform.localScale.x);
		// Each page is 960 wide, so three steps forward put the strip at 3 × -960 = -2880, the
		// last page, where the right arrow is hidden by a zero scale and the left one shown.
		for (int i = 0; i < 3; i++) {
			Host.Do("tap 880 320");
			Host.Do("wait 1.1");
		}
		Assert.Equal(-2880, help.page.transform.localPosition.x);
		Assert.Equal("t_gamerules", help.title.spriteName);
		Assert.Equal(0, help.rightButton.transform.localScale.x);
		Assert.Equal(1, help.leftButton.transform.localScale.x);
		Host.Do("tap 80 320");
		Host.Do("wait 1.1");
		Assert.Equal(2, help.current);
		Host.Do("tap 880 70");
		Host.Do("wait 0.6");
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("LevelSelect").transform.position);
	}

	[Fact]
	public void HelpSwipeSnapsToTheNearestPageAndASmallDragIsATap() {
		Play.Menu("Help");
		GameHelp help = Play.Get<GameHelp>("Help");
		// A 600-pixel drag to the left moves to page 1 at -960. A further 200-pixel drag lands
		// nearer -960 than -1920, so the strip snaps back to page 1. A 5-pixel drag that is never
		// released leaves the strip where it was.
		Swipe(700, 100);
		Assert.Equal(1, help.current);
		Assert.Equal(-960, help.page.transform.localPosition.x);
		Swipe(700, 500);
		Assert.Equal(-960, help.page.transform.localPosition.x);
		Host.Do("mouse 480 320");
		Host.Do("drag 475 320");
		Assert.Equal(-960, help.page.transform.localPosition.x);
	}

	static void Swipe(int from, int to) {
		Host.Do("mouse " + from + " 320");
		Host.Do("drag " + to + " 320");
		Host.Do("release");
		Host.Do("wait 1.1");
	}

	[Fact]
	public void LevelTilePressLiftsAndOnlyAnUnlockedTileStarts() {
		PlayerPrefs.SetInt("allstars", 0);
		PlayerPrefs.SetInt("level2", 1);
		Play.Menu("LevelSelect");
		Transform locked = GameObject.Find("level11").transform;
		// Pressing a locked tile only lifts it to z -3, and lifting the touch drops it back to 0
		// without leaving the level select; the later tap on an unlocked tile starts level 2.
		Host.Do("touch 630 320");
		Assert.Equal(-3, locked.position.z);
		Host.Do("lift");
		Assert.Equal(0, locked.position.z);
		Assert.NotNull(GameObject.Find("LevelSelect"));
		Host.Do("tap 330 320");
		Assert.NotNull(GameObject.Find("GamePlane"));
		Assert.Equal(2, GameData.nowLevel);
	}

	[Fact]
	public void LevelTileNeedsItsFlagAndGroupStars() {
		// With 12 stars, level11 stays locked even though its flag is set, while level2 shows its
		// 2 earned stars at full red and the unearned one dimmed to 0.3.
		PlayerPrefs.SetInt("allstars", 12);
		PlayerPrefs.SetInt("level2", 1);
		PlayerPrefs.SetInt("levelstars2", 2);
		PlayerPrefs.SetInt("level6", 0);
		PlayerPrefs.SetInt("level11", 1);
		Play.Menu("LevelSelect");
		LevelButton two = Play.Get<LevelButton>("level2");
		Assert.Equal(0, two.suo.transform.localScale.x);
		Assert.Equal(new float[] { 1, 1, 0.3f }, two.stars.Select(s => s.color.r).ToArray());
		Assert.Equal(0, Play.Get<LevelButton>("level6").number.transform.localScale.x);
		Assert.Equal(0, Play.Get<LevelButton>("level11").number.transform.localScale.x);
		Assert.Equal(1, Play.Get<LevelButton>("level11").suo.transform.localScale.x);
	}

	[Fact]
	public void LevelGroupHeaderShowsItsNeedAndUnlocks() {
		PlayerPrefs.SetInt("allstars", 12);
		Play.Menu("LevelSelect");
		Assert.Equal("25", Play.Get<LevelK>("levelk2").needstarstext.shown);
		Assert.Equal(1, Play.Get<LevelK>("levelk2").levelklock.transform.localScale.x);
		Assert.Equal(0, Play.Get<LevelK>("levelk1").levelklock.transform.localScale.x);
	}

	[Fact]
	public void SettingsLoadAndSaveAndStarsAddUp() {
		// Lowercase "true" still loads as off, SaveData writes the capitalized "True" and "False"
		// spellings, and loading also sets level1 to 1.
		PlayerPrefs.SetString("GameMusic", "False");
		PlayerPrefs.SetString("GameSound", "true");
		PlayerPrefs.SetInt("level1", 0);
		for (int l = 1; l <= 21; l++) PlayerPrefs.SetInt("levelstars" + l, 1);
		Play.Menu("GameStart");
		Assert.False(GameData.isMusicOn);
		Assert.False(GameData.isSoundOn);
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
		GameData.isMusicOn = true;
		GameData.SaveData();
		Assert.Equal("True", PlayerPrefs.GetString("GameMusic"));
		Assert.Equal("False", PlayerPrefs.GetString("GameSound"));
		Assert.Equal(20, PlayerPrefs.GetInt("allstars"));
	}
}
