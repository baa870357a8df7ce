// Stand-in for the Unity engine: box colliders, rigidbodies without gravity or bounce, rays and
// overlap tests, written from what the game's scripts call. Host.cs runs the physics step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A box: its object's world position and scale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 Center { get { return transform.position; } }

		internal Vector3 Half
		{
			get
			{
				Vector3 s = transform.LossyScale;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			}
		}

		internal bool Overlaps(Collider o)
		{
			Vector3 d = Center - o.Center, h = Half, g = o.Half;
			return Math.Abs(d.x) < h.x + g.x && Math.Abs(d.y) < h.y + g.y && Math.Abs(d.z) < h.z + g.z;
		}
	}

	/// <summary>Mass 1. Forces act over one fixed step; drag slows it and the step moves it.</summary>
	public class Rigidbody : Component
	{
		public float drag;
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Host.FixedStep;
		}

		/// <summary>Pushes away from the point, falling off with distance to nothing at the radius; the
		/// upwards modifier moves the point down to lift what it pushes.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0)
		{
			Vector3 p = transform.position;
			float distance = (p - explosionPosition).magnitude;
			if (distance > explosionRadius) return;
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			AddForce((p - from).normalized * (explosionForce * (1 - distance / explosionRadius)));
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int bits)
		{
			return new LayerMask { value = bits };
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public class Collision
	{
		public Collider collider;

		internal Collision(Collider other)
		{
			collider = other;
		}
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders(int layerMask)
		{
			foreach (GameObject g in Host.objects.ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					Collider col = c as Collider;
					if (col != null && col.enabled && (layerMask & (1 << g.layer)) != 0) yield return col;
				}
			}
		}

		/// <summary>The nearest enabled collider on a layer inside the mask that the ray meets within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders(layerMask))
			{
				float near = 0, far = float.MaxValue;
				Vector3 lo = c.Center - c.Half, hi = c.Center + c.Half;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f)
					{
						miss = o[i] < a[i] || o[i] > b[i];
						continue;
					}
					float t1 = (a[i] - o[i]) / d[i], t2 = (b[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && near <= maxDistance && near < best)
				{
					best = near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>The enabled colliders, on a layer inside the mask, that lie within the radius.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders(layerMask))
			{
				Vector3 lo = c.Center - c.Half, hi = c.Center + c.Half;
				Vector3 near = new Vector3(Mathf.Clamp(position.x, lo.x, hi.x), Mathf.Clamp(position.y, lo.y, hi.y), Mathf.Clamp(position.z, lo.z, hi.z));
				if ((near - position).magnitude <= radius) found.Add(c);
			}
			return found.ToArray();
		}
	}
}
