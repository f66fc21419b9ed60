// Stand-in for Unity's UI controls (UnityEngine.UI): Selectable (selection through the EventSystem),
// Button, Toggle, ToggleGroup, Slider, InputField, Dropdown and ScrollRect. Pointer handlers do what
// the engine's do; nothing is drawn (no colour or sprite transitions).
// The UnityEvents of the controls are runtime-only, so an instantiated copy starts with its own.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public partial class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, ISelectHandler
	{
		[SerializeField] private bool m_Interactable = true;

		public virtual bool IsInteractable() { return m_Interactable; }

		/// <summary>A left press on an interactable control selects it.</summary>
		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			if (IsInteractable() && EventSystem.current != null)
				EventSystem.current.SetSelectedGameObject(gameObject, eventData);
		}
		public virtual void OnPointerUp(PointerEventData eventData) { }
		public virtual void OnSelect(BaseEventData eventData) { }
		/// <summary>Makes this the EventSystem's selection.</summary>
		public virtual void Select()
		{
			if (EventSystem.current == null || EventSystem.current.alreadySelecting) return;
			EventSystem.current.SetSelectedGameObject(gameObject);
		}
	}

	public partial class Button : Selectable, IPointerClickHandler
	{
		[NonSerialized] private UnityEvent m_OnClick;
		public UnityEvent onClick { get { return m_OnClick ?? (m_OnClick = new UnityEvent()); } set { m_OnClick = value; } }

		/// <summary>A left click on an active, interactable button invokes onClick.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			if (!IsActive() || !IsInteractable()) return;
			onClick.Invoke();
		}
	}

	public partial class Toggle : Selectable, IPointerClickHandler
	{
		[SerializeField] private ToggleGroup m_Group;
		[SerializeField] private bool m_IsOn;
		[NonSerialized] private UnityEvent<bool> m_OnValueChanged;

		public UnityEvent<bool> onValueChanged { get { return m_OnValueChanged ?? (m_OnValueChanged = new UnityEvent<bool>()); } set { m_OnValueChanged = value; } }
		public ToggleGroup group { get { return m_Group; } set { SetToggleGroup(value, true); } }
		public bool isOn { get { return m_IsOn; } set { Set(value); } }

		protected override void OnEnable()
		{
			base.OnEnable();
			SetToggleGroup(m_Group, false);
		}
		protected override void OnDisable()
		{
			SetToggleGroup(null, false);
			base.OnDisable();
		}

		private void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
		{
			if (m_Group != null) m_Group.UnregisterToggle(this);
			if (setMemberValue) m_Group = newGroup;
			if (newGroup != null && IsActive()) newGroup.RegisterToggle(this);
			if (newGroup != null && m_IsOn && IsActive()) newGroup.NotifyToggleOn(this);
		}

		/// <summary>In a group, turning on switches the others off, and the last one on stays on.</summary>
		private void Set(bool value)
		{
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (m_Group != null && IsActive())
			{
				if (m_IsOn || !m_Group.AnyTogglesOn())
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this);
				}
			}
			onValueChanged.Invoke(m_IsOn);
		}

		/// <summary>A left click on an active, interactable toggle flips isOn.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			if (!IsActive() || !IsInteractable()) return;
			isOn = !isOn;
		}
	}

	public partial class ToggleGroup : UIBehaviour
	{
		[NonSerialized] protected List<Toggle> m_Toggles = new List<Toggle>();

		protected override void Start() { EnsureValidState(); base.Start(); }
		protected override void OnEnable() { EnsureValidState(); base.OnEnable(); }

		/// <summary>Turns every other toggle of the group off.</summary>
		public void NotifyToggleOn(Toggle toggle)
		{
			if (toggle == null || !m_Toggles.Contains(toggle))
				throw new ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", toggle, this));
			foreach (Toggle t in m_Toggles.ToArray())
				if (t != toggle) t.isOn = false;
		}
		public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
		public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
		/// <summary>One toggle must be on (the first when none is); never more than one.</summary>
		public void EnsureValidState()
		{
			if (!AnyTogglesOn() && m_Toggles.Count != 0)
			{
				m_Toggles[0].isOn = true;
				NotifyToggleOn(m_Toggles[0]);
			}
			List<Toggle> on = m_Toggles.FindAll(t => t.isOn);
			for (int i = 1; i < on.Count; i++) on[i].isOn = false;
		}
		public bool AnyTogglesOn() { return m_Toggles.Find(t => t.isOn) != null; }
	}

	/// <summary>A left-to-right slider: pressing or dragging sets the value from where the pointer lies.</summary>
	public partial class Slider : Selectable, IDragHandler
	{
		[SerializeField] private float m_MinValue;
		[SerializeField] private float m_MaxValue = 1;
		[SerializeField] protected float m_Value;

		public float minValue { get { return m_MinValue; } set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value, true); } }
		public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value, true); } }
		/// <summary>Clamped to minValue..maxValue.</summary>
		public virtual float value { get { return m_Value; } set { Set(value, true); } }
		public float normalizedValue
		{
			get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0 : Mathf.Clamp01((value - m_MinValue) / (m_MaxValue - m_MinValue)); }
			set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
		}

		protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); }

		/// <summary>Stores the clamped value (no onValueChanged event here: nothing listens to one; a
		/// subclass reports changes by overriding this).</summary>
		protected virtual void Set(float input, bool sendCallback)
		{
			m_Value = Mathf.Clamp(input, m_MinValue, m_MaxValue);
		}

		private bool MayDrag(PointerEventData e) { return IsActive() && IsInteractable() && e.button == PointerEventData.InputButton.Left; }
		/// <summary>Sets the value from where the pointer lies across the slider's rect.</summary>
		private void UpdateDrag(PointerEventData e, Camera cam)
		{
			RectTransform container = transform as RectTransform;
			Rect r = container.rect;
			if (r.width <= 0) return;
			Vector2 local;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(container, e.position, cam, out local)) return;
			normalizedValue = Mathf.Clamp01((local.x - r.x) / r.width);
		}
		public override void OnPointerDown(PointerEventData eventData)
		{
			if (!MayDrag(eventData)) return;
			base.OnPointerDown(eventData);
			UpdateDrag(eventData, eventData.pressEventCamera);
		}
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!MayDrag(eventData)) return;
			UpdateDrag(eventData, eventData.pressEventCamera);
		}
	}

	public partial class InputField : Selectable
	{
		[SerializeField] private int m_CharacterLimit;
		[SerializeField] protected string m_Text = "";
		[NonSerialized] private UnityEvent<string> m_OnValueChanged;

		public UnityEvent<string> onValueChanged { get { return m_OnValueChanged ?? (m_OnValueChanged = new UnityEvent<string>()); } set { m_OnValueChanged = value; } }
		public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }
		/// <summary>Single-line: setting it drops line breaks and tabs, cuts it to characterLimit (0: no
		/// limit), and invokes onValueChanged when it changed.</summary>
		public string text
		{
			get { return m_Text; }
			set
			{
				value = (value ?? "").Replace("\0", "").Replace("\n", "").Replace("\t", "");
				if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
				if (m_Text == value) return;
				m_Text = value;
				onValueChanged.Invoke(m_Text);
			}
		}
	}

	public partial class Dropdown : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class OptionData
		{
			[SerializeField] private string m_Text;
			public OptionData(string text) { m_Text = text; }
			public string text { get { return m_Text; } set { m_Text = value; } }
		}

		[SerializeField] private int m_Value;
		[SerializeField] private List<OptionData> m_Options = new List<OptionData>();
		[NonSerialized] private GameObject list;
		[NonSerialized] private readonly List<Toggle> items = new List<Toggle>();

		public List<OptionData> options { get { return m_Options; } }
		/// <summary>Clamped to the options.</summary>
		public int value
		{
			get { return m_Value; }
			set { if (m_Options.Count > 0) m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1); }
		}

		protected override void OnDisable() { ImmediateDestroyList(); base.OnDisable(); }

		/// <summary>Shows the selected option in the caption; there is no caption Text here, so nothing changes.</summary>
		public void RefreshShownValue() { }

		/// <summary>Opens the list: a child "Dropdown List" below the dropdown with one item per option, each
		/// a Toggle on an Image (on for the selected one) with a Text child; clicking an item selects it.</summary>
		public void Show()
		{
			if (!IsActive() || !IsInteractable() || list != null) return;
			RectTransform own = transform as RectTransform;
			float itemHeight = own != null && own.rect.height > 0 ? own.rect.height : 20;
			list = new GameObject("Dropdown List", typeof(RectTransform));
			RectTransform lrt = (RectTransform)list.transform;
			lrt.SetParent(transform, false);
			lrt.anchorMin = new Vector2(0, 0);
			lrt.anchorMax = new Vector2(1, 0);
			lrt.pivot = new Vector2(0.5f, 1);
			lrt.anchoredPosition = Vector2.zero;
			lrt.sizeDelta = new Vector2(0, itemHeight * m_Options.Count);
			items.Clear();
			for (int i = 0; i < m_Options.Count; i++)
			{
				GameObject go = new GameObject("Item " + i + ": " + m_Options[i].text, typeof(RectTransform));
				RectTransform rt = (RectTransform)go.transform;
				rt.SetParent(lrt, false);
				rt.anchorMin = new Vector2(0, 1);
				rt.anchorMax = new Vector2(1, 1);
				rt.pivot = new Vector2(0.5f, 1);
				rt.sizeDelta = new Vector2(0, itemHeight);
				rt.anchoredPosition = new Vector2(0, -itemHeight * i);
				go.AddComponent<Image>();
				Toggle toggle = go.AddComponent<Toggle>();
				GameObject label = new GameObject("Item Label", typeof(RectTransform));
				RectTransform lr = (RectTransform)label.transform;
				lr.SetParent(rt, false);
				lr.anchorMin = Vector2.zero;
				lr.anchorMax = Vector2.one;
				lr.sizeDelta = Vector2.zero;
				Text text = label.AddComponent<Text>();
				text.raycastTarget = false;
				text.text = m_Options[i].text;
				toggle.isOn = i == m_Value;
				toggle.onValueChanged.AddListener(on => OnSelectItem(toggle));
				items.Add(toggle);
			}
		}

		private void OnSelectItem(Toggle toggle)
		{
			if (!toggle.isOn) toggle.isOn = true;
			int index = items.IndexOf(toggle);
			if (index < 0) return;
			value = index;
			Hide();
		}

		/// <summary>Closes the list (destroyed at the end of the frame) and selects the dropdown again.</summary>
		public void Hide()
		{
			if (list != null)
			{
				Destroy(list);
				list = null;
				items.Clear();
			}
			Select();
		}
		private void ImmediateDestroyList()
		{
			if (list != null) DestroyImmediate(list);
			list = null;
			items.Clear();
		}

		public virtual void OnPointerClick(PointerEventData eventData) { Show(); }
	}

	/// <summary>Dragging moves the content with the pointer (elastic past the edges); after a release
	/// the content glides on (inertia) and springs back inside the view.</summary>
	[RequireComponent(typeof(RectTransform))]
	public partial class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
	{
		private struct Box
		{
			public Vector2 min, max;
			public Vector2 size { get { return max - min; } }
		}

		[SerializeField] private RectTransform m_Content;
		[SerializeField] private bool m_Horizontal = true;
		[SerializeField] private bool m_Vertical = true;
		private const float Elasticity = 0.1f, DecelerationRate = 0.135f;
		[NonSerialized] private Vector2 pointerStart, contentStart, velocity, prevPosition;
		[NonSerialized] private bool dragging;
		[NonSerialized] private Box viewBounds, contentBounds;

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		protected RectTransform viewRect { get { return (RectTransform)transform; } }

		public override bool IsActive() { return base.IsActive() && m_Content != null; }
		protected override void OnEnable() { base.OnEnable(); dragging = false; }
		protected override void OnDisable() { dragging = false; velocity = Vector2.zero; base.OnDisable(); }

		/// <summary>The view's rect and the content's corners in the view's space; content smaller than
		/// the view is grown to it around its pivot.</summary>
		protected void UpdateBounds()
		{
			Rect r = viewRect.rect;
			viewBounds = new Box { min = r.min, max = r.max };
			if (m_Content == null) { contentBounds = new Box(); return; }
			Vector3[] corners = new Vector3[4];
			m_Content.GetWorldCorners(corners);
			Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = new Vector2(float.MinValue, float.MinValue);
			foreach (Vector3 c in corners)
			{
				Vector2 p = viewRect.InverseTransformPoint(c);
				min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
				max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
			}
			Vector2 size = max - min, center = (min + max) * 0.5f, pivot = m_Content.pivot, excess = viewBounds.size - size;
			for (int axis = 0; axis < 2; axis++)
			{
				if (excess[axis] <= 0) continue;
				center[axis] -= excess[axis] * (pivot[axis] - 0.5f);
				size[axis] = viewBounds.size[axis];
			}
			contentBounds = new Box { min = center - size * 0.5f, max = center + size * 0.5f };
		}

		/// <summary>How far the content, moved by delta, must move back to stay within the view.</summary>
		private Vector2 CalculateOffset(Vector2 delta)
		{
			Vector2 offset = Vector2.zero;
			Vector2 min = contentBounds.min + delta, max = contentBounds.max + delta;
			for (int axis = 0; axis < 2; axis++)
			{
				if (axis == 0 ? !m_Horizontal : !m_Vertical) continue;
				float minOffset = viewBounds.min[axis] - min[axis], maxOffset = viewBounds.max[axis] - max[axis];
				if (minOffset < -0.001f) offset[axis] = minOffset;
				else if (maxOffset > 0.001f) offset[axis] = maxOffset;
			}
			return offset;
		}
		private static float RubberDelta(float overStretching, float viewSize)
		{
			return (1 - 1 / (Mathf.Abs(overStretching) * 0.55f / viewSize + 1)) * viewSize * Mathf.Sign(overStretching);
		}
		protected virtual void SetContentAnchoredPosition(Vector2 position)
		{
			if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
			if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
			if (position == m_Content.anchoredPosition) return;
			m_Content.anchoredPosition = position;
			UpdateBounds();
		}
		public virtual void OnInitializePotentialDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			velocity = Vector2.zero;
		}
		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
			UpdateBounds();
			pointerStart = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out pointerStart);
			contentStart = m_Content.anchoredPosition;
			dragging = true;
		}
		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			dragging = false;
		}
		/// <summary>Moves the content with the pointer; past the edges an elastic rect stretches less.</summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
			Vector2 local;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out local)) return;
			UpdateBounds();
			Vector2 position = contentStart + (local - pointerStart);
			Vector2 offset = CalculateOffset(position - m_Content.anchoredPosition);
			position += offset;
			if (offset.x != 0) position.x = position.x - RubberDelta(offset.x, viewBounds.size.x);
			if (offset.y != 0) position.y = position.y - RubberDelta(offset.y, viewBounds.size.y);
			SetContentAnchoredPosition(position);
		}
		/// <summary>Each frame: elastic return or inertia after a drag.</summary>
		protected virtual void LateUpdate()
		{
			if (m_Content == null) return;
			UpdateBounds();
			float dt = Time.unscaledDeltaTime;
			Vector2 offset = CalculateOffset(Vector2.zero);
			if (!dragging && (offset != Vector2.zero || velocity != Vector2.zero))
			{
				Vector2 position = m_Content.anchoredPosition;
				Vector2 v = velocity;
				for (int axis = 0; axis < 2; axis++)
				{
					if (offset[axis] != 0)
					{
						float speed = v[axis];
						position[axis] = Mathf.SmoothDamp(m_Content.anchoredPosition[axis], m_Content.anchoredPosition[axis] + offset[axis], ref speed, Elasticity, float.PositiveInfinity, dt);
						if (Mathf.Abs(speed) < 1) speed = 0;
						v[axis] = speed;
					}
					else
					{
						v[axis] *= Mathf.Pow(DecelerationRate, dt);
						if (Mathf.Abs(v[axis]) < 1) v[axis] = 0;
						position[axis] += v[axis] * dt;
					}
				}
				velocity = v;
				SetContentAnchoredPosition(position);
			}
			if (dragging && dt > 0)
			{
				Vector2 newVelocity = (m_Content.anchoredPosition - prevPosition) / dt;
				velocity = Vector2.Lerp(velocity, newVelocity, dt * 10);
			}
			prevPosition = m_Content.anchoredPosition;
		}
	}
}
