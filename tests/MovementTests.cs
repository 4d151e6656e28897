/*
 * Checks the bee's walking, wall climbing, ceiling walking, falling, jumping, gliding and landing
 * in BodgyBee, the ray caster's wall probe, and the camera's follow, lean and points of interest.
 * BellyDirection is compared with exact unit vectors: down on the floor, right against the wall
 * ahead, up under the overhang. Tests chain Host.Run lines, so each step depends on where the last
 * one left the bee.
 */
using UnityEngine;
using Xunit;

public class MovementTests {

	static PlayerController Bee { get { return Play.Bee; } }
	static Vector3 At { get { return Bee.transform.position; } }
	static Vector3 Camera { get { return Play.Position("Main Camera"); } }

	[Fact]
	public void BeeStandsOnTheFloorAndWalksBothWaysFacingItsWay () {
		Play.Start("BodgyBee");
		// The bee rests at height 0.15, to three places.
		Assert.Equal(0.15f, At.y, 3);
		Host.Run("60 right");
		Assert.True(At.x > 2 && Bee.FacingDirection().x > 0.99f && Bee.IsWalking());
		Host.Run("30");
		float x = At.x;
		Host.Run("60 left");
		Assert.True(At.x < x - 2 && Bee.FacingDirection().x < -0.99f);
		Assert.Equal(0.15f, At.y, 3);
	}

	[Fact]
	public void BeeStopsAtTheWallClimbsItStopsAtItsTopAndGoesOver () {
		Play.Start("BodgyBee");
		Host.Run("150 right");
		// Walking right for 2.5 s stops the bee against the wall, between 5.7 and 5.77.
		Assert.InRange(At.x, 5.7f, 5.77f);
		Host.Run("60 up");
		Assert.True(Bee.BellyDirection() == Vector2.right && At.y > 2);
		Host.Run("60 up");
		// The second climb stops below 3, at the wall's top.
		Assert.True(Bee.BellyDirection() == Vector2.right && At.y < 3);
		Host.Run("40 right");
		// Right at the top turns the bee over onto it, belly down, walking at height 3.15.
		Assert.True(Bee.BellyDirection() == Vector2.up * -1 && Bee.IsWalking());
		Assert.Equal(3.15f, At.y, 2);
	}

	[Fact]
	public void BeeGoesRoundTheOverhangOntoItsUndersideAndLetsGoWithAJump () {
		Play.Start("BodgyBee");
		// Repeats the climb, then holds right and down to go round the far edge, ending belly left
		// past x 12.
		foreach (string line in new[] { "150 right", "60 up", "60 up", "40 right", "120 right down" }) Host.Run(line);
		Assert.True(Bee.BellyDirection() == Vector2.right * -1 && At.x > 12);
		Host.Run("60 down");
		Host.Run("30 left");
		// Belly up below 2.5 means the bee now walks on the overhang's underside.
		Assert.True(Bee.BellyDirection() == Vector2.up && Bee.IsWalking() && At.y < 2.5f);
		Host.Run("10 space");
		// Space lets go of the ceiling; the bee glides belly down and lands at 0.15.
		Assert.True(Bee.IsGliding() && Bee.BellyDirection() == Vector2.up * -1);
		Host.Run("90");
		Assert.True(Bee.IsWalking());
		Assert.Equal(0.15f, At.y, 2);
	}

	[Fact]
	public void BeeFallsOffTheLedgeAndLandsBelow () {
		Play.Start("BodgyBee");
		Play.PlaceBee(32, 0.5f);
		Host.Run("60 right");
		bool fell = false;
		for (int i = 0; i < 60; i++) {
			Host.Run("1 right");
			// Falling may last only some frames, so any frame that shows it counts.
			fell |= Bee.IsFalling();
		}
		Assert.True(fell && Bee.IsWalking() && At.x > 33);
		// Lands on the lower floor at -2.85.
		Assert.Equal(-2.85f, At.y, 2);
	}

	[Fact]
	public void BeeJumpsAndGlidesAndLands () {
		Play.Start("BodgyBee");
		Host.Run("15");
		Host.Run("10 space");
		Assert.True(Bee.IsJumpingOrGliding() && At.y > 0.5f);
		Host.Run("60");
		Assert.True(Bee.IsWalking());
		Assert.Equal(0.15f, At.y, 2);
		Host.Run("15");
		Host.Run("30 space");
		float x = At.x;
		Host.Run("20 space right");
		// Holding space after the jump glides; adding right moves the bee forward while it stays
		// above 0.5.
		Assert.True(Bee.IsGliding() && At.x > x && At.y > 0.5f);
		Host.Run("60");
		Assert.True(Bee.IsWalking());
	}

