// Stand-in for the Unity engine's physics, plainly: every collider is a sphere of its radius at its
// transform, triggers fire on overlap, rigidbodies move by their velocity each fixed step.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	[System.Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112, FreezeAll = 126 }

	public class PhysicMaterial : Object { public float dynamicFriction = 0.6f; }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
		public PhysicMaterial material = new PhysicMaterial();
	}
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f, drag;
		public bool isKinematic;
		/// <summary>
		/// Step never reads constraints, so frozen axes still move, unlike Unity.
		/// </summary>
		public RigidbodyConstraints constraints;
		public Vector3 angularVelocity;
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += mode == ForceMode.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
		public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime / mass; }
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class LayerMask
	{
		public static readonly string[] Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Floor", "Shootable" };
		public static int NameToLayer(string name) { return System.Array.IndexOf(Layers, name); }
		public static int GetMask(params string[] names) { return names.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (m, i) => m | 1 << i); }
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); }

		static IEnumerable<Collider> Live(IEnumerable<GameObject> objects)
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);
		}

		internal static void Step(List<GameObject> objects)
		{
			// Only velocity moves a body here; no gravity or drag is applied, unlike Unity, which
			// applies both to a non-kinematic body by default.
			foreach (GameObject g in objects)
				foreach (Rigidbody rb in g.GetComponents<Rigidbody>())
					if (!rb.isKinematic && rb.velocity != Vector3.zero) g.transform.position += rb.velocity * Time.fixedDeltaTime;
			List<Collider> live = Live(objects).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					// A trigger pair fires here without either side needing a Rigidbody, which
					// Unity requires. Non-trigger pairs never get collision messages.
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius) now.Add((a, b));
				}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Notify("OnTriggerEnter", pair);
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Notify("OnTriggerExit", pair);
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Notify(string message, (Collider a, Collider b) pair)
		{
			if (!pair.a.destroyed && !pair.b.destroyed) Engine.Send(pair.a.gameObject, message, new object[] { pair.b }, true);
			if (!pair.a.destroyed && !pair.b.destroyed) Engine.Send(pair.b.gameObject, message, new object[] { pair.a }, true);
		}

		/// The nearest collider on the mask's layers that the ray meets within range.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Live(Engine.AllObjects()))
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 toCenter = c.transform.position - ray.origin;
				float along = Vector3.Dot(toCenter, ray.direction);
				float miss2 = toCenter.magnitude * toCenter.magnitude - along * along;
				if (miss2 > c.radius * c.radius) continue;
				float t = along - (float)System.Math.Sqrt(c.radius * c.radius - miss2);
				// A ray starting inside a collider hits it at distance 0 here, whereas Unity does
				// not detect that collider.
				if (t < 0) t = 0;
				if (along < 0 && toCenter.magnitude > c.radius) continue;
				if (t <= maxDistance && t < hit.distance) hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hit.collider != null;
		}
	}
}

namespace UnityEngine.AI
{
	/// Moves its object straight toward the destination at its speed, frame by frame.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool hasPath;
		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		internal void Move(float dt)
		{
			if (!hasPath) return;
			Vector3 p = transform.position;
			if (p == destination) { hasPath = false; return; }
			Vector3 dir = destination - p;
			dir.y = 0;
			if (dir != Vector3.zero) transform.rotation = Quaternion.LookRotation(dir);
			// Moves in a straight line with no navmesh, acceleration or turning rate, unlike
			// Unity's agent.
			transform.position = Vector3.MoveTowards(p, destination, speed * dt);
		}
	}
}
