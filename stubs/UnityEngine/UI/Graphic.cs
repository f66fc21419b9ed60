// Stand-in for Unity's UI graphics (UnityEngine.UI): Graphic, MaskableGraphic, Image, RawImage, Text,
// VertexHelper, GraphicRaycaster and the rebuild pass (CanvasUpdateRegistry), plus DataUtility
// (UnityEngine.Sprites) and CompareFunction (UnityEngine.Rendering). Nothing is drawn: a dirty graphic's OnPopulateMesh runs in the rebuild pass
// (once a frame from an active Canvas's LateUpdate) and its vertices
// go to its CanvasRenderer, where they can be looked at.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

// (UILabel names this namespace in a using directive; the enum keeps it in being.)
namespace UnityEngine.Rendering
{
	public enum CompareFunction { Disabled = 0, Never = 1, Less = 2, Equal = 3, LessEqual = 4, Greater = 5, NotEqual = 6, GreaterEqual = 7, Always = 8 }
}

namespace UnityEngine.Sprites
{
	/// <summary>Sprite UVs and sizes from the sprite's texture rect and border.</summary>
	public static class DataUtility
	{
		/// <summary>UV rectangle of the whole sprite: x, y = min, z, w = max.</summary>
		public static Vector4 GetOuterUV(Sprite sprite)
		{
			if (sprite == null || sprite.texture == null) return new Vector4(0, 0, 1, 1);
			Rect r = sprite.textureRect;
			float w = sprite.texture.width, h = sprite.texture.height;
			return new Vector4(r.x / w, r.y / h, r.xMax / w, r.yMax / h);
		}
	}
}

namespace UnityEngine.UI
{
	public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

	public interface ICanvasElement
	{
		void Rebuild(CanvasUpdate executing);
		bool IsDestroyed();
	}

	/// <summary>The rebuild pass: drives the root canvases' rects, tells graphics whose rect changed size,
	/// lays out the enabled layout groups (parents first), then rebuilds the dirty graphics.</summary>
	public static class CanvasUpdateRegistry
	{
		private static readonly List<ICanvasElement> graphicQueue = new List<ICanvasElement>();
		private static int lastFrame = -1;
		private static bool updating;

		public static bool RegisterCanvasElementForGraphicRebuild(ICanvasElement element)
		{
			if (element == null || graphicQueue.Contains(element)) return false;
			graphicQueue.Add(element);
			return true;
		}
		public static void UnRegisterCanvasElementForRebuild(ICanvasElement element) { graphicQueue.Remove(element); }

		internal static void PerformUpdate()
		{
			if (updating || lastFrame == Time.frameCount) return;
			lastFrame = Time.frameCount;
			updating = true;
			try
			{
				foreach (Canvas c in Canvas.enabledCanvases.ToArray()) if (c != null) c.DriveRootRect();
				foreach (Graphic g in Graphic.enabledGraphics.ToArray()) if (g != null) g.CheckRectSize();
				LayoutRebuilder.RebuildAll();
				ICanvasElement[] dirty = graphicQueue.ToArray();
				graphicQueue.Clear();
				foreach (ICanvasElement e in dirty)
				{
					if (e.IsDestroyed()) continue;
					// Unity calls Rebuild on each queued graphic for every stage from PreRender up
					// to LatePreRender. This stub passes PreRender alone, so code that acts only
					// at LatePreRender never runs here.
					try { e.Rebuild(CanvasUpdate.PreRender); }
					catch (Exception ex) { Debug.LogException(ex); }
				}
			}
			finally { updating = false; }
		}
	}

	/// <summary>Collects a mesh: vertices and triangle indices.</summary>
	public class VertexHelper
	{
		private readonly List<UIVertex> vertices = new List<UIVertex>();
		private readonly List<int> indices = new List<int>();

		public int currentVertCount { get { return vertices.Count; } }
		public void Clear() { vertices.Clear(); indices.Clear(); }

