/*
 * Covers the flower's pollen, throwing, the multi-hit shot's life rewards, the honeycomb count and
 * the exit gate in BodgyBee. Throwing and Data read components from the current bee, so after each
 * Play.Start they follow the new scene. Tests set pollenQuantity and lives directly to start from
 * known values.
 */
using UnityEngine;
using Xunit;

public class PollenTests {

	static PlayerController Bee { get { return Play.Bee; } }
	static PollenThrowing Throwing { get { return Bee.GetComponent<PollenThrowing>(); } }
	static BodgyData Data { get { return Bee.GetComponent<BodgyData>(); } }

	[Fact]
	public void TheFlowerGivesFivePollenOnceAndTheDisplaysShowTheCount () {
		Play.Start("BodgyBee");
		Host.Run("60 right");
		// A second of walking reaches the flower, which gives 5 pollen, emits 50 particles and
		// pops bonus5.
		Assert.Equal(5, Throwing.pollenQuantity);
		Assert.True(Play.Logged("flower emits 50 particles") && Play.Logged("sound flowerPickup on flower"));
		Assert.NotNull(GameObject.Find("bonus5(Clone)"));
		Host.Run("1");
		// The displays update a frame later: a GUI button "5" and the text mesh "POLLEN: 5".
		Assert.True(Play.Drawn("button \"5\""));
		Assert.Equal("POLLEN: 5", Host.Find<tk2dTextMesh>().shownText);
		// Walking away and back yields no more pollen, and the popup has gone.
		foreach (string line in new[] { "30", "90 left", "30", "90 right" }) Host.Run(line);
		Assert.Equal(5, Throwing.pollenQuantity);
		Assert.Null(GameObject.Find("bonus5(Clone)"));
	}

	[Fact]
	public void FireThrowsAShotUpAndForwardThatFallsShrinksAndVanishes () {
		Play.Start("BodgyBee");
		// One pollen leaves the count empty after the first shot, so the second fire can be
		// checked.
		Throwing.pollenQuantity = 1;
		Host.Run("1 ctrl");
		Assert.Equal(0, Throwing.pollenQuantity);
		Transform shot = GameObject.Find("pollen(Clone)").transform;
		Host.Run("20");
		Assert.True(shot.position.x > 1 && shot.position.y > 1.5f);
		Host.Run("40");
		Assert.True(shot.GetComponent<Rigidbody>().velocity.y < 0);
		// A second in, the shot falls and has shrunk to a scale of 2.8 to 2.95.
		Assert.InRange(shot.GetComponent<tk2dSprite>().scale.x, 2.8f, 2.95f);
		Host.Run("40");
		Assert.Null(GameObject.Find("pollen(Clone)"));
		// With no pollen, fire spawns nothing.
		Host.Run("1 ctrl");
		Assert.Null(GameObject.Find("pollen(Clone)"));
		Assert.Equal(0, Throwing.pollenQuantity);
	}

	[Fact]
	public void TheSecondHitOfAShotAddsALifeUpToTheMostAndTheThirdFillsThem () {
		// Lives 5 becomes 6 on the second hit; lives 8 stays 8, the most.
		foreach (int lives in new[] { 5, 8 }) {
			Play.Start("BodgyBee");
			Play.PlaceBee(24, 0.5f);
			Data.lives = lives;
			Throwing.pollenQuantity = 1;
			Host.Run("1 ctrl");
			Play.Until(() => GameObject.Find("hit2(Clone)") != null);
			Assert.True(Play.Logged("sound enemyHit pitch 1.5"));
			Assert.Equal(System.Math.Min(lives + 1, 8), Data.lives);
			// Dropping to 3 makes the third hit's fill to 8 visible.
			Data.lives = 3;
			Play.Until(() => GameObject.Find("hit3(Clone)") != null);
			Assert.True(Play.Logged("sound enemyHit pitch 2"));
			Assert.Equal(8, Data.lives);
			Assert.Null(GameObject.Find("wasp"));
			Assert.True(Play.Drawn("texture lives8"));
		}
	}

	[Fact]
	public void TheHoneycombCountsHalfASecondAfterItsPickupAndFreesTheCamera () {
		Play.Start("BodgyBee");
		HoneycombDisplay counter = Host.Find<HoneycombDisplay>();
		Play.PlaceBee(14, 0.5f);
		// Holds right until the honeycomb is picked up; its camera view object goes with it.
		Play.Until(() => GameObject.Find("honeycomb") == null, "right");
		Assert.True(Play.Logged("sound pickupHoney on bodgyBee"));
		Assert.Null(GameObject.Find("honeyView"));
		Host.Run("25");
		// At 25 frames nothing is counted; at 35, just past half a second, the count is 1.
		Assert.Equal(0, counter.piecesCollected);
		Assert.True(counter.renderer.enabled);
		Host.Run("10");
		Assert.Equal(1, counter.piecesCollected);
		Assert.True(Play.Logged("sound honeycombCount") && Play.Logged("honeycombDisplay emits"));
		Assert.Equal("honeycomb1", counter.GetComponent<tk2dAnimatedSprite>().CurrentClip.name);
		// Two seconds later the display hides and the camera is back on the bee.
		Host.Run("120");
		Assert.False(counter.renderer.enabled);
		Assert.InRange(Play.Position("Main Camera").x - Bee.transform.position.x, -0.3f, 0.3f);
	}

	[Fact]
	public void TheHoneyGateEndsTheLevel () {
		Play.Start("BodgyBee");
		Play.PlaceBee(72, -2.5f);
		Host.Run("60 right");
		Assert.Equal("EndScreen", Engine.loadedLevel);
	}
}
