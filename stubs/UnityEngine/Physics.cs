// Stand-in of the game engine's physics: gravity, Rigidbody moved each fixed step, sphere and box
// colliders sized by their transform's scale, Raycast to the nearest enabled solid collider, and
// trigger overlaps that call OnTriggerEnter once and OnTriggerStay each step on both objects.
// A moving body stops where it meets a solid collider that has no Rigidbody or whose body rests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
		public Vector3 velocity;
		Vector3 force;
		Collider restsOn;

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		public void AddForce(Vector3 f)
		{
			force = force + f;
		}

		internal void Move(float dt, Physics.Grid grid)
		{
			if (isKinematic) return;
			// A body at rest stays so while nothing pushes it and what holds it is still there, at rest.
			if (restsOn != null && force == Vector3.zero && velocity == Vector3.zero && !restsOn.destroyed && restsOn.enabled
				&& restsOn.gameObject.activeInHierarchy && Physics.Grid.Resting(restsOn.GetComponent<Rigidbody>())) return;
			restsOn = null;
			velocity = velocity + force * (dt / mass);
			force = Vector3.zero;
			if (useGravity) velocity = velocity + Physics.gravity * dt;
			if (velocity == Vector3.zero) return;
			Vector3 from = transform.position;
			transform.position = from + velocity * dt;
			SphereCollider mine = GetComponent<SphereCollider>();
			if (mine == null || !mine.enabled || mine.isTrigger) return;
			restsOn = grid.Blocker(mine, mine.Center, mine.WorldRadius);
			if (restsOn == null) return;
			transform.position = from;
			velocity = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 Center { get { return transform.position; } }

		internal float MaxScale
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		/// <summary>Distance along the ray (direction of length 1) to this collider, or -1.</summary>
		internal virtual float Hit(Vector3 origin, Vector3 dir)
		{
			return -1;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float WorldRadius { get { return radius * MaxScale; } }

		internal override float Hit(Vector3 origin, Vector3 dir)
		{
			Vector3 oc = origin - Center;
			float b = Vector3.Dot(oc, dir);
			float c = Vector3.Dot(oc, oc) - WorldRadius * WorldRadius;
			float disc = b * b - c;
			if (disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			if (t < 0) t = -b + (float)Math.Sqrt(disc);
			return t;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal Vector3 HalfExtents
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}

		/// <summary>A point in the box's own axes, measured from its centre.</summary>
		internal Vector3 Local(Vector3 p)
		{
			return Quaternion.Inverse(transform.rotation) * (p - Center);
		}

		internal override float Hit(Vector3 origin, Vector3 dir)
		{
			Vector3 o = Local(origin);
			Vector3 d = Quaternion.Inverse(transform.rotation) * dir;
			Vector3 h = HalfExtents;
			// A box flattened to nothing is hit by nothing.
			if (h.x == 0 || h.y == 0 || h.z == 0) return -1;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9)
				{
					if (Math.Abs(os[i]) > hs[i]) return -1;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0) return -1;
			return near >= 0 ? near : far;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static Collider[] Colliders()
		{
			return Engine.SceneObjects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (Collider c in Colliders())
			{
				if (c.isTrigger) continue;
				float t = c.Hit(origin, dir);
				if (t >= 0 && t < best)
				{
					best = t;
					hit = new RaycastHit { collider = c, distance = t, point = origin + dir * t };
				}
			}
			return hit.collider != null;
		}

		/// <summary>Whether a sphere at this place touches the collider.</summary>
		static bool Overlap(Vector3 center, float radius, Collider b)
		{
			if (b is SphereCollider) return Vector3.Distance(center, b.Center) < radius + ((SphereCollider)b).WorldRadius;
			BoxCollider box = (BoxCollider)b;
			Vector3 p = box.Local(center), h = box.HalfExtents;
			Vector3 q = new Vector3(Math.Max(-h.x, Math.Min(h.x, p.x)), Math.Max(-h.y, Math.Min(h.y, p.y)), Math.Max(-h.z, Math.Min(h.z, p.z)));
			return (p - q).magnitude < radius;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			if (a is BoxCollider && b is SphereCollider) return Overlap(b, a);
			SphereCollider s = a as SphereCollider;
			if (s != null) return Overlap(s.Center, s.WorldRadius, b);
			if (a is BoxCollider && b is BoxCollider)
			{
				Vector3 d = a.Center - b.Center, ha = ((BoxCollider)a).HalfExtents, hb = ((BoxCollider)b).HalfExtents;
				return Math.Abs(d.x) < ha.x + hb.x && Math.Abs(d.y) < ha.y + hb.y && Math.Abs(d.z) < ha.z + hb.z;
			}
			return false;
		}

		/// <summary>The enabled solid colliders of one step: spheres sorted into cells of 2 units with their
		/// place and size taken once, the large ones apart.</summary>
		internal class Grid
		{
			internal struct Entry
			{
				public Collider collider;
				public Vector3 center;
				public float radius;
				public Rigidbody body;
			}

			Dictionary<(int, int, int), List<Entry>> cells = new Dictionary<(int, int, int), List<Entry>>();
			List<Collider> large = new List<Collider>();

			static int Cell(float v)
			{
				return (int)Math.Floor(v / 2);
			}

			public Grid(IEnumerable<Collider> colliders)
			{
				foreach (Collider c in colliders)
				{
					SphereCollider sphere = c as SphereCollider;
					if (sphere == null || sphere.WorldRadius > 1)
					{
						large.Add(c);
						continue;
					}
					Entry e = new Entry { collider = c, center = c.Center, radius = sphere.WorldRadius, body = c.GetComponent<Rigidbody>() };
					var key = (Cell(e.center.x), Cell(e.center.y), Cell(e.center.z));
					List<Entry> l;
					if (!cells.TryGetValue(key, out l)) cells[key] = l = new List<Entry>();
					l.Add(e);
				}
			}

			/// <summary>The spheres whose cells a sphere at this place reaches, or all of them.</summary>
			IEnumerable<Entry> Near(Vector3 c, float r, bool all)
			{
				if (all)
				{
					foreach (List<Entry> l in cells.Values) foreach (Entry e in l) yield return e;
					yield break;
				}
				for (int x = Cell(c.x - r - 1); x <= Cell(c.x + r + 1); x++)
					for (int y = Cell(c.y - r - 1); y <= Cell(c.y + r + 1); y++)
						for (int z = Cell(c.z - r - 1); z <= Cell(c.z + r + 1); z++)
						{
							List<Entry> l;
							if (cells.TryGetValue((x, y, z), out l)) foreach (Entry e in l) yield return e;
						}
			}

			internal static bool Resting(Rigidbody body)
			{
				return body == null || (body.velocity.x == 0 && body.velocity.y == 0 && body.velocity.z == 0);
			}

			/// <summary>The solid collider, with no body or with its body at rest, that a sphere at this
			/// place meets, or null.</summary>
			public Collider Blocker(Collider mine, Vector3 center, float radius)
			{
				foreach (Entry e in Near(center, radius, false))
				{
					if (e.collider == mine || !Resting(e.body)) continue;
					float reach = radius + e.radius;
					Vector3 d = center - e.center;
					if (d.x * d.x + d.y * d.y + d.z * d.z < reach * reach) return e.collider;
				}
				foreach (Collider o in large)
					if (o != mine && Resting(o.GetComponent<Rigidbody>()) && Overlap(center, radius, o)) return o;
				return null;
			}

			/// <summary>The colliders that the trigger overlaps.</summary>
			public IEnumerable<Collider> Touching(Collider trigger)
			{
				BoxCollider box = trigger as BoxCollider;
				SphereCollider sphere = trigger as SphereCollider;
				Quaternion inverse = box == null ? Quaternion.identity : Quaternion.Inverse(box.transform.rotation);
				Vector3 center = trigger.Center, h = box == null ? Vector3.zero : box.HalfExtents;
				float radius = sphere == null ? 0 : sphere.WorldRadius;
				foreach (Entry e in Near(center, radius, box != null || radius > 1))
				{
					if (box == null)
					{
						if (Vector3.Distance(center, e.center) < radius + e.radius) yield return e.collider;
						continue;
					}
					Vector3 p = inverse * (e.center - center);
					Vector3 q = new Vector3(Math.Max(-h.x, Math.Min(h.x, p.x)), Math.Max(-h.y, Math.Min(h.y, p.y)), Math.Max(-h.z, Math.Min(h.z, p.z)));
					if ((p - q).magnitude < e.radius) yield return e.collider;
				}
				foreach (Collider o in large)
					if (Overlap(trigger, o)) yield return o;
			}
		}

		/// <summary>One fixed step: bodies move (those nearest the way gravity leads first), then the
		/// triggers meet what they overlap.</summary>
		internal static void Step(float dt)
		{
			Vector3 down = gravity.normalized;
			Collider[] all = Colliders();
			Grid solid = new Grid(all.Where(c => !c.isTrigger));
			foreach (Rigidbody body in Engine.SceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>())
				.OrderByDescending(r => Vector3.Dot(r.transform.position, down)).ToArray())
				if (!body.destroyed) body.Move(dt, solid);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider trigger in all.Where(c => c.isTrigger))
				foreach (Collider other in solid.Touching(trigger).ToArray())
				{
					if (other.gameObject == trigger.gameObject || trigger.destroyed) continue;
					now.Add((trigger, other));
					bool first = !touching.Contains((trigger, other));
					foreach (var pair in new[] { (trigger, other), (other, trigger) })
						foreach (MonoBehaviour b in pair.Item1.gameObject.GetComponents<MonoBehaviour>())
						{
							if (!b.enabled || b.destroyed || b.dying) continue;
							if (first) Engine.Send(b, "OnTriggerEnter", pair.Item2);
							Engine.Send(b, "OnTriggerStay", pair.Item2);
						}
				}
			touching = now;
		}
	}
}
