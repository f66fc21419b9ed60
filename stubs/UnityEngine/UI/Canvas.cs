// Stand-in for the Unity engine's canvas side: Canvas (a root canvas in ScreenSpaceOverlay, or in
// ScreenSpaceCamera with a camera outside it, has its RectTransform driven to cover the screen, as
// the engine does; its LateUpdate runs the UI rebuild pass once a frame), CanvasRenderer (keeps the
// colour, material, texture and mesh a Graphic gave it), RectTransformUtility with the real screen <->
// rectangle maths, Renderer/LineRenderer (keep their values) and RectOffset. No rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	[RequireComponent(typeof(RectTransform))]
	public sealed partial class Canvas : Behaviour
	{
		private static Material defaultMaterial;
		internal static readonly List<Canvas> enabledCanvases = new List<Canvas>();
		public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
		public Camera worldCamera;
		public float planeDistance = 100;
		public bool overrideSorting;
		public float referencePixelsPerUnit = 100;
		private int order;
		private float scale = 1;

		/// <summary>No enabled canvas above it.</summary>
		public bool isRootCanvas { get { return ParentCanvas == null; } }
		public Canvas rootCanvas { get { Canvas c = this, p; while ((p = c.ParentCanvas) != null) c = p; return c; } }
		private Canvas ParentCanvas
		{
			get
			{
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					Canvas c = t.GetComponent<Canvas>();
					if (c != null && c.isActiveAndEnabled) return c;
				}
				return null;
			}
		}
		/// <summary>Its own on a root canvas or one that overrides sorting, else its parent's.</summary>
		public int sortingOrder
		{
			get { return isRootCanvas || overrideSorting ? order : ParentCanvas.sortingOrder; }
			set { order = value; }
		}
		public float scaleFactor { get { return isRootCanvas ? scale : rootCanvas.scaleFactor; } set { scale = value > 0 ? value : 1; } }
		public int renderOrder { get { return enabledCanvases.IndexOf(rootCanvas); } }
		/// <summary>The canvas whose order its graphics sort by: the nearest that is root or overrides sorting.</summary>
		internal Canvas SortingCanvas { get { Canvas c = this; while (!c.isRootCanvas && !c.overrideSorting) c = c.ParentCanvas; return c; } }

		public static Material GetDefaultCanvasMaterial() { return defaultMaterial ?? (defaultMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" }); }

		private void OnEnable() { if (!enabledCanvases.Contains(this)) enabledCanvases.Add(this); DriveRootRect(); }
		private void OnDisable() { enabledCanvases.Remove(this); }
		private void LateUpdate() { UI.CanvasUpdateRegistry.PerformUpdate(); }

		/// <summary>A root screen-space canvas covers the screen: in front of its camera at planeDistance,
		/// or in overlay with one world unit per screen pixel, its size the screen over scaleFactor.</summary>
		internal void DriveRootRect()
		{
			RectTransform rt = transform as RectTransform;
			if (rt == null || !isRootCanvas || renderMode == RenderMode.WorldSpace) return;
			Camera cam = renderMode == RenderMode.ScreenSpaceCamera ? worldCamera : null;
			if (cam != null && cam.transform.IsChildOf(transform)) return;
			Vector2 size = new Vector2(Screen.width, Screen.height) / scale;
			float unitsPerPixel = 1;
			Vector3 center = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
			Quaternion rotation = Quaternion.identity;
			if (cam != null)
			{
				float worldHeight = cam.orthographic ? 2 * cam.orthographicSize : 2 * planeDistance * Mathf.Sin(cam.fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
				unitsPerPixel = worldHeight / Screen.height;
				center = cam.transform.position + cam.transform.forward * planeDistance;
				rotation = cam.transform.rotation;
			}
			float worldScale = unitsPerPixel * scale;
			RectTransform parentRect = rt.parent as RectTransform;
			Vector2 parentSize = parentRect == null ? Vector2.zero : parentRect.rect.size;
			rt.sizeDelta = size - Vector2.Scale(parentSize, rt.anchorMax - rt.anchorMin);
			Vector3 ps = rt.parent == null ? Vector3.one : rt.parent.lossyScale;
			rt.localScale = new Vector3(ps.x == 0 ? 0 : worldScale / ps.x, ps.y == 0 ? 0 : worldScale / ps.y, ps.z == 0 ? 0 : worldScale / ps.z);
			rt.rotation = rotation;
			Vector2 fromCenter = Vector2.Scale(rt.pivot - new Vector2(0.5f, 0.5f), size) * worldScale;
			rt.position = center + rotation * new Vector3(fromCenter.x, fromCenter.y, 0);
		}
	}

	/// <summary>Keeps what a Graphic hands it: colour, material, texture and the mesh's vertices and indices.</summary>
	public sealed partial class CanvasRenderer : Component
	{
		[NonSerialized] private Color color = Color.white;
		[NonSerialized] private readonly List<UIVertex> vertices = new List<UIVertex>();
		[NonSerialized] private readonly List<int> indices = new List<int>();
		[NonSerialized] private Material material;
		[NonSerialized] private Texture texture;

		public void SetColor(Color c) { color = c; }
		public Color GetColor() { return color; }
		public float GetAlpha() { return color.a; }
		public void SetMaterial(Material m, int index) { material = m; }
		public void SetTexture(Texture t) { texture = t; }
		/// <summary>The texture last set (a stand-in extra, for a run to look at).</summary>
		public Texture mainTexture { get { return texture; } }
		internal void SetMesh(List<UIVertex> verts, List<int> tris)
		{
			vertices.Clear();
			indices.Clear();
			vertices.AddRange(verts);
			indices.AddRange(tris);
		}
		public void Clear() { vertices.Clear(); indices.Clear(); }
		/// <summary>A stand-in extra for a run to look at the mesh: the vertex count.</summary>
		public int vertexCount { get { return vertices.Count; } }
	}

	public static partial class RectTransformUtility
	{
		/// <summary>A ray through the screen point: from the camera, or (no camera: overlay) straight into the screen.</summary>
		public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
		{
			if (cam != null) return cam.ScreenPointToRay(screenPos);
			return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
		}

		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = Vector3.zero;
			Ray ray = ScreenPointToRay(cam, screenPoint);
			Vector3 normal = rect.rotation * Vector3.back;
			float denom = Vector3.Dot(ray.direction, normal);
			if (Mathf.Abs(denom) < 1e-6f) return false;
			float distance = Vector3.Dot(rect.position - ray.origin, normal) / denom;
			if (distance < 0) return false;
			worldPoint = ray.GetPoint(distance);
			return true;
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			Vector3 world;
			if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world)) return false;
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}

		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Vector2 local;
			if (rect == null || !ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local)) return false;
			Rect r = rect.rect;
			return local.x >= r.xMin && local.x <= r.xMax && local.y >= r.yMin && local.y <= r.yMax;
		}

		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
			return cam.WorldToScreenPoint(worldPoint);
		}
	}

	public partial class Renderer : Component
	{
		[NonSerialized] private Material instance;
		public Material sharedMaterial;
		/// <summary>This renderer's own copy of the shared material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (instance == null)
				{
					instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material(Shader.Find("Standard"));
					instance.name = (sharedMaterial != null ? sharedMaterial.name : "Default-Material") + " (Instance)";
					sharedMaterial = instance;
				}
				return instance;
			}
			set { instance = value; sharedMaterial = value; }
		}
	}

	/// <summary>Keeps its points.</summary>
	public partial class LineRenderer : Renderer
	{
		private Vector3[] points = new Vector3[0];

		public int positionCount
		{
			get { return points.Length; }
			set { Vector3[] p = new Vector3[Math.Max(0, value)]; Array.Copy(points, p, Math.Min(points.Length, p.Length)); points = p; }
		}
		/// <summary>Sets as many points as both the array and positionCount allow.</summary>
		public void SetPositions(Vector3[] positions) { Array.Copy(positions, points, Math.Min(positions.Length, points.Length)); }
		public int GetPositions(Vector3[] positions) { int n = Math.Min(positions.Length, points.Length); Array.Copy(points, positions, n); return n; }
	}

	[Serializable]
	public partial class RectOffset
	{
		public int left, right, top, bottom;
		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }
	}
}
