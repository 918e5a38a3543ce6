// A stand-in for the Unity engine: plain 2D physics with bodies, box-shaped colliders and their messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1f;
		/// <summary>
		/// The mass is never read by this stub's step, unlike Unity, where it weighs in how
		/// colliding bodies push each other.
		/// </summary>
		public float mass = 1f;
		public float drag;
	}

	// Every collider is an axis-aligned box: its size times the object's scale, centred at its offset.
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal virtual Vector2 LocalSize()
		{
			return new Vector2(1f, 1f);
		}

		/// <summary>
		/// The object's rotation is ignored, so the box stays axis-aligned even on a turned object,
		/// unlike Unity, which turns the collider with its object.
		/// </summary>
		internal void Bounds(out Vector2 min, out Vector2 max)
		{
			Vector3 scale = transform.lossyScale;
			float sx = Mathf.Abs(scale.x);
			float sy = Mathf.Abs(scale.y);
			Vector3 position = transform.position;
			Vector2 size = LocalSize();
			Vector2 centre = new Vector2(position.x + offset.x * sx, position.y + offset.y * sy);
			Vector2 half = new Vector2(size.x * sx / 2f, size.y * sy / 2f);
			min = centre - half;
			max = centre + half;
		}

		// The body on the collider's object or its nearest ancestor.
		internal Rigidbody2D Body()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				Rigidbody2D body = t.GetComponent<Rigidbody2D>();
				if (body != null)
					return body;
			}
			return null;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override Vector2 LocalSize()
		{
			return size;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		/// <summary>
		/// A circle is treated as its bounding square, unlike Unity, which collides it as a true
		/// circle.
		/// </summary>
		internal override Vector2 LocalSize()
		{
			return new Vector2(radius * 2f, radius * 2f);
		}
	}

	/// <summary>
	/// No points are kept, so this collider is the base unit box scaled by the object, unlike
	/// Unity's, which follows its polygon path.
	/// </summary>
	public class PolygonCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
		public Vector2 relativeVelocity;
	}

	public static class Physics2D
	{
		/// <summary>
		/// Gravity is fixed here and pulls straight down, whereas Unity takes it from the settable
		/// Physics2D.gravity.
		/// </summary>
		const float Gravity = 9.81f;
		// How far below a collider's top a body's bottom may be and still count as coming from above.
		const float Tolerance = 0.001f;

		static HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			(int, int) pair = (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));
			if (ignore)
				ignoredLayers.Add(pair);
			else
				ignoredLayers.Remove(pair);
		}

		internal static void ForgetIgnoredLayers()
		{
			ignoredLayers.Clear();
		}

		internal static void ForgetContacts()
		{
			contacts.Clear();
		}

		class Shape
		{
			public Collider2D collider;
			public Rigidbody2D body;
			public float bottomBefore;
			public float topBefore;
			public Vector2 min;
			public Vector2 max;

			public bool Dynamic
			{
				get { return body != null && !body.isKinematic; }
			}
		}

		// Moves the bodies, sends the messages of the overlapping pairs, then sets the bodies that
		// came down onto something solid on top of it.
		internal static void Step(float dt)
		{
			List<Shape> shapes = new List<Shape>();
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject gameObject in World.objects) {
				if (gameObject.destroyed || !gameObject.activeInHierarchy)
					continue;
				foreach (Component component in gameObject.components) {
					Rigidbody2D body = component as Rigidbody2D;
					Collider2D collider = component as Collider2D;
					if (body != null)
						bodies.Add(body);
					if (collider != null && collider.enabled) {
						Shape shape = new Shape();
						shape.collider = collider;
						shape.body = collider.Body();
						collider.Bounds(out shape.min, out shape.max);
						shape.bottomBefore = shape.min.y;
						shape.topBefore = shape.max.y;
						shapes.Add(shape);
					}
				}
			}

			foreach (Rigidbody2D body in bodies) {
				if (!body.isKinematic) {
					body.velocity.y -= Gravity * body.gravityScale * dt;
					body.velocity = body.velocity * (1f / (1f + body.drag * dt));
				}
				if (body.velocity.x != 0f || body.velocity.y != 0f)
					body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
			}
			foreach (Shape shape in shapes)
				shape.collider.Bounds(out shape.min, out shape.max);

			List<Shape[]> collisions = new List<Shape[]>();
			List<Shape[]> triggers = new List<Shape[]>();
			for (int i = 0; i < shapes.Count; i++) {
				for (int j = i + 1; j < shapes.Count; j++) {
					Shape a = shapes[i];
					Shape b = shapes[j];
					if (Skipped(a, b) || !Overlap(a, b))
						continue;
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					if (trigger && a.body == null && b.body == null)
						continue;
					if (!trigger && !a.Dynamic && !b.Dynamic)
						continue;
					if (trigger)
						triggers.Add(new Shape[] { a, b });
					else
						collisions.Add(new Shape[] { a, b });
				}
			}

			// Only OnTriggerEnter2D, OnCollisionEnter2D and OnCollisionStay2D are sent, while
			// Unity also sends OnTriggerStay2D, OnTriggerExit2D and OnCollisionExit2D.
			HashSet<(Collider2D, Collider2D)> before = contacts;
			contacts = new HashSet<(Collider2D, Collider2D)>();
			foreach (Shape[] pair in triggers) {
				Collider2D a = pair[0].collider;
				Collider2D b = pair[1].collider;
				contacts.Add((a, b));
				if (before.Contains((a, b)))
					continue;
				World.SendToObject(a.gameObject, "OnTriggerEnter2D", b);
				World.SendToObject(b.gameObject, "OnTriggerEnter2D", a);
			}
			foreach (Shape[] pair in collisions) {
				Collider2D a = pair[0].collider;
				Collider2D b = pair[1].collider;
				contacts.Add((a, b));
				string message = before.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
				World.SendToObject(a.gameObject, message, Collision(pair[0], pair[1]));
				World.SendToObject(b.gameObject, message, Collision(pair[1], pair[0]));
			}

			foreach (Shape[] pair in collisions) {
				Rest(pair[0], pair[1]);
				Rest(pair[1], pair[0]);
			}
		}

		static bool Skipped(Shape a, Shape b)
		{
			if (a.body != null && a.body == b.body)
				return true;
			GameObject objectA = a.collider.gameObject;
			GameObject objectB = b.collider.gameObject;
			if (objectA == objectB)
				return true;
			return ignoredLayers.Contains((System.Math.Min(objectA.layer, objectB.layer), System.Math.Max(objectA.layer, objectB.layer)));
		}

		static bool Overlap(Shape a, Shape b)
		{
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}

		// Sent to the first shape's object, about the second.
		static Collision2D Collision(Shape self, Shape other)
		{
			Collision2D collision = new Collision2D();
			collision.gameObject = other.collider.gameObject;
			collision.collider = other.collider;
			collision.relativeVelocity = Velocity(self) - Velocity(other);
			return collision;
		}

		static Vector2 Velocity(Shape shape)
		{
			return shape.body != null ? shape.body.velocity : Vector2.zero;
		}

		// A dynamic body that came down onto a collider without a dynamic body is set on top of it.
		static void Rest(Shape falling, Shape ground)
		{
			// Other overlaps stay unresolved, whereas Unity's solver also pushes bodies apart
			// sideways, from below and between two dynamic bodies.
			if (!falling.Dynamic || ground.Dynamic || falling.body.destroyed)
				return;
			if (falling.bottomBefore < ground.topBefore - Tolerance)
				return;
			falling.collider.Bounds(out falling.min, out falling.max);
			ground.collider.Bounds(out ground.min, out ground.max);
			if (!Overlap(falling, ground))
				return;
			Transform moved = falling.body.transform;
			moved.position = moved.position + new Vector3(0f, ground.max.y - falling.min.y, 0f);
			if (falling.body.velocity.y < 0f)
				falling.body.velocity.y = 0f;
		}
	}
}
