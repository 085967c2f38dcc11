/*
 * Starts a flight with Play.Flight and checks the ring targets, the landing zone, the game over
 * menu and the hit detector by waiting out scripted time and tapping the screen. Land and Trigger
 * set state directly, either the plane's state, speed and position or a new trigger box at the
 * plane, so each check runs without flying there by hand.
 */
using UnityEngine;
using Xunit;

/// <summary>Rings, landing zone, game over and the hit detector.</summary>
public class MissionTests {
	[Fact]
	public void RingPassedTurnsRedSpinsShrinksAndRings() {
		PlayerPrefs.SetString("GameSound", "True");
		Play.Flight();
		GameMissonTarget first = Play.Get<GameMissonTarget>("FlyPoint1");
		Assert.True(first.isNow);
		Assert.Equal(180, first.transform.eulerAngles.y);
		// Three seconds carry the plane through the first ring, which turns red, hands isNow to
		// FlyPoint2 and rings the bell at pitch 1.1; one second later it has spun to 3600 degrees
		// and shrunk to zero.
		Host.Do("wait 3");
		Assert.True(first.isOver);
		Assert.True(Play.Get<GameMissonTarget>("FlyPoint2").isNow);
		Assert.Equal(new Color(1, 0, 0, 1), first.renderer.material.color);
		Assert.Equal(1.1f, Play.Get<AudioSource>("ps_Bell").pitch);
		Host.Do("wait 1");
		Assert.Equal(0, first.transform.localScale.x);
		Assert.Equal(3600, first.transform.eulerAngles.y);
		// After these two taps the ring is reset, and the static pitch shared by the rings is back
		// at 1.
		Host.Do("tap 900 600");
		Host.Do("wait 0.6");
		Host.Do("tap 630 420");
		Assert.False(first.isOver);
		Assert.Equal(1, first.transform.localScale.x);
		Assert.Equal(1, GameMissonTarget.pitch);
	}

	[Fact]
	public void SoundOffPlaysNoBell() {
		PlayerPrefs.SetString("GameSound", "False");
		Play.Flight();
		Host.Do("wait 3");
		Assert.True(Play.Get<GameMissonTarget>("FlyPoint1").isOver);
		Assert.Empty(Play.All("ps_Bell"));
	}

	[Fact]
	public void SlowLandingPlaneEndsTheLanding() {
		Assert.True(Land("landing", 30));
	}

	[Fact]
	public void LandingZoneRefusesFastOrNotLandingPlane() {
		Assert.False(Land("landing", 60));
		Assert.False(Land("fly", 30));
	}

	/// <summary>Flies through both rings, then brings the plane into the landing zone.</summary>
	static bool Land(string state, float speed) {
		Play.Flight();
		Host.Do("wait 7");
		GameObject gamePlane = GameObject.Find("GamePlane");
		// Only a plane in state landing moving at 30 ends the landing; a speed of 60 or the state
		// fly leaves StopPoint not over.
		gamePlane.GetComponent<plane>().state = state;
		gamePlane.rigidbody.velocity = new Vector3(0, 0, speed);
		gamePlane.transform.position = new Vector3(0, 0, 665);
		Host.Do("wait 0.3");
		return Play.Get<GameMissonTarget>("StopPoint").isOver;
	}

	[Fact]
	public void TimeOutShowsGameOverThenRetryOrLevelSelect() {
		PlayerPrefs.SetString("GameSound", "True");
		Play.Flight();
		// 20.6 seconds outlast the 20 that the mission timer holds after a retry, so the time-out
		// screen with tip sprite t_go1 is showing.
		Host.Do("wait 20.6");
		GameOverMenu over = Play.Get<GameOverMenu>("GameOverMenu");
		Assert.Equal("t_go1", over.tip.spriteName);
		Assert.Single(Play.All("housead(Clone)"));
		Assert.Single(Play.All("ps_Lose"));
		Assert.True(GameData.isStop);
		Assert.True(GameObject.Find("GamePlane").rigidbody.isKinematic);
		Assert.Equal(1, over.menu.transform.localScale.x);
		Host.Do("tap 330 220");
		Assert.False(GameData.isStop);
		Assert.False(GameObject.Find("GamePlane").rigidbody.isKinematic);
		Assert.Equal(20, Play.Get<MissionCtrl>("a_Mission").time);
		Assert.Equal(0, over.transform.localScale.x);
		Host.Do("wait 20.6");
		Host.Do("tap 630 220");
		Host.Do("wait 0.1");
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("LevelSelect").transform.position);
	}

	[Fact]
	public void GameOverReasonOutsideOneToThreeKeepsTheSprite() {
		Play.Flight();
		GameOverMenu over = Play.Get<GameOverMenu>("GameOverMenu");
		over.Show(2);
		Assert.Equal("t_go2", over.tip.spriteName);
		Host.Do("wait 0.6");
		Host.Do("tap 330 220");
		// Show(7) leaves the tip at t_go2, the sprite set by the earlier Show(2).
		over.Show(7);
		Assert.Equal("t_go2", over.tip.spriteName);
	}

	[Fact]
	public void HitDetectorHoldsUntilTheLastTriggerLeavesAndIgnoresLayer11() {
		Play.Flight();
		Host.Do("tap 900 600");
		HitDetect hit = Play.Get<HitDetect>("HitDetect");
		// A layer-11 trigger never sets ishit; with two layer-0 triggers, ishit stays set until
		// the second one is also moved to y 500.
		Trigger(11);
		Host.Do("wait 0.1");
		Assert.False(hit.ishit);
		GameObject a = Trigger(0), b = Trigger(0);
		Host.Do("wait 0.1");
		Assert.True(hit.ishit);
		a.transform.position = new Vector3(0, 500, 0);
		Host.Do("wait 0.1");
		Assert.True(hit.ishit);
		b.transform.position = new Vector3(0, 500, 0);
		Host.Do("wait 0.1");
		Assert.False(hit.ishit);
	}

	static GameObject Trigger(int layer) {
		GameObject g = new GameObject("wall");
		g.layer = layer;
		g.transform.position = GameObject.Find("GamePlane").transform.position;
		Collider box = g.AddComponent<Collider>();
		box.size = new Vector3(10, 10, 10);
		box.isTrigger = true;
		return g;
	}
}
