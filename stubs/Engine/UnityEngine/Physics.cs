// Stand-in for UnityEngine's colliders and Physics (the engine is not rebuilt): colliders hold their shape; a raycast hits the
// nearest enabled collider of the live objects on the mask's layers, tested against the collider's bounds; RaycastAll hits nothing.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
		public override Bounds bounds => new Bounds(transform.position + transform.rotation * center, size);
	}

	public class CapsuleCollider : Collider
	{
		public float height { get; set; } = 2f;
		public float radius { get; set; } = 0.5f;
		public Vector3 center { get; set; }
		// The capsule's enclosing box, upright.
		public override Bounds bounds => new Bounds(transform.position + center, new Vector3(radius * 2f, height, radius * 2f));
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			float nearest = maxDistance;
			bool hit = false;
			foreach (GameObject go in Engine.LiveObjects())
			{
				if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy)
					continue;
				foreach (Collider collider in go.GetComponents<Collider>())
				{
					if (collider.enabled && _Enter(ray, collider.bounds, out float enter) && enter <= nearest)
					{
						nearest = enter;
						hitInfo = new RaycastHit { point = ray.GetPoint(enter), transform = go.transform };
						hit = true;
					}
				}
			}
			return hit;
		}

		// The distance at which the ray enters the box (slab test); false if it misses it or starts inside.
		static bool _Enter(Ray ray, Bounds b, out float enter)
		{
			float near = 0f, far = float.PositiveInfinity;
			enter = 0f;
			float[] os = { ray.origin.x, ray.origin.y, ray.origin.z }, ds = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] mins = { b.min.x, b.min.y, b.min.z }, maxs = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				float o = os[i], d = ds[i], min = mins[i], max = maxs[i];
				if (Math.Abs(d) < 1e-6f)
				{
					if (o < min || o > max)
						return false;
					continue;
				}
				float t1 = (min - o) / d, t2 = (max - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			enter = near;
			return near > 0f && near <= far;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => new RaycastHit[0];
	}
}
