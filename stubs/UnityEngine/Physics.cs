// Stand-in for the Unity engine (UnityEngine): colliders, rigidbodies, raycasts and particle emitters.
// No collisions are solved: the host delivers OnTriggerEnter / OnCollisionEnter as messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual bool Contains(Vector3 p) { return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override bool Contains(Vector3 p)
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			return Mathf.Abs(p.x - c.x) <= Mathf.Abs(s.x) && Mathf.Abs(p.y - c.y) <= Mathf.Abs(s.y) && Mathf.Abs(p.z - c.z) <= Mathf.Abs(s.z);
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Collision(Collider collider) { this.collider = collider; }
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;

		/// <summary>
		/// Velocity changes at once, scaled by Time.deltaTime, whereas Unity applies the force
		/// during the next physics step; a kinematic body is not exempt here, though Unity ignores
		/// forces on one.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			float dt = Time.deltaTime;
			if (mode == ForceMode.Force) velocity += force / mass * dt;
			else if (mode == ForceMode.Acceleration) velocity += force * dt;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}

		internal void Simulate(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// No collisions are solved here, so there is nothing to keep apart.
		public static void IgnoreCollision(Collider a, Collider b) { }

		// Marches along the ray against the enabled box colliders of active objects.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			const float step = 0.02f;
			var boxes = new List<BoxCollider>();
			foreach (GameObject go in Engine.AllObjects())
				if (go.activeInHierarchy)
					foreach (BoxCollider b in go.GetComponents<BoxCollider>()) if (b.enabled) boxes.Add(b);
			// An infinite distance is cut at 10000 units and hits are only as exact as the 0.02
			// step; a box around the origin is hit at distance 0, which Unity never reports.
			for (float t = 0; t <= distance && t < 10000f; t += step)
			{
				Vector3 p = origin + d * t;
				foreach (BoxCollider b in boxes)
					if (b.Contains(p)) { hit.point = p; hit.distance = t; hit.collider = b; return true; }
			}
			return false;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity); }

		internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); }
	}

	/// <summary>The legacy particle system: emission values are kept, nothing is drawn.</summary>
	public class ParticleEmitter : Component
	{
		public float minEmission = 50f;
		public float maxEmission = 50f;
	}
}
