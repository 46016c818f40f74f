// Stand-in for the Unity engine, which can't be had here: plain physics (gravity only for bodies with wheels while none is on the ground, no collision response; steered wheels turn their body, as far as their sideways grip holds).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public float mass = 1f;
		public Vector3 centerOfMass;
		internal Vector3 force;

		public void AddForce(Vector3 f)
		{
			force += f;
		}

		// The force is given in the body's own frame and turned into the world by its rotation.
		public void AddRelativeForce(Vector3 f)
		{
			force += transform.rotation * f;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The Rigidbody on this object or on its nearest ancestor; null for a static collider.
		internal Rigidbody Body()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Rigidbody b = t.GetComponent<Rigidbody>();
				if (b != null)
					return b;
			}
			return null;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// World box: centred on TransformPoint(center); the axis-aligned box around the rotated box.
		internal void Box(out Vector3 min, out Vector3 max)
		{
			Transform t = transform;
			Vector3 c = t.TransformPoint(center);
			Vector3 e = Physics.Abs(t.right * (size.x * 0.5f)) + Physics.Abs(t.up * (size.y * 0.5f)) + Physics.Abs(t.forward * (size.z * 0.5f));
			min = c - e;
			max = c + e;
		}
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip;
		public float extremumValue;
		public float asymptoteSlip;
		public float asymptoteValue;
		public float stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 forwardDir { get; internal set; }
		public float sidewaysSlip { get; internal set; }
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float mass = 1f;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve sidewaysFriction;
		public float steerAngle;
		public float rpm { get; internal set; }

		// The wheel's rotation turned by steerAngle about its up.
		internal Quaternion Turn()
		{
			return transform.rotation * Quaternion.Euler(0f, steerAngle, 0f);
		}

		// Grounded when a ray of radius + suspensionDistance down from the wheel hits a solid box
		// that is not part of the wheel's own rigidbody tree.
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = default(WheelHit);
			if (!enabled || !gameObject.activeInHierarchy)
				return false;
			Rigidbody body = Body();
			RaycastHit ray;
			if (!Physics.Cast(transform.position, -transform.up, radius + suspensionDistance, -1, false, body, out ray))
				return false;
			Quaternion turn = Turn();
			hit.point = ray.point;
			hit.forwardDir = turn * Vector3.forward;
			hit.sidewaysSlip = body == null ? 0f : Vector3.Dot(body.velocity, turn * Vector3.right);
			return true;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		// The other side's velocity minus this side's.
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform
		{
			get { return rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null; }
		}
	}

	public static class Physics
	{
		const int DefaultLayers = ~(1 << 2);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(new SamePair());

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			RaycastHit hit;
			return Cast(origin, direction, maxDistance, layerMask, true, null, out hit);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(origin, direction, maxDistance, DefaultLayers, true, null, out hitInfo);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(origin, direction, maxDistance, layerMask, true, null, out hitInfo);
		}

		// Nearest hit on live enabled boxes (slab test); a box holding the origin, or on whose face it lies, is not hit.
		internal static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, bool triggers, Rigidbody skip, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			float len = direction.magnitude;
			if (len == 0f)
				return false;
			Vector3 d = direction * (1f / len);
			bool found = false;
			float best = maxDistance;
			foreach (BoxCollider box in Scene.Live<BoxCollider>())
			{
				if (!box.enabled || (box.isTrigger && !triggers) || ((1 << box.gameObject.layer) & layerMask) == 0)
					continue;
				Rigidbody body = box.Body();
				if ((object)skip != null && object.ReferenceEquals(body, skip))
					continue;
				Vector3 min, max;
				box.Box(out min, out max);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = Axis(origin, i), v = Axis(d, i), lo = Axis(min, i), hi = Axis(max, i);
					if (Math.Abs(v) < 1e-9f)
					{
						miss = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (miss || near > far || near <= 0f || near > best)
					continue;
				found = true;
				best = near;
				hit = new RaycastHit { point = origin + d * near, distance = near, rigidbody = body, collider = box };
			}
			return found;
		}

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			// A body with wheels falls while none of them is on the ground, and stops falling while one is.
			Dictionary<Rigidbody, bool> grounded = new Dictionary<Rigidbody, bool>();
			foreach (WheelCollider w in Scene.Live<WheelCollider>())
			{
				Rigidbody b = w.Body();
				WheelHit hit;
				bool g;
				if (b != null)
					grounded[b] = (grounded.TryGetValue(b, out g) && g) || w.GetGroundHit(out hit);
			}
			foreach (Rigidbody b in Scene.Live<Rigidbody>())
			{
				bool g;
				if (grounded.TryGetValue(b, out g))
					b.velocity.y = g ? Math.Max(0f, b.velocity.y) : b.velocity.y - 9.81f * dt;
				b.velocity += b.force * (dt / b.mass);
				b.force = Vector3.zero;
				b.velocity *= Math.Max(0f, 1f - b.drag * dt);
				b.transform.position += b.velocity * dt;
			}
			Steer(dt);
			Contacts();
			foreach (WheelCollider w in Scene.Live<WheelCollider>())
			{
				Rigidbody b = w.Body();
				float speed = b == null ? 0f : Vector3.Dot(b.velocity, w.Turn() * Vector3.forward);
				w.rpm = w.radius > 0f ? speed / (2f * (float)Math.PI * w.radius) * 60f : 0f;
			}
		}

		// A body with grounded steered wheels (steerAngle not 0) yaws about its up by forward speed * tan(their
		// mean steer angle) / wheelbase over the step, the wheelbase being the gap along the body between its
		// steered and unsteered wheels; its velocity turns by the same angle. The turn's sideways acceleration
		// (speed * yaw rate) is bounded by the grip of its grounded wheels (sideways extremumValue * stiffness,
		// summed) over its mass.
		static void Steer(float dt)
		{
			Dictionary<Rigidbody, (float angle, float front, int steered, float rear, int unsteered, float grip)> sums = new Dictionary<Rigidbody, (float, float, int, float, int, float)>();
			foreach (WheelCollider w in Scene.Live<WheelCollider>())
			{
				Rigidbody b = w.Body();
				WheelHit hit;
				bool grounded = b != null && w.GetGroundHit(out hit);
				if (b == null || (w.steerAngle != 0f && !grounded))
					continue;
				(float angle, float front, int steered, float rear, int unsteered, float grip) s;
				sums.TryGetValue(b, out s);
				float along = Vector3.Dot(w.transform.position - b.transform.position, b.transform.forward);
				if (w.steerAngle != 0f)
					s = (s.angle + w.steerAngle, s.front + along, s.steered + 1, s.rear, s.unsteered, s.grip);
				else
					s = (s.angle, s.front, s.steered, s.rear + along, s.unsteered + 1, s.grip);
				if (grounded)
					s.grip += w.sidewaysFriction.extremumValue * w.sidewaysFriction.stiffness;
				sums[b] = s;
			}
			foreach (Rigidbody b in sums.Keys)
			{
				(float angle, float front, int steered, float rear, int unsteered, float grip) s = sums[b];
				if (s.steered == 0 || s.unsteered == 0)
					continue;
				float wheelbase = Math.Abs(s.front / s.steered - s.rear / s.unsteered);
				float speed = Vector3.Dot(b.velocity, b.transform.forward);
				float rate = speed * (float)Math.Tan(s.angle / s.steered * Mathf.Deg2Rad) / wheelbase;
				if (Math.Abs(speed * rate) > s.grip / b.mass)
					rate = Math.Sign(rate) * s.grip / b.mass / Math.Abs(speed);
				Quaternion turn = Quaternion.AngleAxis(rate * dt * Mathf.Rad2Deg, b.transform.up);
				b.transform.rotation = turn * b.transform.rotation;
				b.velocity = turn * b.velocity;
			}
		}

		// Overlaps of boxes of different rigidbody trees, one side with a Rigidbody. A pair whose
		// collider is gone (destroyed, inactive or disabled) is dropped without an exit message.
		static void Contacts()
		{
			List<BoxCollider> boxes = Scene.Live<BoxCollider>().FindAll(c => c.enabled);
			int n = boxes.Count;
			Rigidbody[] bodies = new Rigidbody[n];
			Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
			for (int i = 0; i < n; i++)
			{
				bodies[i] = boxes[i].Body();
				boxes[i].Box(out mins[i], out maxs[i]);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(new SamePair());
			List<(Collider, Collider, string)> events = new List<(Collider, Collider, string)>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					if (((object)bodies[i] == null && (object)bodies[j] == null) || object.ReferenceEquals(bodies[i], bodies[j]))
						continue;
					if (!Overlap(mins[i], maxs[i], mins[j], maxs[j]))
						continue;
					(Collider, Collider) key = (boxes[i], boxes[j]);
					now.Add(key);
					events.Add((boxes[i], boxes[j], touching.Contains(key) ? "Stay" : "Enter"));
				}
			foreach ((Collider, Collider) key in touching)
				if (!now.Contains(key) && boxes.Exists(c => object.ReferenceEquals(c, key.Item1)) && boxes.Exists(c => object.ReferenceEquals(c, key.Item2)))
					events.Add((key.Item1, key.Item2, "Exit"));
			touching = now;
			foreach ((Collider a, Collider b, string kind) in events)
			{
				bool trigger = a.isTrigger || b.isTrigger;
				string name = (trigger ? "OnTrigger" : "OnCollision") + kind;
				Rigidbody ra = a.Body(), rb = b.Body();
				Tell(a, ra, b, rb, name, trigger);
				Tell(b, rb, a, ra, name, trigger);
			}
		}

		// To the collider's object, and to its rigidbody's object when that is another one.
		static void Tell(Collider self, Rigidbody selfBody, Collider other, Rigidbody otherBody, string name, bool trigger)
		{
			object arg = other;
			if (!trigger)
			{
				Collision c = new Collision();
				c.rigidbody = otherBody;
				c.gameObject = otherBody != null ? otherBody.gameObject : other.gameObject;
				c.transform = c.gameObject.transform;
				c.relativeVelocity = (otherBody != null ? otherBody.velocity : Vector3.zero) - (selfBody != null ? selfBody.velocity : Vector3.zero);
				arg = c;
			}
			self.gameObject.SendMessage(name, arg);
			if (selfBody != null && !object.ReferenceEquals(selfBody.gameObject, self.gameObject))
				selfBody.gameObject.SendMessage(name, arg);
		}

		static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static float Axis(Vector3 v, int i)
		{
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}

		internal static Vector3 Abs(Vector3 v)
		{
			return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		}

		sealed class SamePair : IEqualityComparer<(Collider, Collider)>
		{
			public bool Equals((Collider, Collider) a, (Collider, Collider) b)
			{
				return object.ReferenceEquals(a.Item1, b.Item1) && object.ReferenceEquals(a.Item2, b.Item2);
			}

			public int GetHashCode((Collider, Collider) p)
			{
				return RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2);
			}
		}
	}
}
