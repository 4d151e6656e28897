/*
 * Drives the FirstPart scene frame by frame through Host.Run and checks the turn clips, the
 * checkpoint flag, enemy respawns, snails, the spider, camera, boulder and the older pollen shot
 * against Engine's log, object list and transforms. Each test restarts the scene with Play.Start.
 * The static properties query the scene on every read, so they always see the current bee and
 * snails. Frame counts run at sixty per second, so "30" is half a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FirstPartTests {

	static PlayerController Bee { get { return Play.Bee; } }
	static Vector3 At { get { return Bee.transform.position; } }
	/// <summary>
	/// Filters by exact name in Engine.objects order; the tests index 0 and 1, so they rely on two
	/// snails in that order.
	/// </summary>
	static GameObject[] Snails { get { return Engine.objects.Where(o => o.name == "snail").ToArray(); } }

	[Fact]
	public void TurningKeysPlayTheTurnClips () {
		Play.Start("FirstPart");
		tk2dAnimatedSprite visuals = GameObject.Find("visuals").GetComponent<tk2dAnimatedSprite>();
		// One frame holding right must both log turnRight and switch the visuals to the "flying"
		// clip; turning left brings back "normal".
		Host.Run("1 right");
		Assert.True(Play.Logged("turnRight") && visuals.CurrentClip.name == "flying");
		Host.Run("1 left");
		Assert.True(Play.Logged("turnLeft") && visuals.CurrentClip.name == "normal");
	}

	[Fact]
	public void TheFlagRingsPopsItsBonusAndSettlesOnlyOnce () {
		Play.Start("FirstPart");
		checkpoints flag = GameObject.Find("flag").GetComponent<checkpoints>();
		// Holds right until the flag reports a hit, for at most 300 frames.
		Play.Until(() => flag.beenHit, "right");
		Assert.True(Play.Logged("sound checkpoint on flag") && Play.Logged("flag emits"));
		Transform combo = GameObject.Find("combo(Clone)").transform;
		// Start time and height give the bonus popup's rise and lifetime.
		float start = Time.time, y = combo.position.y;
		Host.Run("30");
		Assert.True(Play.Logged("combo(Clone) emits") && combo.position.y > y + 0.4f);
		Play.Until(() => GameObject.Find("combo(Clone)") == null);
		// The popup lives about two seconds; the 1.9 to 2.2 s range allows for whole-frame steps.
		Assert.InRange(Time.time - start, 1.9f, 2.2f);
		Host.Run("60");
		// A second later the flag's spin has settled to almost zero.
		Assert.InRange(flag.rotationSpeed, 0, 0.01f);
		foreach (string line in new[] { "90 left", "30", "90 right" }) Host.Run(line);
		// The log held the ring above, yet this reads false, so it only holds recent entries:
		// walking away and back must not ring the flag again.
		Assert.False(Play.Logged("sound checkpoint"));
		// The r key puts the bee back at the checkpoint the flag set, (4, 0.6, 0).
		Host.Run("1 r");
		Assert.Equal(new Vector3(4, 0.6f, 0), At);
	}

	[Fact]
	public void AnEnemySendsTheBeeToTheSpawnPoint () {
		Play.Start("FirstPart");
		Play.PlaceBee(-3.8f, 0.3f);
		// Walking left from -3.8 into an enemy sends the bee to the spawn at x 0.
		Host.Run("30 left");
		Assert.Equal(0, At.x, 1);
		// A frame at 3.9 touches the flag, so the spawn point moves to x 4.
		Play.PlaceBee(3.9f, 0.3f);
		Host.Run("1");
		Play.PlaceBee(Snails[0].transform.position.x - 1, 0.3f);
		Play.Until(() => At.x < 5, "right");
		Assert.Equal(4, At.x, 1);
	}

	[Fact]
	public void SnailsTurnAtTheMarkersTheBoulderAndTheCrate () {
		Play.Start("FirstPart");
		// Starting at 99 and -99 lets the first sample replace both bounds.
		float[] least = { 99, 99 }, most = { -99, -99 };
		for (int i = 0; i < 600; i++) {
			Host.Run("1");
			for (int s = 0; s < 2; s++) {
				float x = Snails[s].transform.position.x;
				least[s] = System.Math.Min(least[s], x);
				most[s] = System.Math.Max(most[s], x);
				snailMovement snail = Snails[s].GetComponent<snailMovement>();
				// CurrentClip is null until a clip plays; the ?? counts that as snailRight, which
				// passes only while direction is true.
				Assert.Equal(snail.direction ? "snailRight" : "snailLeft", Snails[s].GetComponent<tk2dAnimatedSprite>().CurrentClip?.name ?? "snailRight");
			}
		}
		Assert.InRange(least[0], 7.45f, 7.55f);
		Assert.InRange(most[0], 12.15f, 12.25f);
		Assert.InRange(least[1], 15.75f, 15.85f);
		Assert.InRange(most[1], 20.45f, 20.55f);
	}

	[Fact]
	public void TheSpiderGoesBetweenItsTriggersDrawingItsWeb () {
		Play.Start("FirstPart");
		Transform spider = GameObject.Find("spider").transform;
		LineRenderer web = spider.GetComponent<LineRenderer>();
		float least = 99, most = -99;
		for (int i = 0; i < 400; i++) {
			Host.Run("1");
			least = System.Math.Min(least, spider.position.y);
			most = System.Math.Max(most, spider.position.y);
		}
		Assert.InRange(least, 0.78f, 0.82f);
		Assert.InRange(most, 3.68f, 3.72f);
		// The web runs from the fixed anchor (-8, 5, 0) to the spider itself.
		Assert.Equal(new Vector3(-8, 5, 0), web.positions[0]);
		Assert.Equal(spider.position, web.positions[1]);
	}

	[Fact]
	public void TheCameraTracksTheBeeAndTheBackgroundMovesAtHalfItsSpeed () {
		Play.Start("FirstPart");
		Host.Run("60 right");
		Host.Run("60");
		Vector3 camera = Play.Position("Main Camera");
		Assert.Equal(At.x, camera.x, 1);
		// Background sits at half the camera's x and y, at z 10.
		Assert.Equal(new Vector3(camera.x / 2, camera.y / 2, 10), Play.Position("background"));
	}

	[Fact]
	public void OnlyAFastBoulderDestroysAnEnemy () {
		Play.Start("FirstPart");
		Play.Until(() => GameObject.Find("bug") == null);
		// Left alone, the boulder crushes the bug within 1.5 s.
		Assert.True(Time.time < 1.5f);

		Play.Start("FirstPart");
		Rigidbody boulder = GameObject.Find("boulder").GetComponent<Rigidbody>();
		// With gravity off and a speed of only 2, the bug must survive 30 frames.
		boulder.useGravity = false;
		boulder.transform.position = new Vector3(-5, 0.8f, 0);
		boulder.velocity = new Vector3(0, -2, 0);
		Host.Run("30");
		Assert.NotNull(GameObject.Find("bug"));
	}

	[Fact]
	public void TheOlderShotChainsPopUpsAndPitch () {
		Play.Start("FirstPart");
		Host.Run("1 ctrl");
		tk2dSprite shot = GameObject.Find("oldPollen(Clone)").GetComponent<tk2dSprite>();
		Play.Until(() => GameObject.Find("hit2(Clone)") != null);
		Assert.True(Play.Logged("2hit combo!") && Play.Logged("sound enemyHit pitch 1.5 on oldPollen(Clone)"));
		Play.Until(() => GameObject.Find("hit3(Clone)") != null);
		Assert.True(Play.Logged("sound enemyHit pitch 2 on oldPollen(Clone)"));
		// After three hits the shot's sprite scale exceeds 8.5.
		Assert.True(shot.scale.x > 8.5f);
		Assert.Null(GameObject.Find("target"));
		Assert.Equal(9, Bee.GetComponent<PollenThrowing>().pollenQuantity);
	}
}
