// Stand-in for the Unity engine: a collider is a box standing in for its mesh, and rays are cast against the boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public class Collider : Component
	{
		public Bounds bounds;
	}

	public class MeshCollider : Collider
	{
	}

	public static class Physics
	{
		/// <summary>
		/// One hit for each collider of an active object whose box the ray enters, at the entry point.
		/// A ray that starts inside a box doesn't hit it.
		/// </summary>
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			var hits = new List<RaycastHit>();
			foreach(var g in GameObject.all)
			{
				Collider c = g.GetComponent<Collider>();
				if(c == null || !g.activeInHierarchy)
					continue;
				float enter = 0, exit = float.PositiveInfinity;
				for(int i = 0; i < 3; i++)
				{
					float min = c.bounds.center[i] - c.bounds.size[i] / 2, max = min + c.bounds.size[i];
					float o = ray.origin[i], d = ray.direction[i];
					if(d == 0)
					{
						if(o < min || o > max)
							exit = -1;
						continue;
					}
					float t1 = (min - o) / d, t2 = (max - o) / d;
					enter = Mathf.Max(enter, System.MathF.Min(t1, t2));
					exit = System.MathF.Min(exit, Mathf.Max(t1, t2));
				}
				if(enter > 0 && enter <= exit)
					hits.Add(new RaycastHit { collider = c, distance = enter, point = ray.origin + enter * ray.direction });
			}
			return hits.ToArray();
		}
	}
}
