using UnityEngine;

/// <summary>
/// The menu scenes, and the pieces the scene builders share.
/// </summary>
public static partial class Host {

	static GameObject Make (string name, float x, float y, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static BoxCollider Box (GameObject go, float width, float height, bool trigger = false) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 2);
		box.isTrigger = trigger;
		return box;
	}

	// A level surface on layer 8, given by its corners.
	static GameObject Surface (string name, float left, float bottom, float right, float top) {
		GameObject go = Make(name, (left + right) / 2, (bottom + top) / 2);
		go.layer = 8;
		Box(go, right - left, top - bottom);
		return go;
	}

	static Rigidbody Body (GameObject go, bool kinematic = false) {
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = kinematic;
		return body;
	}

	static AudioSource Sound (GameObject go, string clip = null) {
		AudioSource source = go.AddComponent<AudioSource>();
		source.playOnAwake = false;
		if (clip != null) source.clip = Clip(clip);
		return source;
	}

	// Missing art and sound are blank named placeholders.
	static AudioClip Clip (string name, float length = 1) {
		return new AudioClip { name = name, length = length };
	}

	static Texture2D Picture (string name) {
		return new Texture2D(1, 1) { name = name };
	}

	static tk2dAnimatedSprite Animation (GameObject go, params string[] clips) {
		tk2dAnimatedSprite sprite = go.AddComponent<tk2dAnimatedSprite>();
		sprite.clips = new tk2dSpriteAnimationClip[clips.Length];
		for (int i = 0; i < clips.Length; i++) sprite.clips[i] = new tk2dSpriteAnimationClip { name = clips[i] };
		return sprite;
	}

	static void StartScreen () {
		GameObject camera = Make("Main Camera", 0, 0, "MainCamera");
		camera.transform.position = new Vector3(0, 0, -2.5f);
		camera.AddComponent<Camera>();
		camera.AddComponent<GUITexture>().texture = Picture("menuBackground");
		MainGUI menu = camera.AddComponent<MainGUI>();
		menu.menuSkin = new GUISkin();
		menu.background = Picture("menuBackground");
		camera.AddComponent<IntroCamSmooth>();

		// The tour's twelve points over the level, with their turns (degrees) and pauses (seconds).
		float[] xs = { 3, 6, 9, 12, 15, 18, 21, 24, 27, 30, 33, 36 };
		float[] ys = { 1, 2, 1, 3, 2, 0, 1, 3, 2, 1, 2, 0 };
		float[] turns = { 0, 5, 10, 5, 0, -5, -10, -5, 0, 5, 0, 0 };
		float[] pauses = { 0.5f, 1, 0.5f, 1, 0.5f, 1, 0.5f, 1, 0.5f, 1, 0.5f, 1 };
		GameObject smoother = Make("camsmoother", 0, 0);
		StoryCamera story = smoother.AddComponent<StoryCamera>();
		for (int i = 0; i < 12; i++) {
			string n = (i + 1).ToString();
			typeof(StoryCamera).GetField("point" + n).SetValue(story, Make("tourPoint" + n, xs[i], ys[i]).transform);
			typeof(StoryCamera).GetField("rotation" + n).SetValue(story, turns[i]);
			typeof(StoryCamera).GetField("time" + n).SetValue(story, pauses[i]);
		}
		Make("cinematicButterfly", 6.5f, 2.5f).AddComponent<CinematicButterfly>();
	}

	static void GameOver () {
		GameObject screen = Make("gameOver", 0, 0);
		screen.AddComponent<GUITexture>().texture = Picture("gameOver");
		screen.AddComponent<GameOver>();
		screen.AddComponent<GoToMenuHandler>();
	}

	static void EndScreen () {
		GameObject screen = Make("endScreen", 0, 0);
		screen.AddComponent<GUITexture>().texture = Picture("endScreen");
		screen.AddComponent<GoToMenuHandler>();
	}
}
