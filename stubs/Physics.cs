// A plain stand-in for the game engine's physics: bodies that move by their velocity and rest on
// solid boxes, trigger boxes that tell when a body enters them, and rays.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
	public enum ForceMode { Force, Acceleration }

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component {
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public Vector3 velocity, angularVelocity;
		public RigidbodyInterpolation interpolation;
		public Vector3 position => transform.position;
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) => velocity = velocity + force * (Time.fixedDeltaTime / (mode == ForceMode.Force ? mass : 1));
		public void MovePosition (Vector3 p) => transform.position = p;
		public void MoveRotation (Quaternion r) => transform.rotation = r;
		// Angular velocity is in radians a second, about world axes.
		internal void Step (float dt) {
			if (useGravity)
				velocity = velocity + Physics.gravity * dt;
			velocity = velocity * Math.Max(0, 1 - drag * dt);
			angularVelocity = angularVelocity * Math.Max(0, 1 - angularDrag * dt);
			transform.position = transform.position + velocity * dt;
			if (angularVelocity != Vector3.zero)
				transform.rotation = new Quaternion(N.Quaternion.CreateFromAxisAngle(angularVelocity.normalized.n, angularVelocity.n.Length() * dt)) * transform.rotation;
		}
	}

	// A box of size around its transform, turned with nothing.
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min => transform.position - size * 0.5f;
		internal Vector3 max => transform.position + size * 0.5f;
		internal bool Overlaps (Collider o) => min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<T> Active<T> () where T : Component => Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();

		// One fixed step: bodies move, rest on solid boxes that have no body, and enter triggers.
		internal static void Step () {
			List<Collider> colliders = Active<Collider>();
			foreach (Rigidbody b in Active<Rigidbody>().Where(b => !b.isKinematic)) {
				b.Step(Time.fixedDeltaTime);
				Collider c = b.GetComponent<Collider>();
				if (c == null || c.isTrigger)
					continue;
				foreach (Collider s in colliders)
					if (!s.isTrigger && s.GetComponent<Rigidbody>() == null && c.Overlaps(s)) {
						b.transform.position = b.transform.position + Vector3.up * (s.max.y - c.min.y);
						b.velocity.y = Math.Max(0, b.velocity.y);
					}
			}
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider c in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
				foreach (Collider t in colliders.Where(t => t.isTrigger && t != c && c.Overlaps(t)))
					if (now.Add((c, t)) && !touching.Contains((c, t))) {
						Enter(c.gameObject, t);
						Enter(t.gameObject, c);
					}
			touching = now;
		}

		static void Enter (GameObject g, Collider other) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
				if (g.activeInHierarchy)
					Engine.Call(m, "OnTriggerEnter", other);
		}

		// True when a collider's box lies on the ray within maxDistance; a box that holds origin is left out.
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) {
			N.Vector3 o = origin.n, d = direction.normalized.n;
			foreach (Collider c in Active<Collider>()) {
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float lo = c.min.n[i] - o[i], hi = c.max.n[i] - o[i];
					if (d[i] != 0) {
						near = Math.Max(near, Math.Min(lo / d[i], hi / d[i]));
						far = Math.Min(far, Math.Max(lo / d[i], hi / d[i]));
					} else if (lo > 0 || hi < 0)
						far = float.NegativeInfinity;
				}
				if (0 <= near && near <= far && near <= maxDistance)
					return true;
			}
			return false;
		}
	}
}
