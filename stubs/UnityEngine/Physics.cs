// Stand-in for Unity's physics: no solver. Rigidbodies keep velocity and forces and move in the fixed
// step; contacts and raycast hits are delivered by the host (Physics.Touch, Physics.SetRaycastHit).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		/// <summary>
		/// Nothing in this stub reads useGravity, so bodies never fall, unlike Unity, which applies
		/// gravity to such bodies each physics step.
		/// </summary>
		public bool useGravity = true;
		public float mass = 1f;
		public float drag;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		/// <summary>
		/// These set the transform at once, while Unity applies MovePosition and MoveRotation
		/// during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				// Velocity changes at the moment of the call here, while Unity gathers forces and
				// applies them in the next physics step.
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }

		internal override void EngineFixedUpdate()
		{
			if (isKinematic) return;
			ConstantForce cf = GetComponent<ConstantForce>();
			if (cf != null && cf.enabled) { AddForce(cf.force); AddRelativeForce(cf.relativeForce); }
			WheelCollider[] wheels = GetComponentsInChildren<WheelCollider>();
			if (wheels.Length > 0) Drive(wheels);
			velocity *= Mathf.Clamp01(1f - drag * Time.fixedDeltaTime);
			Vector3 step = velocity * Time.fixedDeltaTime;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) step.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) step.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) step.z = 0f;
			transform.position += step;
			// Any rotation freeze bit stops all rotation here, while Unity freezes each axis
			// separately.
			if ((constraints & RigidbodyConstraints.FreezeRotation) == 0 && angularVelocity.sqrMagnitude > 0f)
				transform.rotation = Quaternion.Euler(angularVelocity * (Time.fixedDeltaTime * Mathf.Rad2Deg)) * transform.rotation;
		}

		// A small wheel rule, no tyre model: motor torque drives along the body's forward, brake torque
		// slows it to a stop, the steered wheels turn it as a bicycle of the wheels' length would; the
		// wheels do not slide sideways.
		void Drive(WheelCollider[] wheels)
		{
			float speed = Vector3.Dot(velocity, transform.forward), push = 0f, brake = 0f, steer = 0f;
			float front = float.MinValue, rear = float.MaxValue, dt = Time.fixedDeltaTime;
			int steered = 0;
			foreach (WheelCollider w in wheels)
			{
				push += w.motorTorque / w.radius;
				brake += w.brakeTorque / w.radius;
				if (w.steerAngle != 0f) { steer += w.steerAngle; steered++; }
				front = Math.Max(front, w.transform.localPosition.z);
				rear = Math.Min(rear, w.transform.localPosition.z);
			}
			speed += push / mass * dt;
			float slow = brake / mass * dt;
			speed = Math.Abs(speed) <= slow ? 0f : speed - Mathf.Sign(speed) * slow;
			if (steered > 0 && front > rear)
				transform.Rotate(0f, speed * dt / (front - rear) * (float)Math.Tan(steer / steered * Mathf.Deg2Rad) * Mathf.Rad2Deg, 0f);
			velocity = transform.forward * speed + Vector3.up * velocity.y;
		}
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
		public Vector3 relativeForce;
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}
	public class BoxCollider : Collider { public Vector3 center; public Vector3 size = Vector3.one; }
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
	public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f; public float height = 2f; }
	public class MeshCollider : Collider { }

	public class CharacterController : Collider
	{
		public Vector3 center;
		/// <summary>
		/// Moves by the full motion with no collision and returns nothing, unlike Unity, whose Move
		/// stops at colliders and returns collision flags.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius = 0.5f;
		/// <summary>
		/// Derived from the body's speed, not from the wheel's own spin as in Unity: 10 m/s at
		/// radius 0.5 gives 10 / 3.14159 * 60, about 191.
		/// </summary>
		public float rpm { get { Rigidbody body = attachedRigidbody; return body == null ? 0f : body.velocity.magnitude / (2f * Mathf.PI * radius) * 60f; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class ControllerColliderHit
	{
		public CharacterController controller;
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public Vector3 moveDirection;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		static RaycastHit? nextHit;
		static HashSet<string> ignoredLayers = new HashSet<string>();
		static List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();
		static List<KeyValuePair<Collider, Collider>> triggerContacts = new List<KeyValuePair<Collider, Collider>>();

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			// The ray and distance are ignored, and the hit set by SetRaycastHit comes back
			// whatever the ray, with distance zero, unlike Unity, which casts against the scene.
			hit = nextHit ?? default(RaycastHit);
			return nextHit.HasValue && hit.collider;
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c.enabled && Vector3.Distance(c.transform.position, position) <= radius) found.Add(c);
			return found.ToArray();
		}
		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			ignored.RemoveAll(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
			if (ignore) ignored.Add(new KeyValuePair<Collider, Collider>(a, b));
		}
		public static void IgnoreLayerCollision(int layer1, int layer2) { ignoredLayers.Add(Math.Min(layer1, layer2) + "/" + Math.Max(layer1, layer2)); }
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignoredLayers.Contains(Math.Min(layer1, layer2) + "/" + Math.Max(layer1, layer2)); }

		// Host side.
		/// <summary>The hit that the next raycasts report (null: they miss).</summary>
		public static void SetRaycastHit(Collider collider, Vector3 point) { nextHit = collider == null ? (RaycastHit?)null : new RaycastHit { collider = collider, point = point, normal = Vector3.up }; }

		/// <summary>Two objects start touching: OnTriggerEnter when either collider is a trigger, else
		/// OnCollisionEnter (and OnControllerColliderHit for a character controller), to both sides.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null || !ca.enabled || !cb.enabled || IsIgnored(ca, cb)) return;
			if (ca.isTrigger || cb.isTrigger)
			{
				triggerContacts.Add(new KeyValuePair<Collider, Collider>(ca, cb));
				Trigger(ca, "OnTriggerEnter", cb);
				Trigger(cb, "OnTriggerEnter", ca);
				return;
			}
			Vector3 point = (a.transform.position + b.transform.position) * 0.5f;
			Vector3 relative = Velocity(a) - Velocity(b);
			a.Deliver("OnCollisionEnter", new Collision { collider = cb, relativeVelocity = relative, contacts = new[] { new ContactPoint { point = point, normal = (a.transform.position - b.transform.position).normalized, thisCollider = ca, otherCollider = cb } } });
			b.Deliver("OnCollisionEnter", new Collision { collider = ca, relativeVelocity = -relative, contacts = new[] { new ContactPoint { point = point, normal = (b.transform.position - a.transform.position).normalized, thisCollider = cb, otherCollider = ca } } });
			if (ca is CharacterController cc) a.Deliver("OnControllerColliderHit", new ControllerColliderHit { controller = cc, collider = cb, point = point });
		}

		/// <summary>Two objects stop touching: OnTriggerExit or OnCollisionExit to both sides.</summary>
		public static void Separate(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null) return;
			if (triggerContacts.RemoveAll(p => (p.Key == ca && p.Value == cb) || (p.Key == cb && p.Value == ca)) > 0)
			{
				Trigger(ca, "OnTriggerExit", cb);
				Trigger(cb, "OnTriggerExit", ca);
				return;
			}
			a.Deliver("OnCollisionExit", new Collision { collider = cb });
			b.Deliver("OnCollisionExit", new Collision { collider = ca });
		}

		internal static void DeliverContacts()
		{
			triggerContacts.RemoveAll(p => !p.Key || !p.Value);
			foreach (KeyValuePair<Collider, Collider> p in triggerContacts.ToArray())
			{
				if (!p.Key.gameObject.activeInHierarchy || !p.Value.gameObject.activeInHierarchy) continue;
				Trigger(p.Key, "OnTriggerStay", p.Value);
				Trigger(p.Value, "OnTriggerStay", p.Key);
			}
		}

		// A trigger message goes to the collider's object and, when the collider is a child's without a
		// body of its own, to the object of the body it belongs to.
		static void Trigger(Collider own, string message, Collider other)
		{
			own.gameObject.Deliver(message, other);
			Rigidbody body = own.attachedRigidbody;
			if (body != null && body.gameObject != own.gameObject) body.gameObject.Deliver(message, other);
		}

		static bool IsIgnored(Collider a, Collider b)
		{
			return GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) || ignored.Exists(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
		}
		static Vector3 Velocity(GameObject go) { Rigidbody r = go.GetComponent<Rigidbody>(); return r == null ? Vector3.zero : r.velocity; }
		internal static void Reset() { nextHit = null; ignoredLayers.Clear(); ignored.Clear(); triggerContacts.Clear(); }
	}
}
