// Stand-in for UnityEngine's colliders and Physics (the engine is not rebuilt): colliders hold their shape; there is no
// physics scene, so raycasts hit nothing.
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
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			return false;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => new RaycastHit[0];
	}
}
