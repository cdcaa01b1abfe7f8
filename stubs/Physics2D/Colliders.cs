// Stand-in for the engine's 2D physics components (UnityEngine): Rigidbody2D, Collider2D, BoxCollider2D,
// PolygonCollider2D, Collision2D, RaycastHit2D. Small: every collider is an axis-aligned box. The stepping is in Physics2D.cs.
namespace UnityEngine
{
	/// <summary>A body that the physics step moves: gravity, velocity, forces, spin.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		/// <summary>Degrees per second, counter-clockwise.</summary>
		public float angularVelocity;
		public float gravityScale = 1f;
		/// <summary>A kinematic body moves by its velocity alone and is not pushed.</summary>
		public bool isKinematic;
		/// <summary>No rotation at all.</summary>
		public bool fixedAngle;
		internal Vector2 force;
		internal float torque;

		public void AddForceAtPosition(Vector2 f, Vector2 position)
		{
			force += f;
			Vector3 c = transform.position;
			torque += (position.x - c.x) * f.y - (position.y - c.y) * f.x;
		}
	}

	/// <summary>A collider: an axis-aligned box from its local box, the transform's position and lossyScale.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		[SerializeField] bool fitted;
		internal Rigidbody2D body;

		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

		public Bounds bounds
		{
			get
			{
				Vector2 c, s;
				box(out c, out s);
				Vector3 p = transform.position, k = transform.lossyScale;
				return new Bounds(new Vector3(p.x + c.x * k.x, p.y + c.y * k.y, p.z), new Vector3(Mathf.Abs(s.x * k.x), Mathf.Abs(s.y * k.y), 0f));
			}
		}

		void Awake() { fitSprite(); }

		/// <summary>Local centre (offset included) and size of the box.</summary>
		internal virtual void box(out Vector2 center, out Vector2 size) { center = offset; size = new Vector2(1f, 1f); }

		/// <summary>Takes the sprite's box, once, as a collider added beside a sprite does.</summary>
		protected virtual void fit(Vector2 size, Vector2 center) { }

		protected void fitSprite()
		{
			SpriteRenderer r = fitted ? null : GetComponent<SpriteRenderer>();
			if (r == null || r.sprite == null) return;
			Bounds b = r.bounds;
			Vector3 p = transform.position, k = transform.lossyScale;
			fitted = true;
			fit(new Vector2(b.size.x / nz(Mathf.Abs(k.x)), b.size.y / nz(Mathf.Abs(k.y))),
				new Vector2((b.center.x - p.x) / nz(k.x), (b.center.y - p.y) / nz(k.y)));
		}

		protected void setFitted() { fitted = true; }

		static float nz(float v) { return Mathf.Abs(v) < 1e-6f ? 1f : v; }
	}

	public class BoxCollider2D : Collider2D
	{
		[SerializeField] Vector2 m_size = new Vector2(1f, 1f);

		public Vector2 size
		{
			get { fitSprite(); return m_size; }
			set { m_size = value; setFitted(); }
		}

		internal override void box(out Vector2 center, out Vector2 size) { size = this.size; center = offset; }
		protected override void fit(Vector2 size, Vector2 center) { m_size = size; offset = center; }
	}

	/// <summary>A polygon taken as the box of its points; without points, of the sprite it was added beside.</summary>
	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];

		internal override void box(out Vector2 center, out Vector2 size)
		{
			if (points == null || points.Length == 0) fitSprite();
			if (points == null || points.Length == 0) { base.box(out center, out size); return; }
			Vector2 lo = points[0], hi = points[0];
			foreach (Vector2 p in points)
			{
				lo = new Vector2(Mathf.Min(lo.x, p.x), Mathf.Min(lo.y, p.y));
				hi = new Vector2(Mathf.Max(hi.x, p.x), Mathf.Max(hi.y, p.y));
			}
			center = offset + (lo + hi) / 2f;
			size = hi - lo;
		}

		protected override void fit(Vector2 size, Vector2 center)
		{
			Vector2 h = size / 2f;
			points = new[] { center - h, new Vector2(center.x + h.x, center.y - h.y), center + h, new Vector2(center.x - h.x, center.y + h.y) };
		}
	}

	/// <summary>What OnCollisionEnter2D/Stay2D/Exit2D receive: the other collider and its object.</summary>
	public class Collision2D
	{
		public Collider2D collider;
		public Rigidbody2D rigidbody;

		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
