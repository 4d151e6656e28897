/*
 * Exercises the BodgyBee scene's world objects: snails and the crate, AI objects that wake and
 * sleep by distance from the bee, the mushroom's spit, the worm, water drops, the rock, music, the
 * bee's sounds and scrolling scenery. Most tests place the bee with Play.PlaceBee to wake one part
 * of the level, run a set number of frames, then compare positions, clips and log lines.
 * Engine.log holds only the latest Host.Run's entries, so silence checks cover just that span.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests {

	/// <summary>
	/// Returns matches in Engine.objects order, which the tests index.
	/// </summary>
	static GameObject[] All (string name) { return Engine.objects.Where(o => o.name == name).ToArray(); }

	[Fact]
	public void SnailsPushTheCrateAndTurnAtTheLedgeTheStopperAndTheWall () {
		Play.Start("BodgyBee");
		GameObject[] snails = All("snail");
		float[] least = { 99, 99 }, most = { -99, -99 };
		float crate = 0;
		string atLedge = null, atWall = null, atStopper = null;
		// 720 frames is twelve seconds, enough for both snails to reach every turning point.
		for (int i = 0; i < 720; i++) {
			Host.Run("1");
			crate = System.Math.Max(crate, Play.Position("crate").x);
			// Each capture records the clip while a snail is past a turning point and already
			// heading back; the last capture wins, and one never reached stays null and fails.
			if (snails[0].transform.position.x < 45.5f && snails[0].GetComponent<SnailAi>().speed.x > 0) atLedge = Clip(snails[0]);
			if (snails[1].transform.position.x > 56.4f && snails[1].GetComponent<SnailAi>().speed.x < 0) atWall = Clip(snails[1]);
			if (snails[0].transform.position.x > 52 && snails[0].GetComponent<SnailAi>().speed.x < 0) atStopper = Clip(snails[0]);
			for (int s = 0; s < 2; s++) {
				least[s] = System.Math.Min(least[s], snails[s].transform.position.x);
				most[s] = System.Math.Max(most[s], snails[s].transform.position.x);
			}
		}
		// The crate passing x 51 shows a snail pushed it.
		Assert.True(crate > 51);
		Assert.InRange(least[0], 45.3f, 45.5f);
		Assert.InRange(most[0], 52.4f, 52.6f);
		Assert.InRange(least[1], 53.4f, 53.6f);
		Assert.InRange(most[1], 56.5f, 56.7f);
		Assert.Equal("snailRight", atLedge);
		Assert.Equal("snailLeft", atWall);
		Assert.Equal("snailLeft", atStopper);
	}

	static string Clip (GameObject go) { return go.GetComponent<tk2dAnimatedSprite>().CurrentClip.name; }

	[Fact]
	public void AiObjectsWakeInTheSphereAndSleepOnlyOutsideTheHugeOne () {
		Play.Start("BodgyBee");
		GameObject spider = GameObject.Find("spider");
		Host.Run("60");
		// Far from the bee, the spider stays asleep at y 0.
		Assert.Equal(0, spider.transform.position.y);
		Play.PlaceBee(37, -2.5f);
		float least = 99, most = -99;
		for (int i = 0; i < 400; i++) {
			Host.Run("1");
			least = System.Math.Min(least, spider.transform.position.y);
			most = System.Math.Max(most, spider.transform.position.y);
		}
		Assert.InRange(least, -2.6f, -2.5f);
		// Once awake near x 37 it climbs between about -2.55 and 0.55.
		Assert.InRange(most, 0.5f, 0.6f);
		LineRenderer web = spider.GetComponent<LineRenderer>();
		Assert.Equal(spider.transform.position, web.positions[0]);
		// Here the web starts at the spider and its other end sits at y 1.
		Assert.Equal(1, web.positions[1].y, 3);
		Play.PlaceBee(26, 0.5f);
		Host.Run("10");
		// At x 26 the spider keeps updating; only at x 10, outside the larger sphere, does it
		// stop.
		Assert.True(spider.GetComponent<AIController>().ShouldUpdate());
		Play.PlaceBee(10, 0.5f);
		Host.Run("10");
		Assert.False(spider.GetComponent<AIController>().ShouldUpdate());
	}

	[Fact]
	public void TheMushroomSpitsOnlyOnceTheSphereReachedItAndTheSpitDiesOnAHit () {
		Play.Start("BodgyBee");
		Host.Run("300");
		// With the bee far away, five seconds pass without a spit.
		Assert.Null(GameObject.Find("spit(Clone)"));
		Play.PlaceBee(58.3f, -2.5f);
		// The first spit comes up to two delays (8 s) after the mushroom wakes.
		Play.Until(() => GameObject.Find("spit(Clone)") != null, "", 480);
		Assert.True(Play.Logged("sound spit on mushroom"));
		Transform spit = GameObject.Find("spit(Clone)").transform;
		// The spit leaves upward faster than 4.
		Assert.True(spit.GetComponent<Rigidbody>().velocity.y > 4);
		// Waits for the spit to be removed, then reads its last position, near the floor at -3.
		Play.Until(() => !Engine.objects.Contains(spit.gameObject));
		Assert.InRange(spit.position.y, -3.2f, -2.8f);
	}

	[Fact]
	public void FromTheSnailsWallTheBeeJumpsTheMushroomBetweenSpitsPassesTheWormAndReachesTheGate () {
		Play.Start("BodgyBee");
		Play.PlaceBee(57.5f, 0.5f);
		Host.Run("40 right");
		Play.Until(() => Play.Logged("sound spit on mushroom"), "", 480);
		Host.Run("70");
		// After the first spit and 70 frames, the bee still has 8 lives, standing near x 60.
		Assert.Equal(8, Play.Bee.GetComponent<BodgyData>().lives);
		Assert.InRange(Play.Bee.transform.position.x, 59.5f, 60.5f);
		string heard = "";
		foreach (string line in new[] { "35 right", "10 right space", "40 right space", "60 right", "60 right", "60 right" }) {
			Host.Run(line);
			// The log is joined after each line so the worm's pop is caught whichever line logs
			// it.
			heard += string.Join(" ", Engine.log);
		}
		Assert.Contains("sound wormPop on worm", heard);
		Assert.Equal("EndScreen", Engine.loadedLevel);
	}

	[Fact]
	public void TheWormPopsNearTheBeeAndWaterDropsGrowFallAndSplash () {
		Play.Start("BodgyBee");
		Host.Run("180");
		// Three idle seconds far away: no pop.
		Assert.False(Play.Logged("wormpop"));
		Play.PlaceBee(67, -2.5f);
		Play.Until(() => Play.Logged("wormpop"));
		Assert.True(Play.Logged("dirt emits") && Play.Logged("sound wormPop on worm"));
		Host.Run("15");
		Assert.True(Play.Position("worm").y > -3.2f);
		Host.Run("60");
		// The worm rises above -3.2 within 15 frames, then sinks back to -3.3.
		Assert.Equal(-3.3f, Play.Position("worm").y, 2);
		// Picks a drop still growing (scale under 0.5) and follows it until removed; by then its
		// scale is 1.
		Play.Until(() => All("waterDrop(Clone)").Any(d => d.transform.localScale.x < 0.5f));
		GameObject drop = All("waterDrop(Clone)").First(d => d.transform.localScale.x < 0.5f);
		Play.Until(() => !Engine.objects.Contains(drop));
		Assert.Equal(1, drop.transform.localScale.x);
		// Some splash lands below -2.8.
		Assert.Contains(All("splash(Clone)"), s => s.transform.position.y < -2.8f);
	}

	[Fact]
	public void TheRockWakesNearTheBeeAndOnlyAFastHitDestroysAnEnemy () {
		Play.Start("BodgyBee");
		Rigidbody rock = GameObject.Find("rock").GetComponent<Rigidbody>();
		Host.Run("60");
		// The rock sleeps until the bee comes near; two frames later it is awake and rolling
		// right.
		Assert.True(rock.IsSleeping());
		Play.PlaceBee(32.5f, 0.5f);
		Host.Run("2");
		Assert.True(!rock.IsSleeping() && rock.velocity.x > 0.4f);
		Play.Until(() => GameObject.Find("ant") == null);
		Assert.InRange(rock.transform.position.y, -2.6f, -1.5f);

		Play.Start("BodgyBee");
		rock = GameObject.Find("rock").GetComponent<Rigidbody>();
		// A slow rock at 1 down, gravity off, leaves the ant alive.
		rock.transform.position = new Vector3(36, -1.85f, 0);
		rock.useGravity = false;
		rock.velocity = new Vector3(0, -1, 0);
		Host.Run("30");
		Assert.NotNull(GameObject.Find("ant"));
	}

	[Fact]
	public void WindPlaysAtOnceAndSongsFollowInTurnWithGaps () {
		// Host.Start runs no frame, so the log still holds start-up entries: wind loops at once.
		Host.Start("BodgyBee");
		Assert.Contains("sound wind looping on audioPlayer", Engine.log);
		AudioPlayer player = Host.Find<AudioPlayer>();
		// Two-second songs shorten the timeline.
		player.acoustic1.length = player.acoustic2.length = player.acoustic3.length = 2;
		Host.Run("899");
		Assert.False(Play.Logged("acoustic"));
		// The first song, acoustic3, starts at frame 900 or 901, fifteen seconds in.
		Host.Run("2");
		Assert.True(Play.Logged("sound acoustic3"));
		Host.Run("1300");
		Assert.False(Play.Logged("acoustic"));
		Host.Run("60");
		// Songs follow in the order 3, 2, 1, each after a gap of over twenty seconds.
		Assert.True(Play.Logged("sound acoustic2"));
		Host.Run("1260");
		Assert.False(Play.Logged("acoustic"));
		Host.Run("60");
		Assert.True(Play.Logged("sound acoustic1"));
	}

	[Fact]
	public void TheBeeSoundsItsJumpsAndWingFlaps () {
		Play.Start("BodgyBee");
		Host.Run("15");
		Host.Run("30 space");
		Assert.True(Play.Logged("sound jump on bodgyBee") && Play.Logged("sound flap on bodgyBee"));
	}

	[Fact]
	public void SceneryMovesButterfliesNearTheBeeSwingsTheSignAndScrollsWithTheCamera () {
		Play.Start("BodgyBee");
		GameObject[] butterflies = All("butterfly");
		Vector3 far = butterflies[1].transform.position;
		Host.Run("60 right");
		Host.Run("60 right");
		// The butterfly near the bee leaves (8, 4, 0); the far one stays put.
		Assert.NotEqual(new Vector3(8, 4, 0), butterflies[0].transform.position);
		Assert.Equal(far, butterflies[1].transform.position);
		float swing = GameObject.Find("sign").transform.localEulerAngles.z;
		Host.Run("20");
		Assert.NotEqual(swing, GameObject.Find("sign").transform.localEulerAngles.z);
		Vector3 camera = Play.Position("Main Camera");
		Assert.True(camera.x > 4);
		Vector2 back = GameObject.Find("background").GetComponent<Renderer>().material.mainTextureOffset;
		// Background offset is -camera/20 on both axes; the foreground scrolls the other way, at
		// camera.x/10.
		Assert.Equal(-camera.x / 20, back.x, 3);
		Assert.Equal(-camera.y / 20, back.y, 3);
		Vector2 front = GameObject.Find("foreground").GetComponent<Renderer>().material.mainTextureOffset;
		Assert.Equal(camera.x / 10, front.x, 2);
	}
}
