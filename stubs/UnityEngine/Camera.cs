// Stand-in for the Unity engine's Camera and Physics: the real projection maths between world,
// viewport and screen (Screen.width x Screen.height), and ray casts against box colliders. No
// rendering.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		public float depth;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.sceneObjects)
				{
					if (!go.activeInHierarchy || go.tag != "MainCamera") continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Read-only here; Unity's aspect can also be assigned.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		private float HalfHeightAt(float depthAlongView)
		{
			return orthographic ? orthographicSize : depthAlongView * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		/// <summary>x, y in 0..1 across the view; z the distance along the view direction.</summary>
		public Vector3 WorldToViewportPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float halfH = HalfHeightAt(local.z);
			float halfW = halfH * aspect;
			return new Vector3(0.5f + local.x / (2 * halfW), 0.5f + local.y / (2 * halfH), local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 viewport)
		{
			float halfH = HalfHeightAt(viewport.z);
			float halfW = halfH * aspect;
			Vector3 local = new Vector3((viewport.x - 0.5f) * 2 * halfW, (viewport.y - 0.5f) * 2 * halfH, viewport.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 v = WorldToViewportPoint(world);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			return ViewportToWorldPoint(new Vector3(screen.x / Screen.width, screen.y / Screen.height, screen.z));
		}
		public Ray ScreenPointToRay(Vector3 screen)
		{
			if (orthographic)
				return new Ray(ScreenToWorldPoint(new Vector3(screen.x, screen.y, nearClipPlane)), transform.forward);
			// Perspective rays start at the camera position here; Unity starts them on the near
			// clip plane.
			Vector3 far = ScreenToWorldPoint(new Vector3(screen.x, screen.y, 1));
			return new Ray(transform.position, far - transform.position);
		}
	}

	public partial class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>An axis-aligned box around the object's position, scaled by its lossy scale.</summary>
	public partial class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box stays axis-aligned in world space and ignores rotation, unlike Unity's
		/// BoxCollider. A ray whose origin is inside the box hits at distance 0 here, where Unity
		/// misses.
		/// </summary>
		internal bool Intersect(Ray ray, out float distance)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			float tMin = 0, tMax = float.MaxValue;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = c[i] - Mathf.Abs(half[i]), hi = c[i] + Mathf.Abs(half[i]);
				if (Mathf.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tMin = Mathf.Max(tMin, t1);
				tMax = Mathf.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			distance = tMin;
			return true;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject go in GameObject.sceneObjects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				// Only BoxColliders can be hit here, unlike Unity's Raycast.
				foreach (BoxCollider box in go.GetComponents<BoxCollider>())
				{
					float d;
					if (!box.enabled || !box.Intersect(ray, out d) || d > best) continue;
					best = d;
					hitInfo = new RaycastHit { collider = box, distance = d, point = ray.GetPoint(d) };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
