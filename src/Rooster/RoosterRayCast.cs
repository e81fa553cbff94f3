using System;
using UnityEngine;

namespace Rooster {
	public enum RayDirection {
		Left,
		Right,
		Up,
		Down
	}

	/// <summary>
	/// Rays spread evenly along one face of a box, each cast outward from that face.
	/// </summary>
	public static class RoosterRayCast {
		public static void RayCastCollider(BoxCollider2D box, int index, int count, RayDirection direction, float distance, LayerMask mask, Color color, Action<Collider2D> callback, bool draw = false) {
			RayCastCollider(box, index, count, direction, distance, mask, 0, color, callback, draw);
		}

		/// <summary>
		/// Ray index of count, inset from the face's corners, calls back with the collider hit or null.
		/// </summary>
		public static void RayCastCollider(BoxCollider2D box, int index, int count, RayDirection direction, float distance, LayerMask mask, float inset, Color color, Action<Collider2D> callback, bool draw = false) {
			Bounds bounds = box.bounds;
			bool horizontal = direction == RayDirection.Left || direction == RayDirection.Right;
			// Along the face: y for side rays, x for up and down rays.
			int along = horizontal ? 1 : 0;
			float from = bounds.min[along] + inset, to = bounds.max[along] - inset;
			float step = count > 1 ? (to - from) * index / (count - 1) : (to - from) / 2;
			Vector3 origin = bounds.center;
			origin[along] = from + step;
			Vector2 ray = direction == RayDirection.Left ? Vector2.left : direction == RayDirection.Right ? Vector2.right : direction == RayDirection.Up ? Vector2.up : Vector2.down;
			origin[1 - along] = ray.x + ray.y > 0 ? bounds.max[1 - along] : bounds.min[1 - along];
			callback(Physics2D.Raycast(origin, ray, distance, mask).collider);
		}
	}
}
