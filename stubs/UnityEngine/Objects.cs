// Stand-in for the engine's object model (no engine runs here): objects, components, scripts and
// transforms with parents, as the scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		static int nextId;
		internal int id = ++nextId;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy (Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) { Engine.Destroy(obj, t); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}

		internal Object Copy () {
			Object copy = (Object)MemberwiseClone();
			copy.id = ++nextId;
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T> () where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (!Engine.loading && Engine.objects.Contains(this)) Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent (Type type) {
			foreach (Component component in components) {
				if (type.IsInstanceOfType(component)) return component;
			}
			return null;
		}

		public Component GetComponent (string type) {
			foreach (Component component in components) {
				if (component.GetType().Name == type) return component;
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>
		/// This stub compares whole names over every listed object; Unity's Find also takes a path
		/// with slashes and skips inactive objects.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		/// <summary>
		/// In this stub a tag that is not defined gives null, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find(o => o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Keeps the local values, as the host sets them.
		public Transform parent {
			get { return parentTransform; }
			// In this stub the local values stay as they were, so the world position can move;
			// Unity's parent setter keeps the world position instead.
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		internal Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position);
				Vector3 scale = parent.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		// The old engine calls: the angle is in radians, about a world or a local axis.
		public void RotateAround (Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation; }
		public void RotateAroundLocal (Vector3 axis, float angle) { Rotate(axis, angle * Mathf.Rad2Deg); }
	}
}
