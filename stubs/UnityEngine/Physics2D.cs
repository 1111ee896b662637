// Stand-in for the Unity engine (not the engine): plain 2D physics, with every collider a box in
// its object's own space; the frame loop sends the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Component {
		public Vector2 offset, size = new Vector2(1, 1);
		public bool isTrigger;
		internal Bounds bounds => new Bounds(transform, offset.x - size.x / 2, offset.y - size.y / 2, offset.x + size.x / 2, offset.y + size.y / 2);
		internal bool overlaps(Collider2D other) {
			Bounds a = bounds, b = other.bounds;
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}
	}

	public class Collision2D {
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		internal Collision2D(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit2D {
		public Transform transform { get; internal set; }
		public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
	}

	public static class Physics2D {
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => RaycastAll(origin, direction).FirstOrDefault();
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) {
			var hits = new List<(float distance, RaycastHit2D hit)>();
			foreach (Collider2D c in Engine.All<Collider2D>()) {
				Bounds b = c.bounds;
				float near = 0, far = float.MaxValue;
				if (slab(origin.x, direction.x, b.min.x, b.max.x, ref near, ref far) && slab(origin.y, direction.y, b.min.y, b.max.y, ref near, ref far))
					hits.Add((near, new RaycastHit2D { transform = c.transform }));
			}
			return hits.OrderBy(h => h.distance).Select(h => h.hit).ToArray();
		}
		// Narrows the ray's span near..far to the part between lo and hi on one axis.
		static bool slab(float origin, float direction, float lo, float hi, ref float near, ref float far) {
			if (direction == 0) return lo <= origin && origin <= hi;
			float t1 = (lo - origin) / direction, t2 = (hi - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
