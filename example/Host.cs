using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scene the scripts load, runs its frames on typed lines and
/// prints what happened and the state.
/// </summary>
public static partial class Host {

	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		{ "StartScreen", StartScreen },
		{ "BodgyBee", BodgyBee },
		{ "GameOver", GameOver },
		{ "EndScreen", EndScreen },
		{ "FirstPart", FirstPart },
	};

	public const string Usage = "type: N [key ...] (hold the keys for N frames; keys: left right up down space return escape r ctrl), click X Y, look";

	// A fresh run that starts in the named scene.
	public static string Start (string scene) {
		Engine.Reset();
		if (!scenes.ContainsKey(scene)) return "no scene " + scene + "; the scenes: " + string.Join(", ", scenes.Keys);
		Engine.Load(scene, scenes[scene]);
		return Report();
	}

	public static string Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 1 && words[0] == "look") return Look();
		int frames = 1;
		Vector2? click = null;
		float x, y;
		if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			click = new Vector2(x, y);
			words = new string[0];
		} else if (words.Length > 0 && !int.TryParse(words[0], out frames)) {
			return Usage;
		}
		string[] keys = words.Skip(1).Select(k => k == "ctrl" ? "left ctrl" : k).ToArray();
		Engine.log.Clear();
		Engine.ReleaseKeys();
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame(keys, click);
			string level = Engine.levelToLoad;
			if (level == null) continue;
			if (scenes.ContainsKey(level)) {
				Engine.Load(level, scenes[level]);
			} else {
				Engine.Log("scene " + level + " is not built");
				Engine.levelToLoad = null;
			}
		}
		return Report();
	}

	static string Report () {
		StringBuilder text = new StringBuilder();
		foreach (var line in Engine.log.GroupBy(l => l)) {
			text.AppendLine("  " + line.Key + (line.Count() > 1 ? " (x" + line.Count() + ")" : ""));
		}
		text.AppendLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, time {1:F2} s", Engine.loadedLevel, Time.time));
		if (Engine.quit) text.AppendLine("the program has quit");
		PlayerController bee = Find<PlayerController>();
		if (bee != null) text.AppendLine(Bee(bee));
		GameObject camera = GameObject.Find("Main Camera");
		if (camera != null) text.AppendLine("camera " + Place(camera.transform));
		foreach (string drawn in Engine.drawn) text.AppendLine("gui: " + drawn);
		foreach (GameObject go in Engine.objects) {
			GUITexture texture = go.GetComponent<GUITexture>();
			if (texture != null) text.AppendLine("gui texture " + Describe(go));
			tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
			if (mesh != null) text.AppendLine("text " + go.name + ": " + mesh.shownText);
		}
		if (RenderSettings.fog) text.AppendLine(string.Format(CultureInfo.InvariantCulture, "fog on, ends at {0:F2}", RenderSettings.fogEndDistance));
		return text.ToString();
	}

	static string Bee (PlayerController bee) {
		BodgyData data = bee.GetComponent<BodgyData>();
		string text = "bee " + Place(bee.transform);
		if (bee.rayCaster == null) return text;
		string state = bee.IsGliding() ? "gliding" : bee.IsJumpingOrGliding() ? "jumping" : bee.IsWalking() ? "walking" : "falling";
		text += ", " + state + ", facing " + Way(bee.FacingDirection()) + ", belly " + Way(bee.BellyDirection()) + ", lives " + data.lives;
		PollenThrowing throwing = bee.GetComponent<PollenThrowing>();
		if (throwing != null) text += ", pollen " + throwing.pollenQuantity;
		HoneycombDisplay honey = Find<HoneycombDisplay>();
		if (honey != null) text += ", honeycomb " + honey.piecesCollected;
		BodgyDeathMove death = bee.GetComponent<BodgyDeathMove>();
		if (death != null && death.dead) text += ", dead";
		if (!bee.IsControlledByPlayer()) text += ", not under control";
		return text;
	}

	static string Way (Vector2 direction) {
		if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) return direction.x > 0 ? "right" : "left";
		return direction.y > 0 ? "up" : "down";
	}

	static string Place (Transform transform) {
		float turn = transform.rotation.eulerAngles.z;
		string text = Format(transform.position);
		return turn > 0.05f && turn < 359.95f ? text + string.Format(CultureInfo.InvariantCulture, " turned {0:F1}", turn) : text;
	}

	public static T Find<T> () where T : Component {
		foreach (GameObject go in Engine.objects) {
			T found = go.GetComponent<T>();
			if (found != null) return found;
		}
		return null;
	}

	// The scene's objects with their positions and the values the jobs change; many of one name fold into one line.
	static string Look () {
		StringBuilder text = new StringBuilder();
		foreach (var group in Engine.objects.GroupBy(o => o.name)) {
			if (group.Count() > 2) text.AppendLine(group.Count() + " x " + Describe(group.First()));
			else foreach (GameObject go in group) text.AppendLine(Describe(go));
		}
		return text.ToString();
	}

	static string Describe (GameObject go) {
		List<string> parts = new List<string> { go.name + (go.tag == "Untagged" ? "" : " [" + go.tag + "]") + " " + Place(go.transform) };
		Vector3 scale = go.transform.localScale;
		if (scale != Vector3.one) parts.Add(string.Format(CultureInfo.InvariantCulture, "scale {0:F2}x{1:F2}", scale.x, scale.y));
		foreach (Component c in go.components) {
			if (c is Rigidbody) {
				Rigidbody body = (Rigidbody)c;
				parts.Add(body.isKinematic ? "kinematic" : body.IsSleeping() ? "asleep" : "moving " + Format(body.velocity));
			} else if (c is tk2dAnimatedSprite) {
				tk2dAnimatedSprite sprite = (tk2dAnimatedSprite)c;
				parts.Add("clip " + (sprite.CurrentClip == null ? "none" : sprite.CurrentClip.name));
			} else if (c is tk2dSprite) {
				parts.Add("sprite scale " + ((tk2dSprite)c).scale.x.ToString("F2", CultureInfo.InvariantCulture));
			} else if (c is LineRenderer) {
				LineRenderer line = (LineRenderer)c;
				parts.Add("line " + Format(line.positions[0]) + " to " + Format(line.positions[line.positions.Length - 1]));
			} else if (c is Renderer) {
				Renderer renderer = (Renderer)c;
				if (!renderer.enabled) parts.Add("hidden");
				if (renderer.material.mainTextureOffset != Vector2.zero) parts.Add("texture offset " + Format(renderer.material.mainTextureOffset));
			} else if (c is GUITexture) {
				GUITexture texture = (GUITexture)c;
				parts.Add((texture.texture == null ? "" : texture.texture.name + " ") + (texture.enabled ? "shown" : "hidden")
					+ " colour alpha " + texture.color.a.ToString("F2", CultureInfo.InvariantCulture));
			} else if (c is AIController) {
				parts.Add(((AIController)c).ShouldUpdate() ? "active" : "inactive");
			}
		}
		return string.Join(", ", parts);
	}

	static string Format (Vector3 v) {
		return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", v.x, v.y);
	}
}
