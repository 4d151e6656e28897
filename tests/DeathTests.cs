/*
 * Tests of the bee's death and respawn in the BodgyBee level. Each test starts the level with
 * Play.Start and advances it with Host.Run. It then checks lives, logged sounds and drawn
 * textures, the respawn position and checkpoint, the load of GameOver, and the fog that ScreenFade
 * drives. The helper properties read the current bee through Play.Bee on every use, so they follow
 * whichever level the test started last.
 */
using UnityEngine;
using Xunit;

public class DeathTests {

	static PlayerController Bee { get { return Play.Bee; } }
	static Vector3 At { get { return Bee.transform.position; } }
	static BodgyData Data { get { return Bee.GetComponent<BodgyData>(); } }
	static BodgyDeathMove Death { get { return Bee.GetComponent<BodgyDeathMove>(); } }

	// Runs until the bee is back under the player's control; tells whether the fog closed in meanwhile.
	static bool WaitForRespawn () {
		bool fogged = false;
		// At most 30 runs bound the wait, so a bee that never respawns fails the later assertions
		// instead of hanging the test.
		for (int i = 0; i < 30 && !Bee.IsControlledByPlayer(); i++) {
			Host.Run("10");
			// The fog counts as closed in only while it is on and its end distance is under 10; a
			// single frame like that is enough to return true.
			fogged |= RenderSettings.fog && RenderSettings.fogEndDistance < 10;
		}
		return fogged;
	}

	[Fact]
	public void AnEnemyTakesALifeAndTheBeeComesBackAtTheStart () {
		Play.Start("BodgyBee");
		Transform visuals = GameObject.Find("visuals").transform;
		Host.Run("90 left");
		Assert.True(Death.dead && !Bee.IsControlledByPlayer());
		Assert.Equal(7, Data.lives);
		Assert.True(Play.Logged("sound death on bodgyBee") && Play.Drawn("texture lives7"));
		Assert.NotEqual(Vector3.zero, visuals.localPosition);
		Assert.True(WaitForRespawn());
		Assert.True(Play.Logged("sound respawn on bodgyBee") && !RenderSettings.fog && !Death.dead);
		Assert.Equal(0, At.x, 2);
		Assert.Equal(0.15f, At.y, 2);
		Assert.Equal(Vector3.zero, visuals.localPosition);
		Assert.Equal(Bee.transform.rotation, visuals.rotation);
	}

	[Fact]
	public void ATouchWhileDeadTakesNoSecondLife () {
		Play.Start("BodgyBee");
		Host.Run("90 left");
		// The bee is moved onto the beetle while it is still dead, to check that a second touch
		// takes no life.
		Bee.transform.position = Play.Position("beetle");
		Host.Run("10");
		Assert.Equal(7, Data.lives);
	}

	[Fact]
	public void TheBeeComesBackAtTheLastCheckpointItTouched () {
		Play.Start("BodgyBee");
		Play.PlaceBee(8, 0.5f);
		Host.Run("60 right");
		Host.Run("30");
		Host.Run("1 r");
		Assert.Equal(new Vector3(9, 0.5f, 0), At);
		Play.PlaceBee(18.5f, 0.5f);
		Host.Run("40 right");
		Assert.True(Death.dead);
		WaitForRespawn();
		Assert.Equal(9, At.x, 2);
		Assert.Equal(0.15f, At.y, 2);
	}

	[Fact]
	public void LivesStopAtMinusOneAndDyingWithoutLivesLoadsGameOver () {
		// Starting with both 0 and -1 checks that a death takes lives no lower than -1 and still
		// loads GameOver.
		foreach (int lives in new[] { 0, -1 }) {
			Play.Start("BodgyBee");
			Data.lives = lives;
			Host.Run("90 left");
			Assert.Equal(-1, Data.lives);
			Host.Run("150");
			Assert.Equal("GameOver", Engine.loadedLevel);
		}
	}

	[Fact]
	public void TheFadeClosesTheFogInAndOpeningItTurnsTheFogOff () {
		Play.Start("BodgyBee");
		ScreenFade fader = Host.Find<ScreenFade>();
		Assert.False(RenderSettings.fog);
		fader.FadeOut();
		Assert.True(RenderSettings.fog);
		// One FadeOut call lowers the end distance from 20 by a twelfth: 20 × (1 − 5/60) = 18.333.
		Assert.Equal(20 * (1 - 5f / 60), RenderSettings.fogEndDistance, 4);
		for (int i = 0; i < 600; i++) fader.FadeOut();
		// After 600 more calls the distance must sit within 0.001 of 0, so it may not go negative.
		Assert.InRange(RenderSettings.fogEndDistance, 0, 0.001f);
		fader.FadeIn();
		// FadeIn turns the fog off at once but leaves the end distance where the fade left it.
		Assert.False(RenderSettings.fog);
		Assert.InRange(RenderSettings.fogEndDistance, 0, 0.001f);
	}
}