		public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
		{
			vertices.Add(new UIVertex { position = position, color = color, uv0 = uv0, normal = Vector3.back, tangent = new Vector4(1, 0, 0, -1) });
		}
		public void AddTriangle(int idx0, int idx1, int idx2) { indices.Add(idx0); indices.Add(idx1); indices.Add(idx2); }
		/// <summary>Four corners in order; triangles 0-1-2 and 2-3-0.</summary>
		public void AddUIVertexQuad(UIVertex[] verts)
		{
			int start = vertices.Count;
			for (int i = 0; i < 4; i++) vertices.Add(verts[i]);
			AddTriangle(start, start + 1, start + 2);
			AddTriangle(start + 2, start + 3, start);
		}
		/// <summary>Every three vertices make a triangle.</summary>
		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			if (verts == null) return;
			int start = vertices.Count;
			vertices.AddRange(verts);
			for (int i = 0; i < verts.Count; i++) indices.Add(start + i);
		}
		/// <summary>The mesh as a triangle list: one vertex per index.</summary>
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in indices) stream.Add(vertices[i]);
		}
		internal void FillInto(CanvasRenderer renderer) { renderer.SetMesh(vertices, indices); }
	}

	[RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
	public abstract partial class Graphic : UIBehaviour, ICanvasElement
	{
		internal static readonly List<Graphic> enabledGraphics = new List<Graphic>();
		protected static Texture2D s_WhiteTexture { get { return Texture2D.whiteTexture; } }

		[SerializeField] protected Material m_Material;
		[SerializeField] private Color m_Color = Color.white;
		[SerializeField] private bool m_RaycastTarget = true;
		[NonSerialized] private bool vertsDirty, materialDirty;
		[NonSerialized] private Vector2 lastRectSize;
		[NonSerialized] private Coroutine colorTween;

		public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
		public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		/// <summary>The nearest enabled Canvas on this object or above it.</summary>
		public Canvas canvas
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Canvas c = t.GetComponent<Canvas>();
					if (c != null && c.isActiveAndEnabled) return c;
				}
				return null;
			}
		}
		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }
		public virtual Material material
		{
			get { return m_Material != null ? m_Material : Canvas.GetDefaultCanvasMaterial(); }
			set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); }
		}
		public virtual Texture mainTexture { get { return s_WhiteTexture; } }

		/// <summary>Draw order on its sorting canvas (depth-first over the hierarchy); -1 when not drawn.</summary>
		public int depth
		{
			get
			{
				Canvas c = canvas;
				if (!IsActive() || c == null) return -1;
				int n = 0;
				return Order(c.SortingCanvas.transform, this, ref n);
			}
		}
		private static int Order(Transform t, Graphic target, ref int n)
		{
			if (!t.gameObject.activeInHierarchy) return -1;
			foreach (Graphic g in t.GetComponents<Graphic>())
			{
				if (!g.IsActive()) continue;
				if (g == target) return n;
				n++;
			}
			for (int i = 0; i < t.childCount; i++)
			{
				int d = Order(t.GetChild(i), target, ref n);
				if (d >= 0) return d;
			}
			return -1;
		}

		public virtual void SetAllDirty() { SetVerticesDirty(); SetMaterialDirty(); }
		public virtual void SetVerticesDirty()
		{
			if (!IsActive()) return;
			vertsDirty = true;
			CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
		}
		public virtual void SetMaterialDirty()
		{
			if (!IsActive()) return;
			materialDirty = true;
			CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (!enabledGraphics.Contains(this)) enabledGraphics.Add(this);
			if (rectTransform != null) lastRectSize = rectTransform.rect.size;
			SetAllDirty();
		}
		protected override void OnDisable()
		{
			enabledGraphics.Remove(this);
			CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this);
			CanvasRenderer r = GetComponent<CanvasRenderer>();
			if (r != null) r.Clear();
			base.OnDisable();
		}
		protected override void OnRectTransformDimensionsChange()
		{
			// Unity also marks the layout dirty here unless a layout rebuild is under way. This
			// stub marks only the vertices and leaves layout to the rebuild pass.
			if (gameObject.activeInHierarchy) SetVerticesDirty();
		}
		/// <summary>The engine tells a UI behaviour when its rect changed size; here the rebuild pass looks.</summary>
		internal void CheckRectSize()
		{
			RectTransform rt = rectTransform;
			if (rt == null || !IsActive()) return;
			Vector2 size = rt.rect.size;
			if (size == lastRectSize) return;
			lastRectSize = size;
			SendRectTransformDimensionsChange();
		}

		public virtual void Rebuild(CanvasUpdate update)
		{
			if (update != CanvasUpdate.PreRender) return;
			if (vertsDirty) { UpdateGeometry(); vertsDirty = false; }
			if (materialDirty) { UpdateMaterial(); materialDirty = false; }
		}
		protected virtual void UpdateMaterial()
		{
			if (!IsActive()) return;
			canvasRenderer.SetMaterial(material, 0);
			canvasRenderer.SetTexture(mainTexture);
		}
		protected virtual void UpdateGeometry()
		{
			VertexHelper vh = new VertexHelper();
			Rect r = rectTransform.rect;
			if (r.width >= 0 && r.height >= 0) OnPopulateMesh(vh);
			else vh.Clear();
			// Unity lets the object's IMeshModifier components, such as Shadow or Outline, change
			// the mesh before it reaches the renderer. This stub skips them, so such effects add
			// no vertices.
			vh.FillInto(canvasRenderer);
		}
		/// <summary>A quad over the rect in the graphic's colour.</summary>
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			Rect r = GetPixelAdjustedRect();
			Color32 c = color;
			vh.Clear();
			vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0, 0));
			vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0, 1));
			vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1, 1));
			vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1, 0));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}
		public virtual void SetNativeSize() { }

		/// <summary>
		/// Both this and PixelAdjustPoint return their input unchanged. Unity snaps the rect or
		/// point to whole pixels on a pixel-perfect canvas that is not in world space.
		/// </summary>
		public Rect GetPixelAdjustedRect() { return rectTransform.rect; }
		public Vector2 PixelAdjustPoint(Vector2 point) { return point; }

		/// <summary>Whether the point can hit this graphic (no raycast filters exist here).</summary>
		public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled; }

		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true); }
		/// <summary>Fades the CanvasRenderer's colour (not this graphic's color) to the target.</summary>
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
		{
			if (!useRGB && !useAlpha) return;
			CanvasRenderer r = canvasRenderer;
			Color from = r.GetColor();
			if (colorTween != null) { StopCoroutine(colorTween); colorTween = null; }
			if (from == targetColor) return;
			Color to = new Color(useRGB ? targetColor.r : from.r, useRGB ? targetColor.g : from.g, useRGB ? targetColor.b : from.b, useAlpha ? targetColor.a : from.a);
			if (duration <= 0 || !gameObject.activeInHierarchy) { r.SetColor(to); return; }
			colorTween = StartCoroutine(FadeColor(r, from, to, duration, ignoreTimeScale));
		}
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { CrossFadeColor(new Color(1, 1, 1, alpha), duration, ignoreTimeScale, true, false); }
		private IEnumerator FadeColor(CanvasRenderer r, Color from, Color to, float duration, bool ignoreTimeScale)
		{
			float elapsed = 0;
			while (elapsed < duration)
			{
				elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
				r.SetColor(Color.Lerp(from, to, Mathf.Clamp01(elapsed / duration)));
				yield return null;
			}
			r.SetColor(to);
			colorTween = null;
		}
	}

	public abstract partial class MaskableGraphic : Graphic
	{
	}

	/// <summary>A graphic that finds the Graphics under a pointer on its canvas.</summary>
	[RequireComponent(typeof(Canvas))]
	public partial class GraphicRaycaster : BaseRaycaster
	{
		private Canvas Canvas { get { return GetComponent<Canvas>(); } }
		public override Camera eventCamera
		{
			get
			{
				Canvas c = Canvas;
				if (c == null || c.renderMode == RenderMode.ScreenSpaceOverlay || (c.renderMode == RenderMode.ScreenSpaceCamera && c.worldCamera == null)) return null;
				return c.worldCamera != null ? c.worldCamera : Camera.main;
			}
		}
		public override int sortOrderPriority { get { Canvas c = Canvas; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority; } }
		public override int renderOrderPriority { get { Canvas c = Canvas; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.rootCanvas.renderOrder : base.renderOrderPriority; } }

		/// <summary>Appends the raycast-target graphics of this canvas that contain the point.</summary>
		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			Canvas c = Canvas;
			if (c == null || !c.isActiveAndEnabled) return;
			c.rootCanvas.DriveRootRect();
			Camera cam = eventCamera;
			Vector2 pos = eventData.position;
			Ray ray = RectTransformUtility.ScreenPointToRay(cam, pos);
			// Unity sorts the hit graphics by depth, topmost first, before appending them, and it
			// also honours blocking objects. This stub appends in GetComponentsInChildren order,
			// with each result carrying its depth.
			foreach (Graphic g in c.GetComponentsInChildren<Graphic>())
			{
				if (!g.raycastTarget || !g.IsActive() || g.canvas != c) continue;
				int d = g.depth;
				if (d < 0) continue;
				if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, pos, cam)) continue;
				if (cam != null && cam.WorldToScreenPoint(g.rectTransform.position).z > cam.farClipPlane) continue;
				if (!g.Raycast(pos, cam)) continue;
				// Graphics facing away from the ray are always skipped here. Unity does this only
				// when its ignoreReversedGraphics switch is on, which it is by default.
				Vector3 forward = g.transform.rotation * Vector3.forward;
				if (Vector3.Dot(ray.direction, forward) <= 0) continue;
				float distance = cam == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? 0 : Vector3.Dot(forward, g.transform.position - ray.origin) / Vector3.Dot(forward, ray.direction);
				if (distance < 0) continue;
				resultAppendList.Add(new RaycastResult
				{
					gameObject = g.gameObject,
					module = this,
					distance = distance,
					index = resultAppendList.Count,
					depth = d,
					sortingOrder = c.sortingOrder,
				});
			}
		}
	}

	/// <summary>Draws its sprite over the rect, or, when its m_Type is Filled (a prefab's setting, which
	/// bundle data can give), the part fillAmount covers.</summary>
	public partial class Image : MaskableGraphic, ILayoutElement
	{
		/// <summary>
		/// Unity's Image.Type also has Sliced (1) and Tiled (2). This stub lacks them, and a
		/// serialized 1 or 2 takes the plain-quad branch in OnPopulateMesh, so a sprite's border is
		/// stretched with the rest.
		/// </summary>
		public enum Type { Simple = 0, Filled = 3 }
		public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private Type m_Type = Type.Simple;
		[SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
		[SerializeField] private float m_FillAmount = 1;
		[SerializeField] private int m_FillOrigin;

		public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount { get { return m_FillAmount; } set { float v = Mathf.Clamp01(value); if (m_FillAmount == v) return; m_FillAmount = v; SetVerticesDirty(); } }
		public float pixelsPerUnit
		{
			get
			{
				float spritePpu = m_Sprite != null ? m_Sprite.pixelsPerUnit : 100;
				Canvas c = canvas;
				float reference = c != null ? c.referencePixelsPerUnit : 100;
				return spritePpu / reference;
			}
		}
		public override Texture mainTexture
		{
			get
			{
				if (m_Sprite != null) return m_Sprite.texture;
				if (m_Material != null && m_Material.mainTexture != null) return m_Material.mainTexture;
				return s_WhiteTexture;
			}
		}

		/// <summary>Sizes the rect to the sprite's pixel size.</summary>
		public override void SetNativeSize()
		{
			if (m_Sprite == null) return;
			float w = m_Sprite.rect.width / pixelsPerUnit, h = m_Sprite.rect.height / pixelsPerUnit;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = new Vector2(w, h);
			SetAllDirty();
		}

		public virtual float minWidth { get { return 0; } }
		public virtual float preferredWidth { get { return m_Sprite == null ? 0 : m_Sprite.rect.width / pixelsPerUnit; } }
		public virtual float minHeight { get { return 0; } }
		public virtual float preferredHeight { get { return m_Sprite == null ? 0 : m_Sprite.rect.height / pixelsPerUnit; } }
		public virtual int layoutPriority { get { return 0; } }

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			Sprite s = m_Sprite;
			if (s == null) { base.OnPopulateMesh(vh); return; }
			vh.Clear();
			Vector4 uv = Sprites.DataUtility.GetOuterUV(s);
			Rect r = GetPixelAdjustedRect();
			// Unity shrinks the simple quad by the sprite's padding and, with preserveAspect, to
			// the sprite's aspect ratio. Here the whole rect and the sprite's outer UVs are used.
			if (m_Type == Type.Filled) AddFilled(vh, r, uv);
			else AddQuad(vh, r, uv);
		}

		private void AddQuad(VertexHelper vh, Rect r, Vector4 uv)
		{
			Color32 c = color;
			int start = vh.currentVertCount;
			vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(uv.x, uv.y));
			vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(uv.x, uv.w));
			vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(uv.z, uv.w));
			vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(uv.z, uv.y));
			vh.AddTriangle(start, start + 1, start + 2);
			vh.AddTriangle(start + 2, start + 3, start);
		}

		/// <summary>Horizontal and vertical fills cut the quad at fillAmount from the origin side; the
		/// radial ones draw the whole quad while anything is filled.</summary>
		private void AddFilled(VertexHelper vh, Rect r, Vector4 uv)
		{
			if (m_FillAmount < 0.001f) return;
			if (m_FillMethod == FillMethod.Horizontal)
			{
				float w = r.width * m_FillAmount, du = (uv.z - uv.x) * m_FillAmount;
				if (m_FillOrigin == 1) { r.xMin = r.xMax - w; uv.x = uv.z - du; }
				else { r.width = w; uv.z = uv.x + du; }
			}
			else if (m_FillMethod == FillMethod.Vertical)
			{
				float h = r.height * m_FillAmount, dv = (uv.w - uv.y) * m_FillAmount;
				if (m_FillOrigin == 1) { r.yMin = r.yMax - h; uv.y = uv.w - dv; }
				else { r.height = h; uv.w = uv.y + dv; }
			}
			// For Radial90, Radial180 and Radial360, Unity draws only a pie-shaped part. This stub
			// falls through to the quad with the rect and UVs unchanged.
			AddQuad(vh, r, uv);
		}
	}

	public partial class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;
		[SerializeField] private Rect m_UVRect = new Rect(0, 0, 1, 1);

		public Texture texture
		{
			get { return m_Texture; }
			set { if (m_Texture == value) return; m_Texture = value; SetVerticesDirty(); SetMaterialDirty(); }
		}
		public Rect uvRect { get { return m_UVRect; } set { if (m_UVRect == value) return; m_UVRect = value; SetVerticesDirty(); } }
		public override Texture mainTexture
		{
			get
			{
				if (m_Texture != null) return m_Texture;
				if (m_Material != null && m_Material.mainTexture != null) return m_Material.mainTexture;
				return s_WhiteTexture;
			}
		}

		/// <summary>Sizes the rect to the part of the texture that uvRect shows.</summary>
		public override void SetNativeSize()
		{
			Texture tex = mainTexture;
			if (tex == null) return;
			int w = Mathf.RoundToInt(tex.width * uvRect.width), h = Mathf.RoundToInt(tex.height * uvRect.height);
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = new Vector2(w, h);
		}

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			Rect r = GetPixelAdjustedRect(), uv = m_UVRect;
			Color32 c = color;
			vh.Clear();
			vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(uv.xMin, uv.yMin));
			vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(uv.xMin, uv.yMax));
			vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(uv.xMax, uv.yMax));
			vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(uv.xMax, uv.yMin));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}
	}

	/// <summary>A label. Its mesh and preferred size come from TextGenerator's boxes (see TextGeneration.cs);
	/// without a font set it uses the built-in Arial.</summary>
	public partial class Text : MaskableGraphic, ILayoutElement
	{
		[SerializeField] protected string m_Text = "";
		/// <summary>
		/// In Unity, a Text added by AddComponent at run time has no font and draws nothing. This
		/// stub starts with the built-in font, so a new Text shows its string.
		/// </summary>
		[SerializeField] private Font m_Font = Font.Builtin;
		[SerializeField] private int m_FontSize = 14;
		[SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
		[SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
		[SerializeField] private bool m_RichText = true;
		[SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
		[SerializeField] private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;
		[SerializeField] private float m_LineSpacing = 1;
		[SerializeField] private bool m_BestFit;
		[SerializeField] private int m_MinSize = 10;
		[SerializeField] private int m_MaxSize = 40;
		[NonSerialized] private TextGenerator m_TextCache, m_TextCacheForLayout;
		[NonSerialized] protected bool m_DisableFontTextureRebuiltCallback;
		[NonSerialized] private readonly UIVertex[] m_TempVerts = new UIVertex[4];

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(m_Text)) return;
					m_Text = "";
					SetVerticesDirty();
				}
				else if (m_Text != value)
				{
					m_Text = value;
					SetVerticesDirty();
				}
			}
		}
		public Font font { get { return m_Font; } set { if (m_Font == value) return; m_Font = value; SetAllDirty(); } }
		public int fontSize { get { return m_FontSize; } set { if (m_FontSize == value) return; m_FontSize = value; SetVerticesDirty(); } }
		public bool supportRichText { get { return m_RichText; } set { if (m_RichText == value) return; m_RichText = value; SetVerticesDirty(); } }

		public TextGenerator cachedTextGenerator { get { return m_TextCache ?? (m_TextCache = new TextGenerator()); } }
		public TextGenerator cachedTextGeneratorForLayout { get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); } }
		public override Texture mainTexture
		{
			get
			{
				if (m_Font != null && m_Font.material != null && m_Font.material.mainTexture != null) return m_Font.material.mainTexture;
				if (m_Material != null) return m_Material.mainTexture;
				return base.mainTexture;
			}
		}
		/// <summary>Pixels per unit: the canvas scale factor for a dynamic font.</summary>
		public float pixelsPerUnit
		{
			get
			{
				Canvas c = canvas;
				if (c == null) return 1;
				if (m_Font == null || m_Font.dynamic) return c.scaleFactor;
				if (m_FontSize <= 0 || m_Font.fontSize <= 0) return 1;
				return m_Font.fontSize / (float)m_FontSize;
			}
		}

		public TextGenerationSettings GetGenerationSettings(Vector2 extents)
		{
			TextGenerationSettings s = new TextGenerationSettings();
			s.generationExtents = extents;
			if (m_Font != null && m_Font.dynamic)
			{
				s.fontSize = m_FontSize;
				s.resizeTextMinSize = m_MinSize;
				s.resizeTextMaxSize = m_MaxSize;
			}
			s.textAnchor = m_Alignment;
			s.scaleFactor = pixelsPerUnit;
			s.color = color;
			s.font = m_Font;
			s.pivot = rectTransform.pivot;
			s.richText = m_RichText;
			s.lineSpacing = m_LineSpacing;
			s.fontStyle = m_FontStyle;
			s.resizeTextForBestFit = m_BestFit;
			s.horizontalOverflow = m_HorizontalOverflow;
			s.verticalOverflow = m_VerticalOverflow;
			return s;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			cachedTextGenerator.Invalidate();
		}

		protected override void OnPopulateMesh(VertexHelper toFill)
		{
			if (m_Font == null) return;
			m_DisableFontTextureRebuiltCallback = true;
			TextGenerationSettings settings = GetGenerationSettings(rectTransform.rect.size);
			cachedTextGenerator.PopulateWithErrors(text, settings, gameObject);
			IList<UIVertex> verts = cachedTextGenerator.verts;
			float unitsPerPixel = 1 / pixelsPerUnit;
			toFill.Clear();
			for (int i = 0; i < verts.Count; i++)
			{
				int k = i & 3;
				m_TempVerts[k] = verts[i];
				m_TempVerts[k].position *= unitsPerPixel;
				if (k == 3) toFill.AddUIVertexQuad(m_TempVerts);
			}
			m_DisableFontTextureRebuiltCallback = false;
		}

		public virtual float minWidth { get { return 0; } }
		/// <summary>The width of the longest line, unwrapped.</summary>
		public virtual float preferredWidth
		{
			get { return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)) / pixelsPerUnit; }
		}
		public virtual float minHeight { get { return 0; } }
		/// <summary>The height of the text wrapped at the rect's width.</summary>
		public virtual float preferredHeight
		{
			get { return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, GetGenerationSettings(new Vector2(GetPixelAdjustedRect().size.x, 0))) / pixelsPerUnit; }
		}
		public virtual int layoutPriority { get { return 0; } }
	}
}
