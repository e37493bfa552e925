// Stand-in for the Unity engine's physics: every collider is a sphere around its object, and there is
// no ground, so a character keeps its height.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum QueryTriggerInteraction { Collide }

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction * (1f / direction.magnitude);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class Collider : Component
	{
		public float radius = 0.5f;

		internal static IEnumerable<Collider> Live(int layerMask)
		{
			return Engine.active.Where(o => (layerMask & 1 << o.layer) != 0).SelectMany(o => o.GetComponents<Collider>());
		}
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Moves at speed units a second along the ground; the height part of speed is left out.
		/// </summary>
		public void SimpleMove(Vector3 speed)
		{
			speed.y = 0f;
			transform.position = transform.position + speed * Time.deltaTime;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest collider that the ray enters within maxDistance. A collider that holds the
		/// ray's origin is not entered.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (Collider c in Collider.Live(layerMask))
			{
				Vector3 toCentre = c.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float inside = c.radius * c.radius - (Vector3.Dot(toCentre, toCentre) - along * along);
				float entry = along - MathF.Sqrt(inside);
				if (inside >= 0f && entry >= 0f && entry <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * entry, distance = entry };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Collider.Live(layerMask).Where(c => Vector3.Distance(c.transform.position, position) <= c.radius + radius).ToArray();
		}
	}
}
