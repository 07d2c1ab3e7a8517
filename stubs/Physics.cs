// Stand-in for Unity's physics (UnityEngine): colliders, rays, planes, raycasts and the trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;

		internal Vector3 worldCenter { get { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center); } }

		// Half extents of the world box (a sphere's box is its bounds).
		internal abstract Vector3 halfExtents { get; }

		// Distance along the ray to this collider, or -1 when the ray misses it.
		internal abstract float Hit(Ray ray);

		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 halfExtents { get { return Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f; } }

		// The box turns with its object: the ray is taken into the box's own axes.
		internal override float Hit(Ray ray)
		{
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 o = inverse * (ray.origin - worldCenter);
			Vector3 d = inverse * ray.direction;
			Vector3 h = halfExtents;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-7f)
				{
					if (Math.Abs(os[i]) > hs[i]) return -1f;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0f) return -1f;
			// An origin inside the box is a hit at distance 0; Unity's raycasts don't detect
			// colliders they start inside.
			return Math.Max(near, 0f);
		}
	}

	// A box in the stand-in.
	public class MeshCollider : BoxCollider { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float worldRadius { get { Vector3 s = Abs(transform.lossyScale); return radius * Math.Max(s.x, Math.Max(s.y, s.z)); } }
		internal override Vector3 halfExtents { get { float r = worldRadius; return new Vector3(r, r, r); } }

		internal override float Hit(Ray ray)
		{
			Vector3 toCenter = worldCenter - ray.origin;
			float along = Vector3.Dot(toCenter, ray.direction);
			float missSquared = Vector3.Dot(toCenter, toCenter) - along * along;
			float r = worldRadius;
			if (missSquared > r * r) return -1f;
			float t = along - (float)Math.Sqrt(r * r - missSquared);
			// From inside the sphere this gives the exit point, a hit Unity would not report.
			if (t < 0f) t = along + (float)Math.Sqrt(r * r - missSquared);
			return t < 0f ? -1f : t;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct Plane
	{
		Vector3 normal;
		float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

		public bool Raycast(Ray ray, out float enter)
		{
			float along = Vector3.Dot(ray.direction, normal);
			enter = 0f;
			if (Math.Abs(along) < 1e-7f) return false;
			enter = -(Vector3.Dot(ray.origin, normal) + distance) / along;
			return enter > 0f;
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> EnabledColliders()
		{
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
		}

		// The nearest enabled collider on a layer of layerMask that the ray hits within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (Collider c in EnabledColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = c.Hit(ray);
				if (t >= 0f && t <= maxDistance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is SphereCollider sa && b is SphereCollider sb)
			{
				float r = sa.worldRadius + sb.worldRadius;
				return Vector3.Distance(sa.worldCenter, sb.worldCenter) < r;
			}
			if (b is SphereCollider) { Collider t = a; a = b; b = t; }
			Vector3 bc = b.worldCenter, bh = b.halfExtents;
			if (a is SphereCollider sphere)
			{
				Vector3 c = sphere.worldCenter;
				Vector3 nearest = new Vector3(Mathf.Clamp(c.x, bc.x - bh.x, bc.x + bh.x), Mathf.Clamp(c.y, bc.y - bh.y, bc.y + bh.y), Mathf.Clamp(c.z, bc.z - bh.z, bc.z + bh.z));
				return Vector3.Distance(nearest, c) < sphere.worldRadius;
			}
			Vector3 ac = a.worldCenter, ah = a.halfExtents;
			// Boxes are compared along the world axes, ignoring rotation; Unity tests the turned
			// boxes.
			return Math.Abs(ac.x - bc.x) < ah.x + bh.x && Math.Abs(ac.y - bc.y) < ah.y + bh.y && Math.Abs(ac.z - bc.z) < ah.z + bh.z;
		}

		// Each fixed step: OnTriggerEnter on the first step of an overlap, OnTriggerStay on every step, to both objects.
		internal static void SendTriggers()
		{
			// Any two enabled colliders on different objects count, with no trigger flag or
			// Rigidbody needed as Unity requires, and OnTriggerExit is never sent.
			List<Collider> colliders = EnabledColliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						EngineLoop.SendAll(a.gameObject, "OnTriggerEnter", b);
						EngineLoop.SendAll(b.gameObject, "OnTriggerEnter", a);
					}
					EngineLoop.SendAll(a.gameObject, "OnTriggerStay", b);
					EngineLoop.SendAll(b.gameObject, "OnTriggerStay", a);
				}
			}
			touching = now;
		}

		internal static void Reset() { touching.Clear(); }
	}
}
