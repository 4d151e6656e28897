using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the host's scenes for the tests: the engine stand-in is one per process.
/// </summary>
public static class Play {

	public static PlayerController Bee { get { return Host.Find<PlayerController>(); } }
	public static Vector3 Position (string name) { return GameObject.Find(name).transform.position; }
	public static bool Logged (string text) { return Engine.log.Any(l => l.Contains(text)); }
	public static bool Drawn (string text) { return Engine.drawn.Any(l => l.Contains(text)); }

	// Runs frames with the keys held, one line each, until done; at most five seconds' worth, or the frames given.
	public static void Until (System.Func<bool> done, string keys = "", int frames = 300) {
		for (int i = 0; i < frames && !done(); i++) Host.Run("1 " + keys);
	}

	// Starts the scene and lets its first frame pass.
	public static void Start (string scene) {
		Host.Start(scene);
		Host.Run("1");
	}

	// Puts the bee down at x, on the surface below y.
	public static void PlaceBee (float x, float y) {
		Bee.transform.position = new Vector3(x, y, 0);
		Bee.SetToFloor();
		GameObject.Find("camNode")?.GetComponent<SpringyCamera>().cutToBodgy();
		Transform camera = GameObject.Find("Main Camera").transform;
		camera.position = new Vector3(x, Bee.transform.position.y, camera.position.z);
	}
}
