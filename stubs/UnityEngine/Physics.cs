// Stand-in for the Unity engine, written from the scripts' calls: no physics engine, but sphere colliders, rays, contacts,
// bodies that move by their velocity, a character on the ground plane y = 0 and agents that walk in straight lines.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Behaviour {

		/// <summary>
		/// Every collider is a sphere of this radius around the object's position, unlike Unity,
		/// where Collider is an abstract base for shaped colliders.
		/// </summary>
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class CharacterController : Collider {

		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion) {
			Vector3 next = transform.position + motion;
			isGrounded = next.y <= radius;
			if (isGrounded)
				next.y = radius;
			transform.position = next;
		}
	}

	public class Rigidbody : Component {

		public float mass = 1;
		public Vector3 velocity;
		public bool isKinematic;

		public void AddForce (Vector3 force) {
			velocity = velocity + force / mass * Time.deltaTime;
		}

		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude <= explosionRadius)
				AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius));
		}
	}

	public class Collision {

		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit {

		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct LayerMask {

		public int value;

		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public class NavMeshAgent : Behaviour {

		public float speed = 3.5f;
		Vector3 target;
		bool hasDestination, stopped;

		public Vector3 destination {
			get { return hasDestination ? target : transform.position; }
			set { target = value; hasDestination = true; }
		}

		public void Stop () {
			stopped = true;
		}

		/// <summary>
		/// The agent moves at full speed at once and never turns its transform, unlike Unity's
		/// agent, which accelerates and turns.
		/// </summary>
		internal void Walk () {
			if (enabled && hasDestination && !stopped)
				transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}

	public static class Physics {

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			return SphereCast(origin, 0, direction, out hitInfo, maxDistance, layerMask);
		}

		// The nearest collider on the layers of the mask that the swept sphere meets; colliders that hold the start are skipped.
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 ray = direction.normalized;
			foreach (Collider collider in Colliders()) {
				float reach = collider.radius + radius;
				Vector3 toCentre = collider.transform.position - origin;
				float along = Vector3.Dot(toCentre, ray);
				float missBy = Vector3.Dot(toCentre, toCentre) - along * along;
				if ((layerMask & (1 << collider.gameObject.layer)) == 0 || toCentre.magnitude <= reach || along <= 0 || missBy > reach * reach)
					continue;
				float distance = along - (float)System.Math.Sqrt(reach * reach - missBy);
				if (distance > maxDistance || (hitInfo.collider != null && distance >= hitInfo.distance))
					continue;
				hitInfo.normal = (origin + ray * distance - collider.transform.position).normalized;
				hitInfo.point = collider.transform.position + hitInfo.normal * collider.radius;
				hitInfo.distance = distance;
				hitInfo.collider = collider;
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Colliders().Where(collider => Vector3.Distance(collider.transform.position, position) <= collider.radius + radius).ToArray();
		}

		static List<Collider> Colliders () {
			return Engine.Live<Collider>().FindAll(collider => collider.enabled);
		}

		// Moves bodies and agents, then tells both objects of each pair of colliders that begin to touch, or of a trigger pair that parts.
		internal static void Simulate () {
			// No gravity is applied and nothing stops a body at a collider, unlike Unity's
			// physics.
			foreach (Rigidbody body in Engine.Live<Rigidbody>())
				if (!body.isKinematic)
					body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			foreach (NavMeshAgent agent in Engine.Live<NavMeshAgent>())
				agent.Walk();
			List<Collider> colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Any two touching colliders report here, unlike Unity, which needs a
					// Rigidbody on at least one of them.
					if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger) {
						a.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
					else {
						a.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
						b.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
					}
				}
			foreach (var (a, b) in touching)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && !a.destroyed && !b.destroyed) {
					a.SendMessage("OnTriggerExit", b, SendMessageOptions.DontRequireReceiver);
					b.SendMessage("OnTriggerExit", a, SendMessageOptions.DontRequireReceiver);
				}
			touching = now;
		}
	}
}
