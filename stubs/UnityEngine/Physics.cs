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
			velocity = velocity + force * (dt / mass);
			force = Vector3.zero;
			if (useGravity) velocity = velocity + Physics.gravity * dt;
			if (velocity == Vector3.zero) return;
			Vector3 from = transform.position;
			transform.position = from + velocity * dt;
			Collider mine = GetComponent<Collider>();
			if (mine == null || !mine.enabled || mine.isTrigger) return;
			foreach (Collider other in grid.Near(mine))
			{
				if (other == mine || other.isTrigger || other.gameObject == gameObject) continue;
				Rigidbody body = other.GetComponent<Rigidbody>();
				if (body != null && body.velocity != Vector3.zero) continue;
				if (Physics.Overlap(mine, other))
				{
					transform.position = from;
					velocity = Vector3.zero;
					return;
				}
			}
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

		internal static bool Overlap(Collider a, Collider b)
		{
			if (a is BoxCollider && b is SphereCollider) return Overlap(b, a);
			SphereCollider s = a as SphereCollider;
			if (s != null && b is SphereCollider)
				return Vector3.Distance(s.Center, b.Center) < s.WorldRadius + ((SphereCollider)b).WorldRadius;
			if (s != null && b is BoxCollider)
			{
				BoxCollider box = (BoxCollider)b;
				Vector3 p = box.Local(s.Center), h = box.HalfExtents;
				Vector3 q = new Vector3(Math.Max(-h.x, Math.Min(h.x, p.x)), Math.Max(-h.y, Math.Min(h.y, p.y)), Math.Max(-h.z, Math.Min(h.z, p.z)));
				return (p - q).magnitude < s.WorldRadius;
			}
			if (a is BoxCollider && b is BoxCollider)
			{
				Vector3 d = a.Center - b.Center, ha = ((BoxCollider)a).HalfExtents, hb = ((BoxCollider)b).HalfExtents;
				return Math.Abs(d.x) < ha.x + hb.x && Math.Abs(d.y) < ha.y + hb.y && Math.Abs(d.z) < ha.z + hb.z;
			}
			return false;
		}

		/// <summary>The enabled colliders sorted into cells of 2 units; the large ones stand apart.</summary>
		internal class Grid
		{
			Dictionary<(int, int, int), List<Collider>> cells = new Dictionary<(int, int, int), List<Collider>>();
			List<Collider> large = new List<Collider>();

			internal static bool IsLarge(Collider c)
			{
				return !(c is SphereCollider) || ((SphereCollider)c).WorldRadius > 1;
			}

			static (int, int, int) Cell(Vector3 p)
			{
				return ((int)Math.Floor(p.x / 2), (int)Math.Floor(p.y / 2), (int)Math.Floor(p.z / 2));
			}

			public Grid(IEnumerable<Collider> colliders)
			{
				foreach (Collider c in colliders)
				{
					if (IsLarge(c))
					{
						large.Add(c);
						continue;
					}
					List<Collider> l;
					if (!cells.TryGetValue(Cell(c.Center), out l)) cells[Cell(c.Center)] = l = new List<Collider>();
					l.Add(c);
				}
			}

			/// <summary>The colliders that may touch this one.</summary>
			public IEnumerable<Collider> Near(Collider c)
			{
				if (IsLarge(c))
				{
					foreach (List<Collider> l in cells.Values) foreach (Collider o in l) yield return o;
				}
				else
				{
					var (x, y, z) = Cell(c.Center);
					for (int i = -1; i <= 1; i++)
						for (int j = -1; j <= 1; j++)
							for (int k = -1; k <= 1; k++)
							{
								List<Collider> l;
								if (cells.TryGetValue((x + i, y + j, z + k), out l)) foreach (Collider o in l) yield return o;
							}
				}
				foreach (Collider o in large) yield return o;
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
				foreach (Collider other in solid.Near(trigger).ToArray())
				{
					if (other.gameObject == trigger.gameObject || trigger.destroyed || !Overlap(trigger, other)) continue;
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
