// Stand-in for the Unity engine's 2D physics (UnityEngine): box colliders, rigid bodies that only keep
// their state, contacts that the host delivers, and ray and circle queries over the colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public abstract class Collider2D : Behaviour {
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		public override Bounds bounds {
			get { return new Bounds(transform.position + (Vector3)offset, size); }
		}
	}

	// Velocity, forces and torque are kept; nothing integrates them.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public bool freezeRotation;
		internal Vector2 force;
		internal float torque;

		public void AddRelativeForce(Vector2 relativeForce) {
			force += relativeForce;
		}

		public void AddTorque(float amount) {
			torque += amount;
		}
	}

	public class Collision2D {
		public Collision2D(Collider2D collider) {
			this.collider = collider;
		}

		public Collider2D collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		// The nearest collider in the mask along the ray; one that holds the origin is not hit.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = distance;
			foreach (Collider2D collider in Colliders(layerMask)) {
				Bounds box = collider.bounds;
				if (box.Contains(origin)) continue;
				float enter = 0, exit = float.MaxValue;
				for (int axis = 0; axis < 2; axis++) {
					float start = ((Vector3)origin)[axis], step = ((Vector3)direction)[axis];
					if (step == 0) {
						if (start < box.min[axis] || start > box.max[axis]) exit = -1;
						continue;
					}
					float a = (box.min[axis] - start) / step, b = (box.max[axis] - start) / step;
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter <= exit && enter <= nearest) {
					nearest = enter;
					hit.collider = collider;
				}
			}
			return hit;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			foreach (Collider2D collider in Colliders(layerMask)) {
				Bounds box = collider.bounds;
				float dx = Math.Max(Math.Max(box.min.x - point.x, 0), point.x - box.max.x);
				float dy = Math.Max(Math.Max(box.min.y - point.y, 0), point.y - box.max.y);
				if (dx * dx + dy * dy <= radius * radius) return collider;
			}
			return null;
		}

		static IEnumerable<Collider2D> Colliders(int layerMask) {
			foreach (GameObject go in EngineHost.Live()) {
				Collider2D collider = go.GetComponent<Collider2D>();
				if (collider != null && collider.enabled && (layerMask & (1 << go.layer)) != 0) yield return collider;
			}
		}
	}
}
