// Stand-in for Unity's physics, kept minimal: non-kinematic bodies move by their velocity (and
// gravity) each fixed step, forces follow ForceMode, a SpringJoint pulls its connected body toward
// itself, colliders are world boxes whose overlaps send the trigger and collision messages (no
// bouncing, no pushing apart; only a body falling onto, or half into, a fixed collider comes to rest
// on its top, as on a floor, and slides to a stop there, and a body that uses gravity and runs into
// a fixed collider's side or underside stops against it), and Raycast finds the nearest box a ray
// crosses.
// Camera turns screen points into rays on a fixed screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		Vector3 v;
		internal Vector3 push;
		internal Vector3 spin;
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;

		public Vector3 velocity
		{
			get { return v; }
			set { v = value; }
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange) v = v + force;
			else push = push + force;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z), ForceMode.Force);
		}

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			AddForce(new Vector3(x, y, z), mode);
		}

		public void AddTorque(Vector3 torque)
		{
			if (!isKinematic) spin = spin + torque * Engine.FixedTime;
		}

		public void AddTorque(float x, float y, float z)
		{
			AddTorque(new Vector3(x, y, z));
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		internal Vector3 center;
		internal Vector3 size = Vector3.one;

		internal Rigidbody body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		/// <summary>
		/// The world box: the collider's box, scaled and turned with its object, as an axis-aligned
		/// min and max.
		/// </summary>
		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 e = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			Quaternion r = transform.rotation;
			Vector3 ax = r * new Vector3(e.x, 0, 0), ay = r * new Vector3(0, e.y, 0), az = r * new Vector3(0, 0, e.z);
			Vector3 h = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			min = c - h;
			max = c + h;
		}

		internal bool Works
		{
			get { return enabled && !destroyed && gameObject.inScene && gameObject.activeInHierarchy; }
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
	}

	public class Collision
	{
		readonly Collider other;

		internal Collision(Collider other)
		{
			this.other = other;
		}

		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody { get; set; }
		public Vector3 anchor { get; set; }
	}

	public class FixedJoint : Joint
	{
	}

	/// <summary>
	/// Pulls its connected body toward itself, damped so that it does not swing past.
	/// </summary>
	public class SpringJoint : Joint
	{
		public float spring { get; set; } = 10;
	}

	public struct Ray
	{
		internal Vector3 origin;
		internal Vector3 direction;

		internal Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance)
		{
			return origin + direction * distance;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}

	public static class Physics
	{
		static readonly Vector3 earth = new Vector3(0, -9.81f, 0);
		static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

		public static Vector3 gravity { get; set; } = earth;

		internal static void Reset()
		{
			gravity = earth;
			touching.Clear();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (Component c in Engine.live)
			{
				if (!(c is Collider col) || !col.Works) continue;
				col.Box(out Vector3 min, out Vector3 max);
				float enter = 0, exit = float.PositiveInfinity;
				if (!Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref enter, ref exit)) continue;
				if (!Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref enter, ref exit)) continue;
				if (!Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref enter, ref exit)) continue;
				if (enter <= 0 || enter > best) continue;
				best = enter;
				hitInfo = new RaycastHit { collider = col, distance = enter, point = ray.GetPoint(enter) };
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit;
		}

		/// <summary>
		/// One fixed step: moves the bodies, then sends the messages for the overlaps that began,
		/// lasted or ended.
		/// </summary>
		internal static void Simulate(float dt)
		{
			List<(Rigidbody, Vector3)> moves = new List<(Rigidbody, Vector3)>();
			foreach (Component c in Engine.live)
			{
				if (c is SpringJoint j && j.connectedBody != null && !j.connectedBody.destroyed && j.gameObject.activeInHierarchy)
				{
					Rigidbody b = j.connectedBody;
					b.push = b.push + (j.transform.position - b.transform.position) * j.spring - b.velocity * (2 * (float)Math.Sqrt(j.spring));
				}
			}
			foreach (Component c in Engine.live)
			{
				if (!(c is Rigidbody r) || r.isKinematic || !r.gameObject.activeInHierarchy) continue;
				Vector3 v = r.velocity + r.push * dt;
				if (r.useGravity) v = v + gravity * dt;
				r.push = Vector3.zero;
				Vector3 step = v * dt;
				if (v.y <= 0 && Lands(r, ref step))
				{
					// Friction on the floor (0.6 of its weight) slows it down to a stop.
					v.y = 0;
					float slide = (float)Math.Sqrt(v.x * v.x + v.z * v.z);
					float keep = slide > 0 ? Math.Max(0, slide - 0.6f * 9.81f * dt) / slide : 0;
					v.x *= keep;
					v.z *= keep;
					step.x = v.x * dt;
					step.z = v.z * dt;
				}
				if (r.useGravity) Stops(r, ref step, ref v);
				r.velocity = v;
				moves.Add((r, r.transform.position + step));
				if (r.spin.magnitude > 0)
				{
					r.spin = r.spin * (1 - 0.05f * dt);
					float deg = r.spin.magnitude * dt * Mathf.Rad2Deg;
					Vector3 axis = r.spin.normalized;
					float s = (float)Math.Sin(deg * Math.PI / 360.0);
					r.transform.rotation = new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(deg * Math.PI / 360.0)) * r.transform.rotation;
				}
			}
			moves.Sort((a, b) => Depth(a.Item1.transform) - Depth(b.Item1.transform));
			foreach ((Rigidbody r, Vector3 p) in moves) r.transform.position = p;
			Contacts();
		}

		/// <summary>
		/// Whether the body's own colliders, moved by step, end up on or in the top of a fixed
		/// collider (one without a body, not a trigger) that their middle is above; if so, step
		/// ends on that top.
		/// </summary>
		static bool Lands(Rigidbody r, ref Vector3 step)
		{
			bool landed = false;
			foreach ((Vector3 min, Vector3 max, Vector3 fmin, Vector3 fmax) in Fixed(r))
			{
				if (max.x + step.x < fmin.x || min.x + step.x > fmax.x || max.z + step.z < fmin.z || min.z + step.z > fmax.z) continue;
				if ((min.y + max.y) / 2 < fmax.y - 0.01f || min.y + step.y > fmax.y) continue;
				step.y = fmax.y - min.y;
				landed = true;
			}
			return landed;
		}

		/// <summary>
		/// The world boxes of the body's own colliders, each paired with that of every fixed
		/// collider (one without a body, not a trigger).
		/// </summary>
		static IEnumerable<(Vector3, Vector3, Vector3, Vector3)> Fixed(Rigidbody r)
		{
			foreach (Collider own in r.gameObject.components.OfType<Collider>())
			{
				if (!own.Works || own.isTrigger) continue;
				own.Box(out Vector3 min, out Vector3 max);
				foreach (Component c in Engine.live)
				{
					if (!(c is Collider other) || other.isTrigger || !other.Works || other.body != null) continue;
					other.Box(out Vector3 fmin, out Vector3 fmax);
					yield return (min, max, fmin, fmax);
				}
			}
		}

		/// <summary>
		/// Whether the body's own colliders, swept along step, would cross a side or the underside
		/// of a fixed collider they are clear of; if so, step ends against that face and the speed
		/// across it is lost.
		/// </summary>
		static void Stops(Rigidbody r, ref Vector3 step, ref Vector3 v)
		{
			foreach ((Vector3 min, Vector3 max, Vector3 wmin, Vector3 wmax) in Fixed(r))
			{
				if (Clear(min.x, max.x, step.x, wmin.x, wmax.x) || Clear(min.y, max.y, step.y, wmin.y, wmax.y) || Clear(min.z, max.z, step.z, wmin.z, wmax.z)) continue;
				step.x = Stop(step.x, min.x, max.x, wmin.x, wmax.x, ref v.x);
				step.y = Stop(step.y, float.NegativeInfinity, max.y, wmin.y, wmax.y, ref v.y);
				step.z = Stop(step.z, min.z, max.z, wmin.z, wmax.z, ref v.z);
			}
		}

		static bool Clear(float min, float max, float step, float wmin, float wmax)
		{
			return Math.Max(max, max + step) <= wmin || Math.Min(min, min + step) >= wmax;
		}

		/// <summary>
		/// One axis of Stops: a step toward a face the body is clear of ends on it, and the speed
		/// along the axis is lost (a body with no lower side, min -infinity, is never stopped going
		/// down).
		/// </summary>
		static float Stop(float step, float min, float max, float wmin, float wmax, ref float v)
		{
			if (step > 0 && max <= wmin + 0.01f)
			{
				v = 0;
				return wmin - max;
			}
			if (step < 0 && min >= wmax - 0.01f)
			{
				v = 0;
				return wmax - min;
			}
			return step;
		}

		static int Depth(Transform t)
		{
			return t.parent == null ? 0 : 1 + Depth(t.parent);
		}

		static void Contacts()
		{
			List<Collider> cols = new List<Collider>();
			foreach (Component c in Engine.live)
			{
				if (c is Collider col && col.Works) cols.Add(col);
			}
			int n = cols.Count;
			Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				cols[i].Box(out mins[i], out maxs[i]);
				bodies[i] = cols[i].body;
			}
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < n; i++)
			{
				for (int k = i + 1; k < n; k++)
				{
					if (bodies[i] == null && bodies[k] == null) continue;
					if ((object)bodies[i] == bodies[k]) continue;
					if (maxs[i].x < mins[k].x || maxs[k].x < mins[i].x || maxs[i].y < mins[k].y || maxs[k].y < mins[i].y || maxs[i].z < mins[k].z || maxs[k].z < mins[i].z) continue;
					now[(cols[i], cols[k])] = cols[i].isTrigger || cols[k].isTrigger;
				}
			}
			Dictionary<(Collider, Collider), bool> before = touching;
			touching = now;
			foreach (KeyValuePair<(Collider, Collider), bool> pair in before)
			{
				bool gone = !now.TryGetValue(pair.Key, out bool trigger) || trigger != pair.Value;
				if (gone && !pair.Key.Item1.gameObject.destroyed && !pair.Key.Item2.gameObject.destroyed && pair.Key.Item1.gameObject.activeInHierarchy && pair.Key.Item2.gameObject.activeInHierarchy)
				{
					Tell(pair.Key, pair.Value ? "OnTriggerExit" : "OnCollisionExit");
				}
			}
			foreach (KeyValuePair<(Collider, Collider), bool> pair in now)
			{
				bool began = !before.TryGetValue(pair.Key, out bool trigger) || trigger != pair.Value;
				if (pair.Value)
				{
					if (began) Tell(pair.Key, "OnTriggerEnter");
				}
				else
				{
					Tell(pair.Key, began ? "OnCollisionEnter" : "OnCollisionStay");
				}
			}
		}

		static void Tell((Collider, Collider) pair, string message)
		{
			Send(pair.Item1, pair.Item2, message);
			Send(pair.Item2, pair.Item1, message);
		}

		static void Send(Collider self, Collider other, string message)
		{
			object arg = message.StartsWith("OnTrigger") ? other : (object)new Collision(other);
			List<GameObject> targets = new List<GameObject> { self.gameObject };
			Rigidbody b = self.body;
			if (b != null && (object)b.gameObject != self.gameObject) targets.Add(b.gameObject);
			foreach (GameObject go in targets)
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour m && !m.destroyed && go.activeInHierarchy) Engine.Call(m, message, new[] { arg }, true);
				}
			}
		}
	}

	public class Camera : Behaviour
	{
		internal const int Width = 640;
		internal const int Height = 960;

		public float fieldOfView { get; set; } = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		Vector3 View(Vector3 screen, float depth)
		{
			float x = (screen.x / Width * 2 - 1) * Tan * Width / Height;
			float y = (screen.y / Height * 2 - 1) * Tan;
			return new Vector3(x * depth, y * depth, depth);
		}

		public Ray ScreenPointToRay(Vector3 pos)
		{
			return new Ray(transform.position, transform.rotation * View(pos, 1));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * View(position, position.z);
		}

		internal Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float x = v.x / v.z / (Tan * Width / Height), y = v.y / v.z / Tan;
			return new Vector3((x + 1) / 2 * Width, (y + 1) / 2 * Height, v.z);
		}
	}
}
