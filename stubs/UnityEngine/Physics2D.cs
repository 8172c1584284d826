// Stand-in for the engine's 2D physics: colliders (axis-aligned boxes and circles, scaled by the
// transform), Rigidbody2D (gravity), SpringJoint2D (a damped spring to a world anchor), contact
// messages (OnCollisionEnter2D / OnTriggerEnter2D), the mouse messages (OnMouseEnter/Over/Exit/Down/Up)
// and Physics2D.OverlapPoint.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public abstract class Collider2D : Behaviour {
		public bool isTrigger;

		/// <summary>World center and half extents (a box) or radius (a circle, hx = hy = radius).</summary>
		internal abstract bool IsCircle { get; }
		internal abstract Vector2 HalfSize { get; }
		internal Vector2 Center { get { return transform.position; } }

		internal bool Contains (Vector2 p) {
			Vector2 c = Center, h = HalfSize;
			float dx = p.x - c.x, dy = p.y - c.y;
			return IsCircle ? dx * dx + dy * dy <= h.x * h.x : Math.Abs (dx) <= h.x && Math.Abs (dy) <= h.y;
		}

		internal bool Overlaps (Collider2D o) {
			if (IsCircle && !o.IsCircle) return o.Overlaps (this);
			Vector2 a = Center, ha = HalfSize, b = o.Center, hb = o.HalfSize;
			float dx = b.x - a.x, dy = b.y - a.y;
			if (!o.IsCircle) return Math.Abs (dx) < ha.x + hb.x && Math.Abs (dy) < ha.y + hb.y;
			if (IsCircle) return dx * dx + dy * dy < (ha.x + hb.x) * (ha.x + hb.x);
			// Box and circle: the box's point nearest the circle's center.
			float nx = Math.Clamp (dx, -ha.x, ha.x) - dx, ny = Math.Clamp (dy, -ha.y, ha.y) - dy;
			return nx * nx + ny * ny < hb.x * hb.x;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1f, 1f);
		internal override bool IsCircle { get { return false; } }
		/// <summary>
		/// The transform's rotation is ignored, so a box stays axis-aligned in this stub, unlike
		/// Unity, where a rotated BoxCollider2D turns with its transform.
		/// </summary>
		internal override Vector2 HalfSize {
			get { Vector3 s = transform.lossyScale; return new Vector2 (Math.Abs (size.x * s.x) / 2f, Math.Abs (size.y * s.y) / 2f); }
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override bool IsCircle { get { return true; } }
		internal override Vector2 HalfSize {
			get { Vector3 s = transform.lossyScale; float r = radius * Math.Max (Math.Abs (s.x), Math.Abs (s.y)); return new Vector2 (r, r); }
		}
	}

	/// <summary>What OnCollisionEnter2D gets: the other object of the contact.</summary>
	public class Collision2D {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get; internal set; }
		public Collider2D collider { get; internal set; }
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		internal Vector3 velocity;
	}

	/// <summary>
	/// A damped spring pulling its body toward connectedAnchor (world space) until it is distance away;
	/// frequency in Hz, dampingRatio 0 (none) to 1 (critical).
	/// </summary>
	public class SpringJoint2D : Behaviour {
		public Vector2 connectedAnchor;
		public float distance;
		public float frequency = 1f;
		public float dampingRatio;
	}

	public static class Physics2D {
		const float Gravity = 9.81f;

		class RefPair : IEqualityComparer<(Collider2D, Collider2D)> {
			public bool Equals ((Collider2D, Collider2D) a, (Collider2D, Collider2D) b) { return ReferenceEquals (a.Item1, b.Item1) && ReferenceEquals (a.Item2, b.Item2); }
			public int GetHashCode ((Collider2D, Collider2D) p) { return RuntimeHelpers.GetHashCode (p.Item1) * 31 + RuntimeHelpers.GetHashCode (p.Item2); }
		}
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> (new RefPair ());
		static GameObject hovered, pressed;

		/// <summary>Enabled colliders on live objects, oldest object first.</summary>
		static List<Collider2D> Colliders () {
			return GameObject.Live.SelectMany (g => g.components).OfType<Collider2D> ().Where (c => !c.IsDestroyed && c.enabled).ToList ();
		}

		static bool Related (Transform a, Transform b) {
			for (Transform t = a; t != null; t = t.parent) if (ReferenceEquals (t, b)) return true;
			for (Transform t = b; t != null; t = t.parent) if (ReferenceEquals (t, a)) return true;
			return false;
		}

		internal static void Step (float dt) {
			foreach (Rigidbody2D body in GameObject.Live.SelectMany (g => g.components).OfType<Rigidbody2D> ().ToList ()) {
				if (body.IsDestroyed) continue;
				if (body.isKinematic) { body.velocity = Vector3.zero; continue; }
				Transform t = body.transform;
				Vector3 a = new Vector3 (0f, -Gravity, 0f);
				SpringJoint2D joint = body.GetComponent<SpringJoint2D> ();
				if (joint != null && joint.enabled) {
					Vector3 d = t.position - (Vector3)joint.connectedAnchor;
					d.z = 0f;
					float length = d.magnitude, w = 2f * Mathf.PI * joint.frequency;
					if (length > 1e-5f) a -= d / length * (w * w * (length - joint.distance));
					a -= body.velocity * (2f * joint.dampingRatio * w);
				}
				body.velocity += a * dt;
				t.position += body.velocity * dt;
			}

			List<Collider2D> all = Colliders ();
			var now = new HashSet<(Collider2D, Collider2D)> (new RefPair ());
			var fresh = new List<(Collider2D, Collider2D, bool)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all[i], b = all[j];
					if (Related (a.transform, b.transform) || !a.Overlaps (b)) continue;
					now.Add ((a, b));
					if (!touching.Contains ((a, b))) fresh.Add ((a, b, a.isTrigger || b.isTrigger));
				}
			touching = now;

			// Only the enter messages go out, once for each new contact, and the objects are not
			// moved apart. Unity also sends stay and exit messages such as OnTriggerStay2D,
			// OnTriggerExit2D and OnCollisionExit2D, and it pushes solid bodies out of each other;
			// here overlapping solid bodies pass through.
			foreach (var (a, b, trigger) in fresh) {
				if (a.IsDestroyed || b.IsDestroyed) continue;
				GameObject ga = a.gameObject, gb = b.gameObject;
				if (trigger) {
					ga.SendMessage ("OnTriggerEnter2D", b);
					gb.SendMessage ("OnTriggerEnter2D", a);
				} else {
					ga.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = gb, transform = gb.transform, collider = b });
					gb.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = ga, transform = ga.transform, collider = a });
				}
			}
		}

		/// <summary>The collider at a world point, triggers included: nearest the camera (smallest z) first, then the newest object.</summary>
		public static Collider2D OverlapPoint (Vector2 point) {
			Collider2D best = null;
			float bestZ = float.MaxValue;
			foreach (Collider2D c in Colliders ()) {
				if (!c.Contains (point)) continue;
				float z = c.transform.position.z;
				if (z <= bestZ) { best = c; bestZ = z; }
			}
			return best;
		}

		/// <summary>The engine's mouse messages to the collider under the pointer.</summary>
		internal static void DispatchMouse () {
			Camera cam = Camera.main;
			Collider2D under = cam == null ? null : OverlapPoint (cam.ScreenToWorldPoint (Input.mousePosition));
			GameObject hit = under == null ? null : under.gameObject;
			if (!ReferenceEquals (hovered, hit)) {
				if (hovered != null) hovered.SendMessage ("OnMouseExit");
				hovered = hit;
				if (hit != null) hit.SendMessage ("OnMouseEnter");
			}
			if (hit != null) hit.SendMessage ("OnMouseOver");
			if (Input.MouseDownThisFrame && hit != null) {
				pressed = hit;
				hit.SendMessage ("OnMouseDown");
			}
			// This stub sends no OnMouseDrag and no OnMouseUpAsButton, unlike Unity, which sends
			// both.
			if (Input.MouseUpThisFrame) {
				GameObject p = pressed;
				pressed = null;
				if (p != null) p.SendMessage ("OnMouseUp");
			}
		}
	}
}
