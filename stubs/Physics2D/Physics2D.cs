// Stand-in for the engine's 2D physics world (UnityEngine.Physics2D): the step that the frame loop runs after
// Update, box contacts that stack bodies, trigger and collision messages, and ray casts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		/// <summary>Boxes this close count as touching.</summary>
		const float contactOffset = 0.01f;
		const float maxStep = 0.02f;

		static HashSet<(Collider2D, Collider2D)> triggers = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>One step of game time (the scaled delta): nothing moves while time stands still.</summary>
		public static void Simulate(float deltaTime)
		{
			if (deltaTime <= 0f) return;
			List<Collider2D> cols = colliders();
			Rigidbody2D[] bodies = Object.FindObjectsOfType<Rigidbody2D>();
			foreach (Rigidbody2D b in bodies)
			{
				if (!b.isKinematic)
				{
					b.velocity += (gravity * b.gravityScale + b.force) * deltaTime;
					if (!b.fixedAngle) b.angularVelocity += b.torque / inertia(b) * Mathf.Rad2Deg * deltaTime;
				}
				b.force = Vector2.zero;
				b.torque = 0f;
			}

			// Short steps, so that a fast body does not pass through a box.
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
			int steps = Mathf.Max(1, (int)System.Math.Ceiling(deltaTime / maxStep));
			float h = deltaTime / steps;
			for (int i = 0; i < steps; i++)
			{
				foreach (Rigidbody2D b in bodies)
				{
					b.transform.position += new Vector3(b.velocity.x * h, b.velocity.y * h, 0f);
					if (!b.fixedAngle && b.angularVelocity != 0f) b.transform.Rotate(0f, 0f, b.angularVelocity * h);
				}
				solve(cols, touching);
			}

			HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
			Bounds[] box = cols.ConvertAll(c => c.bounds).ToArray();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], c = cols[j];
					if ((a.isTrigger || c.isTrigger) && !sameBody(a, c) && overlap(box[i], box[j], 1e-4f)) overlapping.Add(key(a, c));
				}
			HashSet<(Collider2D, Collider2D)> lastTriggers = triggers, lastContacts = contacts;
			triggers = overlapping;
			contacts = touching;
			HashSet<Collider2D> live = new HashSet<Collider2D>(cols);
			report(overlapping, lastTriggers, live, "OnTrigger", true);
			report(touching, lastContacts, live, "OnCollision", false);
		}

		/// <summary>Pushes each dynamic body out of the boxes below it first, along the smaller overlap, so columns stack.</summary>
		static void solve(List<Collider2D> cols, HashSet<(Collider2D, Collider2D)> touching)
		{
			List<Collider2D> settled = new List<Collider2D>(), moving = new List<Collider2D>();
			foreach (Collider2D c in cols)
			{
				if (c.isTrigger) continue;
				if (c.body != null && !c.body.isKinematic) moving.Add(c);
				else settled.Add(c);
			}
			List<Bounds> boxes = settled.ConvertAll(c => c.bounds);
			foreach (Collider2D d in moving.OrderBy(c => c.bounds.min.y))
			{
				Bounds a = d.bounds;
				for (int i = 0; i < settled.Count; i++)
				{
					Collider2D s = settled[i];
					Bounds b = boxes[i];
					if (sameBody(d, s) || !overlap(a, b, -contactOffset)) continue;
					touching.Add(key(d, s));
					float ox = Mathf.Min(a.max.x, b.max.x) - Mathf.Max(a.min.x, b.min.x);
					float oy = Mathf.Min(a.max.y, b.max.y) - Mathf.Max(a.min.y, b.min.y);
					if (ox <= 1e-5f || oy <= 1e-5f) continue;
					Rigidbody2D rb = d.body;
					Vector2 ov = s.body != null ? s.body.velocity : Vector2.zero;
					Vector3 push = Vector3.zero;
					if (ox < oy)
					{
						push.x = a.center.x < b.center.x ? -ox : ox;
						if ((rb.velocity.x - ov.x) * push.x < 0f) rb.velocity.x = ov.x;
					}
					else
					{
						push.y = a.center.y < b.center.y ? -oy : oy;
						if ((rb.velocity.y - ov.y) * push.y < 0f) rb.velocity.y = ov.y;
					}
					rb.transform.position += push;
					a.center += push;
				}
				settled.Add(d);
				boxes.Add(a);
			}
		}

		/// <summary>Enter on the first step of a pair, Stay while it lasts, Exit when it ends while both still take part;
		/// to both objects.</summary>
		static void report(HashSet<(Collider2D, Collider2D)> now, HashSet<(Collider2D, Collider2D)> before, HashSet<Collider2D> live, string kind, bool trigger)
		{
			foreach ((Collider2D, Collider2D) k in now)
				send(k, kind + (before.Contains(k) ? "Stay2D" : "Enter2D"), trigger);
			foreach ((Collider2D, Collider2D) k in before)
				if (!now.Contains(k) && live.Contains(k.Item1) && live.Contains(k.Item2)) send(k, kind + "Exit2D", trigger);
		}

		static void send((Collider2D, Collider2D) k, string message, bool trigger)
		{
			deliver(k.Item1, k.Item2, message, trigger);
			deliver(k.Item2, k.Item1, message, trigger);
		}

		/// <summary>To the collider's object, and to its body's object when that is another (a child collider).</summary>
		static void deliver(Collider2D to, Collider2D other, string message, bool trigger)
		{
			if (to == null || other == null) return;
			object arg = other;
			if (!trigger)
			{
				arg = new Collision2D { collider = other, rigidbody = other.attachedRigidbody };
			}
			GameObject go = to.gameObject;
			go.SendMessage(message, arg);
			Rigidbody2D body = to.attachedRigidbody;
			if (body != null && body.gameObject != go) body.gameObject.SendMessage(message, arg);
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
		{
			RaycastHit2D[] hits = RaycastAll(origin, direction, distance);
			return hits.Length > 0 ? hits[0] : new RaycastHit2D();
		}

		/// <summary>Every collider on the ray, nearest first; a zero direction (a cast along the view) is a point test.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			Vector2 d = direction.normalized;
			foreach (Collider2D c in colliders())
			{
				Bounds b = c.bounds;
				float near = 0f, far = distance;
				if (!slab(origin.x, d.x, b.min.x, b.max.x, ref near, ref far) || !slab(origin.y, d.y, b.min.y, b.max.y, ref near, ref far)) continue;
				hits.Add(new RaycastHit2D { collider = c, distance = near });
			}
			hits.Sort((p, q) => p.distance != q.distance ? p.distance.CompareTo(q.distance) : p.transform.position.z.CompareTo(q.transform.position.z));
			return hits.ToArray();
		}

		static bool slab(float o, float d, float lo, float hi, ref float near, ref float far)
		{
			if (Mathf.Abs(d) < 1e-6f) return o >= lo && o <= hi;
			float t1 = (lo - o) / d, t2 = (hi - o) / d;
			near = Mathf.Max(near, Mathf.Min(t1, t2));
			far = Mathf.Min(far, Mathf.Max(t1, t2));
			return near <= far;
		}

		/// <summary>Enabled colliders of active objects, each with the body it belongs to.</summary>
		static List<Collider2D> colliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				if (c == null || !c.enabled) continue;
				c.body = c.attachedRigidbody;
				list.Add(c);
			}
			return list;
		}

		static bool sameBody(Collider2D a, Collider2D b) { return a.body != null && a.body == b.body; }

		static bool overlap(Bounds a, Bounds b, float margin)
		{
			return Mathf.Min(a.max.x, b.max.x) - Mathf.Max(a.min.x, b.min.x) > margin
				&& Mathf.Min(a.max.y, b.max.y) - Mathf.Max(a.min.y, b.min.y) > margin;
		}

		static (Collider2D, Collider2D) key(Collider2D a, Collider2D b) { return a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a); }

		/// <summary>A box's moment of inertia (unit mass) for forces off the centre.</summary>
		static float inertia(Rigidbody2D b)
		{
			Collider2D c = b.GetComponent<Collider2D>();
			Vector3 s = c != null ? c.bounds.size : Vector3.one;
			return Mathf.Max((s.x * s.x + s.y * s.y) / 12f, 1e-4f);
		}
	}
}
