// Stand-in of the Unity engine's 2D physics (UnityEngine): box colliders, bodies that fall and move by their
// velocity, push-out from solid colliders, and the collision and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody : Component { public Vector3 velocity, angularVelocity; }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, mass = 1, gravityScale = 1;
		public bool isKinematic;
		public Vector2 position { get => transform.position; set => transform.position = value; }
		public void MovePosition(Vector2 p) => position = p;
		public void AddTorque(float torque) { if (!isKinematic) angularVelocity += torque / mass; }

		/// <summary>
		/// Force acts over one fixed step; Impulse changes the velocity at once.
		/// </summary>
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (!isKinematic) velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
		}
	}

	/// <summary>
	/// A box of the given size centred on its object, ignoring rotation.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new(1, 1);

		internal Rigidbody2D body {
			get {
				for (var t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() is { } b) return b;
				return null;
			}
		}
	}

	public struct ContactPoint2D { public Vector2 point; }

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public struct LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
		public static int NameToLayer(string layerName) => Array.IndexOf(builtIn, layerName);
	}

	public static class Physics2D
	{
		const float gravity = -9.81f, contactOffset = 0.05f;
		internal static HashSet<(Collider2D, Collider2D)> touching = new();

		static List<T> Live<T>() => Engine.objects.Where(o => o.Alive && o.activeInHierarchy).SelectMany(o => o.comps.OfType<T>()).ToList();
		static bool Dynamic(Rigidbody2D b) => b != null && !b.isKinematic;

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1) =>
			Live<Collider2D>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && Near(c, point, radius)).ToArray();

		static bool Near(Collider2D c, Vector2 p, float r)
		{
			Vector2 o = c.transform.position;
			float dx = Math.Max(Math.Abs(p.x - o.x) - c.size.x / 2, 0), dy = Math.Max(Math.Abs(p.y - o.y) - c.size.y / 2, 0);
			return dx * dx + dy * dy <= r * r;
		}

		/// <summary>
		/// One fixed step: dynamic bodies fall and move, overlaps push dynamic bodies out of solid colliders
		/// that have no dynamic body, then Enter, Stay and Exit messages go to both sides.
		/// </summary>
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (var b in Live<Rigidbody2D>().Where(Dynamic)) {
				b.velocity.y += gravity * b.gravityScale * dt;
				b.position += b.velocity * dt;
			}
			var cs = Live<Collider2D>().Where(c => c.enabled).ToList();
			var bodies = cs.Select(c => c.body).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++) {
					Collider2D a = cs[i], b = cs[j];
					Rigidbody2D ra = bodies[i], rb = bodies[j];
					if (ra == rb) continue;
					Vector2 pa = a.transform.position, pb = b.transform.position;
					float ox = (a.size.x + b.size.x) / 2 - Math.Abs(pa.x - pb.x), oy = (a.size.y + b.size.y) / 2 - Math.Abs(pa.y - pb.y);
					// Colliders closer than the contact offset touch; only overlapping ones are pushed apart.
					if (ox <= -contactOffset || oy <= -contactOffset) continue;
					now.Add((a, b));
					if (a.isTrigger || b.isTrigger || ox <= 0 || oy <= 0) continue;
					PushOut(ra, rb, pa - pb, ox, oy);
					PushOut(rb, ra, pb - pa, ox, oy);
				}
			foreach (var p in now) Contact(p.Item1, p.Item2, touching.Contains(p) ? "Stay" : "Enter");
			foreach (var p in touching.Where(p => !now.Contains(p))) Contact(p.Item1, p.Item2, "Exit");
			touching = now;
		}

		static void PushOut(Rigidbody2D d, Rigidbody2D other, Vector2 away, float ox, float oy)
		{
			if (!Dynamic(d) || Dynamic(other)) return;
			if (ox < oy) {
				float s = Math.Sign(away.x);
				d.position += new Vector2(s * ox, 0);
				if (d.velocity.x * s < 0) d.velocity.x = 0;
			} else {
				float s = away.y >= 0 ? 1 : -1;
				d.position += new Vector2(0, s * oy);
				if (d.velocity.y * s < 0) d.velocity.y = 0;
				// Resting on top, friction stops the sliding.
				if (s > 0) d.velocity.x *= 0.8f;
			}
		}

		static void Contact(Collider2D a, Collider2D b, string phase)
		{
			if (a.isTrigger || b.isTrigger) {
				if (phase != "Enter") return;
				Send(a, "OnTriggerEnter2D", b);
				Send(b, "OnTriggerEnter2D", a);
				return;
			}
			Vector2 pa = a.transform.position, pb = b.transform.position;
			float x = (Math.Max(pa.x - a.size.x / 2, pb.x - b.size.x / 2) + Math.Min(pa.x + a.size.x / 2, pb.x + b.size.x / 2)) / 2;
			float y = (Math.Max(pa.y - a.size.y / 2, pb.y - b.size.y / 2) + Math.Min(pa.y + a.size.y / 2, pb.y + b.size.y / 2)) / 2;
			var contacts = new[] { new ContactPoint2D { point = new Vector2(x, y) } };
			Send(a, $"OnCollision{phase}2D", new Collision2D { gameObject = b.gameObject, contacts = contacts });
			Send(b, $"OnCollision{phase}2D", new Collision2D { gameObject = a.gameObject, contacts = contacts });
		}

		static void Send(Collider2D to, string message, object arg)
		{
			if (to.gameObject && to.gameObject.activeInHierarchy) to.gameObject.SendMessage(message, arg);
		}
	}
}