	[Fact]
	public void BeeLandsWithItsBellyOnTheSurfaceItMeets () {
		Play.Start("BodgyBee");
		Play.PlaceBee(3.5f, 0.5f);
		Host.Run("15");
		Host.Run("30 right");
		Host.Run("10 right space");
		Host.Run("10 right");
		// Still airborne the belly points down; on meeting the wall it turns right, with the bee
		// stuck at x 5.85.
		Assert.True(Bee.IsJumpingOrGliding() && Bee.BellyDirection() == Vector2.up * -1);
		Host.Run("10 right");
		Assert.True(Bee.IsWalking() && Bee.BellyDirection() == Vector2.right);
		Assert.Equal(5.85f, At.x, 2);
	}

	[Fact]
	public void RayCasterFindsTheStickableWallWithinTheThreshold () {
		Play.Start("BodgyBee");
		Play.PlaceBee(5.6f, 0.5f);
		Vector2 wall = Bee.rayCaster.FindWallsToStickTo(false, false, false);
		// At 5.6 the wall is found 0.16 ahead; at 5 it lies beyond the threshold and the probe
		// returns zero.
		Assert.Equal(0.16f, wall.x, 3);
		Assert.Equal(0, wall.y);
		Play.PlaceBee(5, 0.5f);
		Assert.Equal(Vector2.zero, Bee.rayCaster.FindWallsToStickTo(false, false, false));
		// The floor, 0.03 below the belly, is nearer than the wall, 0.08 ahead.
		Bee.transform.position = new Vector3(5.68f, 0.18f, 0);
		Bee.rayCaster.ResetForNewCycle();
		// With the first argument true the floor counts too, and the nearest surface wins: (0,
		// -0.03).
		wall = Bee.rayCaster.FindWallsToStickTo(true, false, false);
		Assert.Equal(0, wall.x);
		Assert.Equal(-0.03f, wall.y, 3);
	}

	[Fact]
	public void CameraFollowsTheBeeAndLeansWithTheArrows () {
		Play.Start("BodgyBee");
		Host.Run("60 right");
		Host.Run("60");
		Assert.InRange(Camera.x - At.x, -0.5f, 0.5f);
		Host.Run("90 up");
		// Holding up leans the camera 1 to 1.4 above the bee; down leans it as far below.
		Assert.InRange(Camera.y - At.y, 1, 1.4f);
		Host.Run("90 down");
		Assert.InRange(Camera.y - At.y, -1.4f, -1);
	}

	[Fact]
	public void PointOfInterestLeansTheCameraUntilTheBeeLeavesIt () {
		Play.Start("BodgyBee");
		Play.PlaceBee(11, 0.5f);
		Host.Run("60 right");
		Host.Run("60");
		// Near x 11 a point of interest pulls the camera over 1.5 ahead and 0.3 up; leaving it
		// returns within 0.3.
		Assert.True(Camera.x - At.x > 1.5f && Camera.y - At.y > 0.3f);
		Host.Run("60 left");
		Host.Run("90");
		Assert.InRange(Camera.x - At.x, -0.3f, 0.3f);
		Assert.InRange(Camera.y - At.y, -0.3f, 0.3f);
	}

	[Fact]
	public void PointOfInterestInTheDistanceTakesTheCameraThereAndBack () {
		Play.Start("BodgyBee");
		Play.PlaceBee(29.5f, 0.5f);
		Host.Run("60 right");
		// At 29.5 walking right starts a distant point, which takes control from the player.
		Assert.False(Bee.IsControlledByPlayer());
		float x = At.x, farthest = 0;
		// Polls every 10 frames, at most ten seconds, tracking the farthest camera x until control
		// returns.
		for (int i = 0; i < 60 && !Bee.IsControlledByPlayer(); i++) {
			Host.Run("10");
			farthest = System.Math.Max(farthest, Camera.x);
		}
		Assert.True(farthest > 49 && Bee.IsControlledByPlayer());
		Host.Run("60");
		Assert.InRange(Camera.x - At.x, -1, 1);
		// The bee stayed put during the pan.
		Assert.Equal(x, At.x, 2);

		Play.Start("BodgyBee");
		Play.PlaceBee(29.5f, 0.5f);
		Host.Run("60 right");
		Host.Run("60");
		// Escape cuts the pan short: control is back and the camera stayed short of x 40.
		Host.Run("1 escape");
		Host.Run("240");
		Assert.True(Bee.IsControlledByPlayer() && Camera.x < 40);
	}
}
