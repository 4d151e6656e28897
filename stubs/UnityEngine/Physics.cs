// Stand-in for the engine's physics (no engine runs here), plain: axis-aligned boxes, raycasts,
// rigidbodies that move by their velocity, and the trigger and collision messages. No bouncing
// or resting contact.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool isTrigger;

		internal virtual void GetBounds (out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// The box keeps to the world axes: the object's scale counts, its rotation does not.
		internal override void GetBounds (out Vector3 min, out Vector3 max) {
			Vector3 scale = transform.lossyScale;
			Vector3 middle = transform.position + Vector3.Scale(scale, center);
			Vector3 half = Vector3.Scale(scale, size) / 2;
			half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
			min = middle - half;
			max = middle + half;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		bool sleeping;
		Vector3 force;

		/// <summary>
		/// In this stub AddForce does not wake a sleeping body, and Step clears the force anyway,
		/// so a force added while asleep is lost; Unity's AddForce wakes the body.
		/// </summary>
		public void AddForce (Vector3 force) { this.force += force; }
		public void Sleep () { sleeping = true; }
		public void WakeUp () { sleeping = false; }
		public bool IsSleeping () { return sleeping; }

		internal void Step () {
			if (!isKinematic && !sleeping) {
				velocity += force / mass * Time.deltaTime;
				if (useGravity) velocity += Physics.gravity * Time.deltaTime;
				transform.position += velocity * Time.deltaTime;
			}
			force = Vector3.zero;
		}
	}

	public class Collision {
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit {
		public float distance;
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// Pairs of colliders that touched in the last step, the lower id first.
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		public static bool Raycast (Vector3 origin, Vector3 direction, float distance) {
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers);
		}

		// The nearest box face along the ray; boxes the ray starts in or on are skipped.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) {
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			bool found = false;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
			foreach (Collider collider in Colliders()) {
				if ((layerMask & (1 << collider.gameObject.layer)) == 0) continue;
				Vector3 minV, maxV;
				collider.GetBounds(out minV, out maxV);
				float[] min = { minV.x, minV.y, minV.z }, max = { maxV.x, maxV.y, maxV.z };
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++) {
					if (System.Math.Abs(dir[i]) < 1E-09f) {
						miss = o[i] < min[i] || o[i] > max[i];
						continue;
					}
					float t1 = (min[i] - o[i]) / dir[i], t2 = (max[i] - o[i]) / dir[i];
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > near) { near = t1; axis = i; }
					if (t2 < far) far = t2;
				}
				if (miss || axis < 0 || near <= 0 || near > far || near > best) continue;
				float[] normal = new float[3];
				normal[axis] = dir[axis] > 0 ? -1 : 1;
				best = near;
				found = true;
				hit.distance = near;
				hit.point = origin + d * near;
				hit.normal = new Vector3(normal[0], normal[1], normal[2]);
				hit.collider = collider;
			}
			return found;
		}

		static List<Collider> Colliders () {
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in Engine.objects) {
				foreach (Component component in go.components) {
					if (component is Collider) colliders.Add((Collider)component);
				}
			}
			return colliders;
		}

		static bool Overlap (Collider a, Collider b) {
			Vector3 aMin, aMax, bMin, bMax;
			a.GetBounds(out aMin, out aMax);
			b.GetBounds(out bMin, out bMax);
			return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
		}

		internal static void Reset () { contacts.Clear(); }

		// Moves the rigidbodies, then sends the messages of the boxes that meet, stay and part.
		internal static void Step () {
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null) body.Step();
			}
			List<Collider> colliders = Colliders();
			colliders.Sort((a, b) => a.id.CompareTo(b.id));
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Rigidbody aBody = a.GetComponent<Rigidbody>(), bBody = b.GetComponent<Rigidbody>();
					if (a.gameObject == b.gameObject || (aBody == null && bBody == null) || !Overlap(a, b)) continue;
					now.Add((a, b));
					bool isNew = !contacts.Contains((a, b));
					if (a.isTrigger || b.isTrigger) {
						if (isNew) Both(a, b, "OnTriggerEnter");
						Both(a, b, "OnTriggerStay");
					} else if (isNew) {
						Vector3 velocity = (aBody == null ? Vector3.zero : aBody.velocity) - (bBody == null ? Vector3.zero : bBody.velocity);
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, relativeVelocity = velocity });
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, relativeVelocity = -velocity });
					}
				}
			}
			foreach ((Collider a, Collider b) in contacts) {
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && colliders.Contains(a) && colliders.Contains(b)) {
					Both(a, b, "OnTriggerExit");
				}
			}
			contacts = now;
		}

		static void Both (Collider a, Collider b, string message) {
			Engine.Send(a.gameObject, message, b);
			Engine.Send(b.gameObject, message, a);
		}
	}
}
