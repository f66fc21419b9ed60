// Stand-in for the Unity engine's Transform and RectTransform: parent/child hierarchy, local and
// world position/rotation/scale with the real maths, and the RectTransform anchor layout.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Transform : Component, IEnumerable
	{
		[NonSerialized] private Transform parentTransform;
		[NonSerialized] private readonly List<Transform> children = new List<Transform>();
		private Vector3 localPos = Vector3.zero;
		private Quaternion localRot = Quaternion.identity;
		private Vector3 localScl = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Iterates a copy of the child list taken at the call, so reparenting children inside the
		/// loop still visits each one; Unity's enumerator indexes the live list and can skip
		/// children then.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public virtual Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Scales by lossyScale, then rotates and offsets, instead of applying a full matrix, so
		/// under a non-uniformly scaled ancestor with rotated descendants the result differs from
		/// Unity, which uses localToWorldMatrix and can shear.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTransform) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			List<Behaviour> before = EngineLoop.ActiveBehaviours(gameObject);
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScl = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
			}
			OnParentChanged();
			EngineLoop.ActivationChanged(gameObject, before);
		}
		protected virtual void OnParentChanged() { }
		internal void AddChild(Transform child) { child.parentTransform = this; children.Add(child); }
		internal void RemoveChild(Transform child) { children.Remove(child); child.parentTransform = null; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTransform) if (t == p) return true; return false; }
		/// <summary>
		/// A transform without a parent always reports 0 here, unlike Unity, which gives its index
		/// among the scene's root objects.
		/// </summary>
		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			// Does nothing on a transform without a parent, unlike Unity, which reorders the
			// scene's root objects.
			if (parentTransform == null) return;
			List<Transform> l = parentTransform.children;
			l.Remove(this);
			l.Insert(Mathf.Clamp(index, 0, l.Count), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		/// <summary>Copies the local pose (and the rect layout of a RectTransform) from another transform.</summary>
		internal virtual void CopyFrom(Transform src)
		{
			localPos = src.localPos;
			localRot = src.localRot;
			localScl = src.localScl;
		}

		/// <summary>Moves the hierarchy links and pose of the transform this one replaces.</summary>
		internal void TakeOver(Transform old)
		{
			parentTransform = old.parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			CopyFrom(old);
			foreach (Transform c in old.children) { c.parentTransform = this; children.Add(c); }
			old.children.Clear();
		}
	}

	public partial class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }
		public enum Edge { Left, Right, Top, Bottom }

		private Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
		private Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
		private Vector2 anchoredPos = Vector2.zero;
		private Vector2 sizeDeltaValue = new Vector2(100, 100);
		private Vector2 pivotValue = new Vector2(0.5f, 0.5f);
		private float posZ;

		private RectTransform ParentRect { get { return parent as RectTransform; } }
		/// <summary>The point in the parent's space that anchoredPosition is measured from.</summary>
		private Vector2 AnchorReference
		{
			get
			{
				RectTransform p = ParentRect;
				if (p == null) return Vector2.zero;
				Rect r = p.rect;
				Vector2 a = new Vector2(Mathf.Lerp(anchorMinValue.x, anchorMaxValue.x, pivotValue.x), Mathf.Lerp(anchorMinValue.y, anchorMaxValue.y, pivotValue.y));
				return new Vector2(r.x + r.width * a.x, r.y + r.height * a.y);
			}
		}

		public override Vector3 localPosition
		{
			get { Vector2 p = AnchorReference + anchoredPos; return new Vector3(p.x, p.y, posZ); }
			set { anchoredPos = (Vector2)value - AnchorReference; posZ = value.z; }
		}
		public Vector2 anchoredPosition { get { return anchoredPos; } set { anchoredPos = value; } }
		public Vector3 anchoredPosition3D { get { return new Vector3(anchoredPos.x, anchoredPos.y, posZ); } set { anchoredPos = value; posZ = value.z; } }
		public Vector2 anchorMin { get { return anchorMinValue; } set { anchorMinValue = value; } }
		public Vector2 anchorMax { get { return anchorMaxValue; } set { anchorMaxValue = value; } }
		public Vector2 sizeDelta { get { return sizeDeltaValue; } set { sizeDeltaValue = value; } }
		public Vector2 pivot { get { return pivotValue; } set { pivotValue = value; } }

		/// <summary>The rectangle in local space, the pivot at the origin.</summary>
		public Rect rect
		{
			get
			{
				RectTransform p = ParentRect;
				Vector2 parentSize = p == null ? Vector2.zero : p.rect.size;
				Vector2 size = Vector2.Scale(parentSize, anchorMaxValue - anchorMinValue) + sizeDeltaValue;
				return new Rect(-pivotValue.x * size.x, -pivotValue.y * size.y, size.x, size.y);
			}
		}
		public Vector2 offsetMin
		{
			get { return anchoredPos - Vector2.Scale(sizeDeltaValue, pivotValue); }
			set
			{
				Vector2 d = value - offsetMin;
				sizeDeltaValue -= d;
				anchoredPos += Vector2.Scale(d, Vector2.one - pivotValue);
			}
		}
		public Vector2 offsetMax
		{
			get { return anchoredPos + Vector2.Scale(sizeDeltaValue, Vector2.one - pivotValue); }
			set
			{
				Vector2 d = value - offsetMax;
				sizeDeltaValue += d;
				anchoredPos += Vector2.Scale(d, pivotValue);
			}
		}
		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			RectTransform p = ParentRect;
			Vector2 parentSize = p == null ? Vector2.zero : p.rect.size;
			int i = (int)axis;
			Vector2 s = sizeDeltaValue;
			s[i] = size - parentSize[i] * (anchorMaxValue[i] - anchorMinValue[i]);
			sizeDeltaValue = s;
		}
		public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
		{
			int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
			bool end = edge == Edge.Top || edge == Edge.Right;
			Vector2 min = anchorMinValue, max = anchorMaxValue, pos = anchoredPos, delta = sizeDeltaValue;
			min[axis] = end ? 1 : 0;
			max[axis] = end ? 1 : 0;
			delta[axis] = size;
			pos[axis] = end ? -inset - size * (1 - pivotValue[axis]) : inset + size * pivotValue[axis];
			anchorMinValue = min; anchorMaxValue = max; anchoredPos = pos; sizeDeltaValue = delta;
		}
		/// <summary>Corners in world space: bottom-left, top-left, top-right, bottom-right.</summary>
		public void GetWorldCorners(Vector3[] corners)
		{
			// A null array or one shorter than four throws here, unlike Unity, which logs an error
			// and returns without writing any corners.
			Rect r = rect;
			corners[0] = TransformPoint(new Vector3(r.xMin, r.yMin));
			corners[1] = TransformPoint(new Vector3(r.xMin, r.yMax));
			corners[2] = TransformPoint(new Vector3(r.xMax, r.yMax));
			corners[3] = TransformPoint(new Vector3(r.xMax, r.yMin));
		}

		internal override void CopyFrom(Transform src)
		{
			base.CopyFrom(src);
			RectTransform r = src as RectTransform;
			if (r == null) { localPosition = src.localPosition; return; }
			anchorMinValue = r.anchorMinValue; anchorMaxValue = r.anchorMaxValue; anchoredPos = r.anchoredPos;
			sizeDeltaValue = r.sizeDeltaValue; pivotValue = r.pivotValue; posZ = r.posZ;
		}
	}
}
