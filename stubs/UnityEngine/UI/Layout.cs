// Stand-in for Unity's UI layout (UnityEngine.UI): the layout interfaces, LayoutUtility (a rect's
// preferred size from its ILayoutElement components), LayoutRebuilder, LayoutGroup and
// GridLayoutGroup. Every enabled layout group lays its children out in each rebuild pass (parents
// first), and ForceRebuildLayoutImmediate does it at once for one subtree.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public interface ILayoutElement
	{
		float minWidth { get; }
		float preferredWidth { get; }
		float minHeight { get; }
		float preferredHeight { get; }
		int layoutPriority { get; }
	}
	public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
	public interface ILayoutGroup : ILayoutController { }

	public static class LayoutUtility
	{
		public static float GetPreferredSize(RectTransform rect, int axis) { return axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect); }
		public static float GetPreferredWidth(RectTransform rect) { return Mathf.Max(GetLayoutProperty(rect, e => e.minWidth, 0), GetLayoutProperty(rect, e => e.preferredWidth, 0)); }
		public static float GetPreferredHeight(RectTransform rect) { return Mathf.Max(GetLayoutProperty(rect, e => e.minHeight, 0), GetLayoutProperty(rect, e => e.preferredHeight, 0)); }

		/// <summary>Among the enabled layout elements on the rect, the highest priority wins, and among
		/// equal priorities the largest value; negative values count as unset.</summary>
		public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
		{
			if (rect == null) return 0;
			float value = defaultValue;
			int best = int.MinValue;
			foreach (ILayoutElement e in rect.GetComponents<ILayoutElement>())
			{
				Behaviour b = e as Behaviour;
				if (b != null && !b.isActiveAndEnabled) continue;
				int priority = e.layoutPriority;
				if (priority < best) continue;
				float v = property(e);
				if (v < 0) continue;
				if (priority > best) { value = v; best = priority; }
				else if (v > value) value = v;
			}
			return value;
		}
	}

	public class LayoutRebuilder
	{
		/// <summary>Lays out the layout controllers in the subtree now: the horizontal and vertical layout
		/// from the root down.</summary>
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
			if (layoutRoot == null) return;
			List<Component> controllers = new List<Component>();
			Collect(layoutRoot, controllers);
			// Before setting layouts, Unity first runs the CalculateLayoutInput passes from the
			// leaves up. This stub's ILayoutElement has no such methods, so sizes are worked out
			// whenever a getter is read.
			Run(controllers);
		}

		internal static void RebuildAll()
		{
			List<Component> groups = new List<Component>();
			foreach (LayoutGroup g in LayoutGroup.enabledGroups.ToArray()) if (g != null && g.IsActive()) groups.Add(g);
			groups.Sort((a, b) => Depth(a.transform).CompareTo(Depth(b.transform)));
			Run(groups);
		}

		private static int Depth(Transform t) { int d = 0; for (; t != null; t = t.parent) d++; return d; }

		private static void Collect(Transform t, List<Component> controllers)
		{
			if (!t.gameObject.activeInHierarchy) return;
			foreach (Component c in t.GetComponents<Component>())
			{
				Behaviour b = c as Behaviour;
				if (b != null && !b.isActiveAndEnabled) continue;
				if (c is ILayoutController) controllers.Add(c);
			}
			for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), controllers);
		}

		private static void Run(List<Component> controllers)
		{
			foreach (Component c in controllers) ((ILayoutController)c).SetLayoutHorizontal();
			foreach (Component c in controllers) ((ILayoutController)c).SetLayoutVertical();
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public abstract partial class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
	{
		internal static readonly List<LayoutGroup> enabledGroups = new List<LayoutGroup>();
		[SerializeField] protected RectOffset m_Padding = new RectOffset();
		[SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

		public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
		public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }
		protected RectTransform rectTransform { get { return transform as RectTransform; } }
		/// <summary>The active child rects, in sibling order.</summary>
		protected List<RectTransform> rectChildren
		{
			get
			{
				List<RectTransform> l = new List<RectTransform>();
				for (int i = 0; i < transform.childCount; i++)
				{
					RectTransform rt = transform.GetChild(i) as RectTransform;
					// Unity also leaves out a child whose ILayoutIgnorer, for example a
					// LayoutElement, has ignoreLayout set. This stub has no such check, so every
					// active child takes a cell.
					if (rt != null && rt.gameObject.activeInHierarchy) l.Add(rt);
				}
				return l;
			}
		}

		public abstract void SetLayoutHorizontal();
		public abstract void SetLayoutVertical();
		public virtual float minWidth { get { return padding.horizontal; } }
		public virtual float preferredWidth { get { return padding.horizontal; } }
		public virtual float minHeight { get { return padding.vertical; } }
		public virtual float preferredHeight { get { return padding.vertical; } }
		public virtual int layoutPriority { get { return 0; } }

		protected override void OnEnable() { base.OnEnable(); if (!enabledGroups.Contains(this)) enabledGroups.Add(this); }
		protected override void OnDisable() { enabledGroups.Remove(this); base.OnDisable(); }

		/// <summary>Where the block of children starts on the axis, after padding, for the alignment.</summary>
		protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
		{
			float required = requiredSpaceWithoutPadding + (axis == 0 ? padding.horizontal : padding.vertical);
			float surplus = rectTransform.rect.size[axis] - required;
			float alignment = axis == 0 ? ((int)childAlignment % 3) * 0.5f : ((int)childAlignment / 3) * 0.5f;
			return (axis == 0 ? padding.left : padding.top) + surplus * alignment;
		}
		/// <summary>Puts the child pos from the left (axis 0) or top (axis 1) edge with the given size.</summary>
		protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
		{
			if (rect == null) return;
			rect.SetInsetAndSizeFromParentEdge(axis == 0 ? RectTransform.Edge.Left : RectTransform.Edge.Top, pos, size);
		}
	}

	/// <summary>Lays the children out in cells of cellSize with spacing, row by row (startAxis Horizontal)
	/// or column by column, from startCorner, the block aligned by childAlignment inside the padding.</summary>
	public partial class GridLayoutGroup : LayoutGroup
	{
		public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

		[SerializeField] protected Corner m_StartCorner = Corner.UpperLeft;
		[SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
		[SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
		[SerializeField] protected Vector2 m_Spacing = Vector2.zero;
		[SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
		[SerializeField] protected int m_ConstraintCount = 2;

		/// <summary>
		/// Unity's setters here mark the layout dirty. In this stub they only store the value,
		/// which the next rebuild pass or ForceRebuildLayoutImmediate picks up.
		/// </summary>
		public Corner startCorner { get { return m_StartCorner; } set { m_StartCorner = value; } }
		public Axis startAxis { get { return m_StartAxis; } set { m_StartAxis = value; } }
		public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
		public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
		public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
		public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }

		private int Columns(int count, bool preferred)
		{
			if (m_Constraint == Constraint.FixedColumnCount) return m_ConstraintCount;
			if (m_Constraint == Constraint.FixedRowCount) return Mathf.CeilToInt(count / (float)m_ConstraintCount - 0.001f);
			return preferred ? Mathf.CeilToInt(Mathf.Sqrt(count)) : 1;
		}
		public override float minWidth { get { return padding.horizontal + (cellSize.x + spacing.x) * Columns(rectChildren.Count, false) - spacing.x; } }
		public override float preferredWidth { get { return padding.horizontal + (cellSize.x + spacing.x) * Columns(rectChildren.Count, true) - spacing.x; } }
		private int Rows()
		{
			int count = rectChildren.Count;
			if (m_Constraint == Constraint.FixedColumnCount) return Mathf.CeilToInt(count / (float)m_ConstraintCount - 0.001f);
			if (m_Constraint == Constraint.FixedRowCount) return m_ConstraintCount;
			float width = rectTransform.rect.size.x;
			int cellsX = Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
			return Mathf.CeilToInt(count / (float)cellsX);
		}
		public override float minHeight { get { return padding.vertical + (cellSize.y + spacing.y) * Rows() - spacing.y; } }
		public override float preferredHeight { get { return minHeight; } }

		public override void SetLayoutHorizontal() { Lay(0); }
		public override void SetLayoutVertical() { Lay(1); }

		private void Lay(int axis)
		{
			List<RectTransform> children = rectChildren;
			int n = children.Count;
			if (n == 0) return;
			Vector2 size = rectTransform.rect.size;
			int cellsX, cellsY;
			if (m_Constraint == Constraint.FixedColumnCount)
			{
				cellsX = m_ConstraintCount;
				cellsY = Mathf.CeilToInt(n / (float)cellsX - 0.001f);
			}
			else if (m_Constraint == Constraint.FixedRowCount)
			{
				cellsY = m_ConstraintCount;
				cellsX = Mathf.CeilToInt(n / (float)cellsY - 0.001f);
			}
			else
			{
				cellsX = cellSize.x + spacing.x <= 0 ? int.MaxValue : Mathf.Max(1, Mathf.FloorToInt((size.x - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
				cellsY = cellSize.y + spacing.y <= 0 ? int.MaxValue : Mathf.Max(1, Mathf.FloorToInt((size.y - padding.vertical + spacing.y + 0.001f) / (cellSize.y + spacing.y)));
			}
			int cornerX = (int)startCorner % 2, cornerY = (int)startCorner / 2;
			int perMainAxis, actualX, actualY;
			if (startAxis == Axis.Horizontal)
			{
				perMainAxis = cellsX;
				actualX = Mathf.Clamp(cellsX, 1, n);
				actualY = Mathf.Clamp(cellsY, 1, Mathf.CeilToInt(n / (float)perMainAxis));
			}
			else
			{
				perMainAxis = cellsY;
				actualY = Mathf.Clamp(cellsY, 1, n);
				actualX = Mathf.Clamp(cellsX, 1, Mathf.CeilToInt(n / (float)perMainAxis));
			}
			Vector2 required = new Vector2(actualX * cellSize.x + (actualX - 1) * spacing.x, actualY * cellSize.y + (actualY - 1) * spacing.y);
			Vector2 start = new Vector2(GetStartOffset(0, required.x), GetStartOffset(1, required.y));
			for (int i = 0; i < n; i++)
			{
				int x, y;
				if (startAxis == Axis.Horizontal) { x = i % perMainAxis; y = i / perMainAxis; }
				else { x = i / perMainAxis; y = i % perMainAxis; }
				if (cornerX == 1) x = actualX - 1 - x;
				if (cornerY == 1) y = actualY - 1 - y;
				if (axis == 0) SetChildAlongAxis(children[i], 0, start.x + (cellSize.x + spacing.x) * x, cellSize.x);
				else SetChildAlongAxis(children[i], 1, start.y + (cellSize.y + spacing.y) * y, cellSize.y);
			}
		}
	}
}
