// Stand-in for the Unity engine: physics. A ray hits the nearest enabled box collider of an active object (its center
// and size, placed by its transform's position, rotation and scale).
namespace UnityEngine
{
	public struct Ray
	{
		internal Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		internal Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		// The distance along the ray to where it enters the box (in the box's own space the ray's parameter stays the same).
		internal bool Hit(Ray ray, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
			float near = 0f, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f) { if (o[i] < min[i] || o[i] > max[i]) far = -1f; continue; }
				float a = (min[i] - o[i]) / d[i], b = (max[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(a, b));
				far = Mathf.Min(far, Mathf.Max(a, b));
			}
			distance = near;
			return near <= far;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
				if (box.enabled && box.Hit(ray, out float distance) && distance < nearest) { nearest = distance; hitInfo.collider = box; }
			return hitInfo.collider != null;
		}
	}
}
