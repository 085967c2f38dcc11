/*
 * Drives the flight scene through the host's typed commands and checks what the HUD does to the
 * plane, mission, camera, stick and altitude ladder. Each test first calls Play.Flight, then taps
 * screen points that fall on the buttons Scenes places, waits whole frames and reads objects by
 * name.
 */
using UnityEngine;
using Xunit;

/// <summary>The in-flight HUD: pause, pause menu, view swap, radar, countdown, stick and altitude ladder.</summary>
public class FlightTests {
	[Fact]
	public void MenuButtonPausesAndResumes() {
		Play.Flight();
		// Screen (900, 600) is the pause button, placed at that local point under the HUD camera.
		Host.Do("tap 900 600");
		Assert.True(GameData.isStop);
		Assert.True(GameObject.Find("GamePlane").rigidbody.isKinematic);
		Assert.Equal(1, GameObject.Find("GameStopMenu").transform.localScale.x);
		Assert.Equal("t_play", Play.Get<tk2dSprite>("menuButton").spriteName);
		Host.Do("tap 900 600");
		Assert.False(GameData.isStop);
		Assert.False(GameObject.Find("GamePlane").rigidbody.isKinematic);
		Assert.Equal(0, GameObject.Find("GameStopMenu").transform.localScale.x);
		Assert.Equal("t_stop", Play.Get<tk2dSprite>("menuButton").spriteName);
	}

	[Fact]
	public void PauseMenuContinuesRetriesAndOpensAPage() {
		Play.Flight();
		Host.Do("wait 1");
		Host.Do("tap 900 600");
		// 0.6 seconds is 18 frames, run before tapping the pause menu's buttons; (330, 420) is
		// continue and (630, 420) retry.
		Host.Do("wait 0.6");
		Host.Do("tap 330 420");
		Assert.False(GameData.isStop);
		Host.Do("tap 900 600");
		Host.Do("wait 0.6");
		Host.Do("tap 630 420");
		Assert.False(GameData.isStop);
		Assert.Equal(20, Play.Get<MissionCtrl>("a_Mission").time);
		// Retry puts the plane back near its start at z 0, though it had flown over a second at 40
		// a second.
		Assert.True(GameObject.Find("GamePlane").transform.position.z < 2);
		Host.Do("tap 900 600");
		Host.Do("wait 0.6");
		// (330, 220) is the pause menu's setting button; the test then expects the settings page
		// at the centre.
		Host.Do("tap 330 220");
		Host.Do("wait 0.1");
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("GameSetting").transform.position);
	}

	[Fact]
	public void ViewSwapsUnlessPausedOrDestroyed() {
		Play.Flight();
		ThirdCameraCtrl view = Play.Get<ThirdCameraCtrl>("ThirdCamera");
		Host.Do("tap 780 600");
		Host.Do("wait 1.1");
		Assert.True(view.isfrist);
		Assert.Equal(view.firstPoint, view.transform.localPosition);
		Assert.Equal(182, GameObject.Find("cabin1").transform.localPosition.y);
		Host.Do("key A");
		Assert.False(view.isfrist);
		Host.Do("tap 900 600");
		Host.Do("tap 780 600");
		Assert.False(view.isfrist);
		Host.Do("tap 900 600");
		// Setting the state directly stands for a destroyed plane without a crash.
		Play.Get<plane>("GamePlane").state = "destroying";
		Host.Do("tap 780 600");
		Assert.False(view.isfrist);
	}

	[Fact]
	public void RadarTurnsWithTheHeading() {
		Play.Flight();
		GameObject.Find("GamePlane").transform.eulerAngles = new Vector3(0, 90, 0);
		Host.Do("wait 0.1");
		Assert.Equal(90, GameObject.Find("radar").transform.eulerAngles.z);
	}

	[Fact]
	public void CountdownShowsWholeSecondsAndHoldsWhilePaused() {
		Play.Flight();
		// 1.5 seconds is 45 frames, leaving about 18.5 of the 20 seconds, which the readout shows
		// in whole seconds.
		Host.Do("wait 1.5");
		Assert.Equal("18S", Play.Get<tk2dTextMesh>("timetext").shown);
		Host.Do("tap 900 600");
		MissionCtrl mission = Play.Get<MissionCtrl>("a_Mission");
		float left = mission.time;
		Host.Do("wait 2");
		Assert.Equal(left, mission.time);
	}

	[Fact]
	public void StickClampsHasADeadZoneAndReturnsToRest() {
		Play.Flight();
		FlyUICtrl hud = Play.Get<FlyUICtrl>("a_FlyUICamera");
		Transform bar = GameObject.Find("ctrlBar").transform;
		Vector3 rest = bar.position;
		Host.Do("touch 150 150");
		// From the rest point (150, 150), (300, 50) is 150 right and 100 down; the bar stops 20
		// and 40 from rest.
		Host.Do("move 300 50");
		Host.Do("wait 0.1");
		Assert.Equal(new Vector2(1, -1), hud.barState);
		Assert.Equal(rest + new Vector3(20, -40, 0), bar.position);
		Host.Do("move 0 300");
		Host.Do("wait 0.1");
		Assert.Equal(new Vector2(-1, 1), hud.barState);
		Assert.Equal(rest + new Vector3(-20, 40, 0), bar.position);
		// An offset of 15 each way falls in the dead zone and gives no input.
		Host.Do("move 165 165");
		Host.Do("wait 0.1");
		Assert.Equal(new Vector2(0, 0), hud.barState);
		Host.Do("move 170 150");
		// A bare lift ends the touch at the last point, (170, 150).
		Host.Do("lift");
		Host.Do("wait 0.5");
		Assert.Equal(rest, bar.position);
	}

	[Fact]
	public void LadderReadsTheHeightAndRecyclesLabels() {
		Play.Flight();
		// Pausing first freezes the rigidbody, so the heights set below stay put.
		Host.Do("tap 900 600");
		GameObject.Find("GamePlane").transform.position = new Vector3(0, 10, 0);
		Host.Do("wait 3");
		tk2dTextMesh readout = Play.Get<tk2dTextMesh>("height");
		Assert.Equal("10", readout.shown);
		Assert.Equal(new Color(0, 1, 0, 1), readout.color);
		Assert.Equal(1, Label("0").transform.localScale.x);
		Assert.Equal(0, Label("60").transform.localScale.x);
		GameObject.Find("GamePlane").transform.position = new Vector3(0, -20, 0);
		Host.Do("wait 3");
		Assert.Equal("-20", readout.shown);
		Assert.Equal(new Color(1, 0, 0, 1), readout.color);
		// -60 sits 60 × 2.7 = 162 below the ladder's origin.
		Assert.Equal(-162, Label("-60").transform.localPosition.y);
	}

	/// <summary>
	/// The first cloned label now showing that text, or null when none does.
	/// </summary>
	static GameObject Label(string text) {
		foreach (GameObject g in Play.All("number(Clone)")) {
			if (g.GetComponent<tk2dTextMesh>().shown == text) return g;
		}
		return null;
	}
}
