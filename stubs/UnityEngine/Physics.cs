// Stand-in for Unity 4's 2D physics, plain: a body falls under gravity, lands on the solid boxes under it and
// enters trigger boxes; and the row of the world around the body that the host prints.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		internal List<Collider2D> inside = new List<Collider2D>();
	} // class Rigidbody2D

	// A box: center is its offset from the object's position.
	public class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);

		internal Rect box
		{
			get
			{
				var p = transform.position;
				return new Rect(p.x + center.x - size.x / 2, p.y + center.y - size.y / 2, size.x, size.y);
			}
		}

		internal bool Overlaps(Rect other)
		{
			var b = box;
			return b.x < other.xMax && other.x < b.xMax && b.y < other.yMax && other.y < b.yMax;
		}
	} // class Collider2D

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		internal static void Step()
		{
			var colliders = Engine.Components<Collider2D>();
			foreach (var body in Engine.Components<Rigidbody2D>())
			{
				var own = body.gameObject.GetComponent<Collider2D>();
				var dt = Time.deltaTime;
				body.velocity.x += gravity.x * dt;
				body.velocity.y += gravity.y * dt;
				var before = own.box;
				body.transform.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
				foreach (var solid in colliders.Where(c => !c.isTrigger && c != own))
				{
					Rect b = solid.box, now = own.box;
					if (now.x < b.xMax && b.x < now.xMax && before.y >= b.yMax && now.y < b.yMax)
					{
						var p = body.transform.position;
						p.y = b.yMax - own.center.y + own.size.y / 2;
						body.transform.position = p;
						body.velocity.y = 0;
					}
				}
				foreach (var trigger in colliders.Where(c => c.isTrigger))
				{
					if (!own.Overlaps(trigger.box))
						body.inside.Remove(trigger);
					else if (!body.inside.Contains(trigger))
					{
						body.inside.Add(trigger);
						foreach (var b in body.gameObject.components.OfType<MonoBehaviour>().ToList())
							Engine.Call(b, "OnTriggerEnter2D", trigger);
					}
				}
			}
		}

		// The ground's row around the body, a unit a character: '#' a solid box, 'P' the body, ' ' nothing.
		internal static IEnumerable<string> Row()
		{
			foreach (var body in Engine.Components<Rigidbody2D>())
			{
				var p = body.transform.position;
				var solids = Engine.Components<Collider2D>().Where(c => !c.isTrigger && c.gameObject != body.gameObject).Select(c => c.box).ToList();
				var row = Enumerable.Range((int)Math.Floor(p.x) - 5, 36).Select(x => x == (int)Math.Floor(p.x) ? 'P' : solids.Any(b => b.Contains(new Vector2(x + 0.5f, -0.5f))) ? '#' : ' ');
				yield return string.Format("world |{0}| height {1:0.0}", string.Concat(row), p.y);
			}
		}
	} // class Physics2D
} // namespace UnityEngine
