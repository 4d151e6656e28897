/*
 * Drives the StartScreen, GameOver and EndScreen scenes with clicks, keys and frame counts, then
 * reads Engine.drawn, Engine.quit, Engine.loadedLevel and transforms. In screen coordinates a
 * click at 500 420 hits Start, 500 550 hits Quit and 10 10 hits neither.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	/// <summary>
	/// The enabled flag of the main camera's GUITexture shows whether the menu backdrop is up.
	/// </summary>
	static GUITexture Backdrop { get { return GameObject.Find("Main Camera").GetComponent<GUITexture>(); } }

	[Fact]
	public void StartHidesTheMenuAndStartsTheTour () {
		Play.Start("StartScreen");
		Assert.True(Play.Drawn("button \"Start\"") && Play.Drawn("button \"Quit\""));
		// A click away from the buttons changes nothing.
		Host.Run("click 10 10");
		Assert.True(Backdrop.enabled && Play.Drawn("button \"Start\"") && !Engine.quit);
		Host.Run("click 500 420");
		Host.Run("60");
		Assert.False(Backdrop.enabled);
		// Once the tour starts, no GUI is drawn at all.
		Assert.Empty(Engine.drawn);
		Assert.True(Play.Position("camsmoother").x > 0.5f);
	}

	[Fact]
	public void QuitEndsTheProgram () {
		Play.Start("StartScreen");
		Host.Run("click 500 550");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TourEasesThroughItsPointsAndTurnsThenLoadsTheLevel () {
		Play.Start("StartScreen");
		Host.Run("click 500 420");
		Host.Run("240");
		// Four seconds after Start the camera smoother is within 0.1 of the first tour point.
		Assert.True(Vector2.Distance(Play.Position("camsmoother"), Play.Position("tourPoint1")) < 0.1f);
		Host.Run("300");
		// Five seconds on, the camera has rolled between 2 and 12 degrees about z.
		Assert.InRange(GameObject.Find("Main Camera").transform.rotation.eulerAngles.z, 2f, 12f);
		// Polls a second at a time for at most a minute, stopping once the level changes.
		for (int i = 0; i < 60 && Engine.loadedLevel == "StartScreen"; i++) Host.Run("60");
		Assert.Equal("BodgyBee", Engine.loadedLevel);
	}

	[Fact]
	public void SpaceSkipsAPointAndEscapeLoadsTheLevel () {
		Play.Start("StartScreen");
		Host.Run("click 500 420");
		Host.Run("40");
		Host.Run("1 space");
		Host.Run("240");
		// Space skips to the second point; the looser 0.5 tolerance allows for easing still under
		// way.
		Assert.True(Vector2.Distance(Play.Position("camsmoother"), Play.Position("tourPoint2")) < 0.5f);
		Host.Run("1 escape");
		Assert.Equal("BodgyBee", Engine.loadedLevel);
	}

	[Fact]
	public void GameOverFadesInAndOutThenReturnsToTheMenu () {
		Play.Start("GameOver");
		GUITexture overlay = GameObject.Find("gameOver").GetComponent<GUITexture>();
		Host.Run("60");
		// Alpha is near 0 after one second, about half after two, near 0 again at 4.5 s, and half
		// a second later StartScreen loads.
		Assert.InRange(overlay.color.a, -0.05f, 0.05f);
		Host.Run("60");
		Assert.InRange(overlay.color.a, 0.5f, 0.55f);
		Host.Run("150");
		Assert.InRange(overlay.color.a, -0.1f, 0.1f);
		Assert.Equal("GameOver", Engine.loadedLevel);
		Host.Run("30");
		Assert.Equal("StartScreen", Engine.loadedLevel);
	}

	[Fact]
	public void MenuKeysGoBackToTheStartScreen () {
		Play.Start("EndScreen");
		// Arrow keys leave the end screen in place; only return goes back.
		Host.Run("10 left");
		Assert.Equal("EndScreen", Engine.loadedLevel);
		Host.Run("1 return");
		Assert.Equal("StartScreen", Engine.loadedLevel);
		Play.Start("GameOver");
		Host.Run("1 escape");
		Assert.Equal("StartScreen", Engine.loadedLevel);
	}
}
