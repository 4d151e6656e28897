// Stand-in for the engine's time, input, GUI, application, audio, particles and renderers (no
// engine runs here): input comes from the host, and what is drawn, played, emitted or logged is
// kept for the host to print; renderers keep the values set on them.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public static class Time {
		public const float deltaTime = 1f / 60f;
		public const float maximumDeltaTime = 1f / 3f;
		public static float time { get; internal set; }
	}

	public enum KeyCode { Escape }

	// The keys the host holds in this frame, with the engine's default input settings.
	public static class Input {
		internal static HashSet<string> held = new HashSet<string>(), previous = new HashSet<string>();

		public static bool GetKey (KeyCode key) { return held.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown (string name) { return held.Contains(name) && !previous.Contains(name); }

		public static bool GetButtonDown (string button) {
			return GetKeyDown(button == "Jump" ? "space" : button == "Fire1" ? "left ctrl" : button);
		}

		public static float GetAxisRaw (string axis) {
			switch (axis) {
				case "Horizontal": return Key("right") - Key("left");
				case "Vertical": return Key("up") - Key("down");
				case "Jump": return Key("space");
			}
			return 0;
		}

		static float Key (string name) { return held.Contains(name) ? 1 : 0; }
	}

	public static class Application {
		public static void LoadLevel (string name) {
			if (Engine.levelToLoad == null) Engine.Log("load level " + name);
			Engine.levelToLoad = name;
		}

		public static void Quit () {
			Engine.Log("quit");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void DrawRay (Vector3 start, Vector3 dir) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos {
		public static void DrawIcon (Vector3 center, string name) { }
	}

	public static class Screen {
		public const int width = 1024;
		public const int height = 768;
	}

	public class GUISkin : Object {
	}

	// Only what OnGUI draws in this frame is kept; a button is pressed when the host's click falls in it.
	public static class GUI {
		public static GUISkin skin;
		static Vector2 offset;
		static Stack<Vector2> groups = new Stack<Vector2>();

		internal static void Begin () {
			Engine.drawn.Clear();
			offset = Vector2.zero;
			groups.Clear();
		}

		public static void BeginGroup (Rect position) {
			groups.Push(offset);
			offset += new Vector2(position.x, position.y);
		}

		public static void EndGroup () { offset = groups.Pop(); }

		public static bool Button (Rect position, string text) {
			Rect screen = Draw("button \"" + text + "\"", position);
			return Engine.click.HasValue && screen.Contains(Engine.click.Value);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw("texture " + (image == null ? "(none)" : image.name), position);
		}

		static Rect Draw (string what, Rect position) {
			Rect screen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			Engine.drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} at {1},{2} {3}x{4}", what, screen.x, screen.y, screen.width, screen.height));
			return screen;
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) { }
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Shader : Object {
		public static Shader Find (string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Shader shader;
		public Vector2 mainTextureOffset;

		public Material (Shader shader) { this.shader = shader; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material sharedMaterial;

		public Material material {
			get { return sharedMaterial ?? (sharedMaterial = new Material(Shader.Find("Diffuse"))); }
			set { sharedMaterial = value; }
		}
	}

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[2];
		public Color startColor, endColor;
		public float startWidth, endWidth;

		public void SetColors (Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount (int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
	}

	public class TrailRenderer : Renderer {
		public float startWidth;
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
		public Vector3 localVelocity;
		public Vector3 rndVelocity;

		public void Emit () { Engine.Log(gameObject.name + " emits particles"); }
		public void Emit (int count) { Engine.Log(gameObject.name + " emits " + count + " particles"); }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		public float minDistance = 1;
		public float maxDistance = 500;

		public void Play () {
			string name = clip == null ? "(no clip)" : clip.name;
			Engine.Log("sound " + name + (pitch != 1 ? " pitch " + pitch.ToString(CultureInfo.InvariantCulture) : "") + (loop ? " looping" : "") + " on " + gameObject.name);
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public float pixelHeight { get { return Screen.height; } }

		// Orthographic: the screen's middle is the camera's position, its height twice orthographicSize.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public static class RenderSettings {
		public static bool fog;
		public static float fogEndDistance = 300;
	}
}
