/*
 * Reuses pooled objects. Spawn takes the first free object of a pool, or else instantiates the
 * Resources prefab of that name and records its pool. Despawn deactivates an object and puts it
 * back on its pool's free list, either at once or after a delay through Run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Rooster {
	/// <summary>
	/// Pools named after their prefab in Resources: a despawned object is reused before a new copy is
	/// made.
	/// </summary>
	public static class PoolUtils {
		static readonly Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();
		static readonly Dictionary<Transform, string> pools = new Dictionary<Transform, string>();

		public static T Spawn<T>(string pool, Vector3 position, Quaternion rotation) where T : Component {
			List<Transform> free = Free(pool);
			// Objects destroyed with their scene are dropped.
			free.RemoveAll(item => item == null);
			Transform spawned;
			if (free.Count > 0) {
				spawned = free[0];
				free.RemoveAt(0);
			}
			else {
				spawned = Object.Instantiate(Resources.Load<GameObject>(pool)).transform;
				// Only copies made here are recorded, so despawning any other object just
				// deactivates it.
				pools[spawned] = pool;
			}
			spawned.position = position;
			spawned.gameObject.SetActive(true);
			return spawned.GetComponent<T>();
		}

		public static void Despawn(Transform item) {
			if (item == null) return;
			item.gameObject.SetActive(false);
			// The Contains check keeps an object that is despawned twice from being handed out
			// twice.
			if (pools.TryGetValue(item, out string pool) && !Free(pool).Contains(item)) Free(pool).Add(item);
		}

		public static void Despawn(Transform item, float delay) {
			Run.After(delay, delegate() {
				Despawn(item);
			});
		}

		static List<Transform> Free(string pool) {
			if (!despawned.ContainsKey(pool)) despawned[pool] = new List<Transform>();
			return despawned[pool];
		}
	}
}
