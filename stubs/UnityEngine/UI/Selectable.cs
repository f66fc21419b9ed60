// Stand-in for Unity's UI controls (UnityEngine.UI): Selectable (interactable, colour-tint and
// sprite-swap transitions, selection through the EventSystem), Button, Toggle, ToggleGroup, Slider,
// InputField, Dropdown and ScrollRect. Pointer handlers do what the engine's do; nothing is drawn.
// The UnityEvents of the controls are runtime-only, so an instantiated copy starts with its own.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, selectedColor, disabledColor;
		public float colorMultiplier, fadeDuration;
		public static ColorBlock defaultColorBlock
		{
			get
			{
				return new ColorBlock
				{
					normalColor = new Color32(255, 255, 255, 255), highlightedColor = new Color32(245, 245, 245, 255),
					pressedColor = new Color32(200, 200, 200, 255), selectedColor = new Color32(245, 245, 245, 255),
					disabledColor = new Color32(200, 200, 200, 128), colorMultiplier = 1, fadeDuration = 0.1f,
				};
			}
		}
	}

	[Serializable]
	public struct SpriteState
	{
		public Sprite highlightedSprite, pressedSprite, selectedSprite, disabledSprite;
	}

	[Serializable]
	public struct Navigation
	{
		public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
		public Mode mode;
		public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
	}

	public partial class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
	{
		public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }
		protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Selected = 3, Disabled = 4 }

		private static readonly List<Selectable> selectables = new List<Selectable>();
		[SerializeField] private Navigation m_Navigation = Navigation.defaultNavigation;
		[SerializeField] private Transition m_Transition = Transition.ColorTint;
		[SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
		[SerializeField] private SpriteState m_SpriteState;
		[SerializeField] private bool m_Interactable = true;
		[SerializeField] private Graphic m_TargetGraphic;
		[NonSerialized] private bool pointerInside, pointerDown, hasSelection;

		public static Selectable[] allSelectablesArray { get { return selectables.ToArray(); } }
		public static int allSelectableCount { get { return selectables.Count; } }
		public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
		public Transition transition { get { return m_Transition; } set { m_Transition = value; OnSetProperty(); } }
		public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; OnSetProperty(); } }
		public SpriteState spriteState { get { return m_SpriteState; } set { m_SpriteState = value; OnSetProperty(); } }
		public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; OnSetProperty(); } }
		public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
		public bool interactable
		{
			get { return m_Interactable; }
			set
			{
				if (m_Interactable == value) return;
				m_Interactable = value;
				if (!value && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) EventSystem.current.SetSelectedGameObject(null);
				OnSetProperty();
			}
		}

		/// <summary>Interactable, and no enabled CanvasGroup above (up to one that ignores its parents) forbids it.</summary>
		public virtual bool IsInteractable()
		{
			if (!m_Interactable) return false;
			for (Transform t = transform; t != null; t = t.parent)
				foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
				{
					if (!g.enabled) continue;
					if (!g.interactable) return false;
					if (g.ignoreParentGroups) return true;
				}
			return true;
		}

		protected override void Awake() { base.Awake(); if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); }
		protected override void OnEnable()
		{
			base.OnEnable();
			if (!selectables.Contains(this)) selectables.Add(this);
			if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) hasSelection = true;
			pointerDown = false;
			DoStateTransition(currentSelectionState, true);
		}
		protected override void OnDisable()
		{
			selectables.Remove(this);
			InstantClearState();
			base.OnDisable();
		}
		protected virtual void InstantClearState()
		{
			pointerInside = pointerDown = hasSelection = false;
			if (m_Transition == Transition.ColorTint && m_TargetGraphic != null) m_TargetGraphic.CrossFadeColor(Color.white, 0, true, true);
			else if (m_Transition == Transition.SpriteSwap && image != null) image.overrideSprite = null;
		}
		private void OnSetProperty() { DoStateTransition(currentSelectionState, false); }

		protected SelectionState currentSelectionState
		{
			get
			{
				if (!IsInteractable()) return SelectionState.Disabled;
				if (pointerDown) return SelectionState.Pressed;
				if (hasSelection) return SelectionState.Selected;
				if (pointerInside) return SelectionState.Highlighted;
				return SelectionState.Normal;
			}
		}
		protected bool IsHighlighted() { return IsActive() && IsInteractable() && pointerInside && !pointerDown && !hasSelection; }
		protected bool IsPressed() { return IsActive() && IsInteractable() && pointerDown; }

		/// <summary>Tints the target graphic (through its CanvasRenderer) or swaps the image's sprite for the state.</summary>
		protected virtual void DoStateTransition(SelectionState state, bool instant)
		{
			if (!gameObject.activeInHierarchy) return;
			Color tint;
			Sprite sprite;
			switch (state)
			{
				case SelectionState.Highlighted: tint = m_Colors.highlightedColor; sprite = m_SpriteState.highlightedSprite; break;
				case SelectionState.Pressed: tint = m_Colors.pressedColor; sprite = m_SpriteState.pressedSprite; break;
				case SelectionState.Selected: tint = m_Colors.selectedColor; sprite = m_SpriteState.selectedSprite; break;
				case SelectionState.Disabled: tint = m_Colors.disabledColor; sprite = m_SpriteState.disabledSprite; break;
				default: tint = m_Colors.normalColor; sprite = null; break;
			}
			if (m_Transition == Transition.ColorTint && m_TargetGraphic != null)
			{
				Color c = tint;
				c = new Color(c.r * m_Colors.colorMultiplier, c.g * m_Colors.colorMultiplier, c.b * m_Colors.colorMultiplier, c.a * m_Colors.colorMultiplier);
				m_TargetGraphic.CrossFadeColor(c, instant ? 0 : m_Colors.fadeDuration, true, true);
			}
			else if (m_Transition == Transition.SpriteSwap && image != null) image.overrideSprite = sprite;
		}
		private void Evaluate() { if (IsActive() && IsInteractable()) DoStateTransition(currentSelectionState, false); }

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			if (IsInteractable() && m_Navigation.mode != Navigation.Mode.None && EventSystem.current != null)
				EventSystem.current.SetSelectedGameObject(gameObject, eventData);
			pointerDown = true;
			Evaluate();
		}
		public virtual void OnPointerUp(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			pointerDown = false;
			Evaluate();
		}
		public virtual void OnPointerEnter(PointerEventData eventData) { pointerInside = true; Evaluate(); }
		public virtual void OnPointerExit(PointerEventData eventData) { pointerInside = false; Evaluate(); }
		public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; Evaluate(); }
		public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; Evaluate(); }
		/// <summary>Makes this the EventSystem's selection.</summary>
		public virtual void Select()
		{
			if (EventSystem.current == null || EventSystem.current.alreadySelecting) return;
			EventSystem.current.SetSelectedGameObject(gameObject);
		}
	}

	public partial class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		[NonSerialized] private ButtonClickedEvent m_OnClick;
		public ButtonClickedEvent onClick { get { return m_OnClick ?? (m_OnClick = new ButtonClickedEvent()); } set { m_OnClick = value; } }

		private void Press()
		{
			if (!IsActive() || !IsInteractable()) return;
			onClick.Invoke();
		}
		/// <summary>A left click on an active, interactable button invokes onClick.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			Press();
		}
		public virtual void OnSubmit(BaseEventData eventData) { Press(); }
	}

	public partial class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public enum ToggleTransition { None = 0, Fade = 1 }
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		public ToggleTransition toggleTransition = ToggleTransition.Fade;
		public Graphic graphic;
		[SerializeField] private ToggleGroup m_Group;
		[SerializeField] private bool m_IsOn;
		[NonSerialized] private ToggleEvent m_OnValueChanged;

		public ToggleEvent onValueChanged { get { return m_OnValueChanged ?? (m_OnValueChanged = new ToggleEvent()); } set { m_OnValueChanged = value; } }
		public ToggleGroup group { get { return m_Group; } set { SetToggleGroup(value, true); PlayEffect(true); } }
		public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
		public void SetIsOnWithoutNotify(bool value) { Set(value, false); }

		protected override void OnEnable()
		{
			base.OnEnable();
			SetToggleGroup(m_Group, false);
			PlayEffect(true);
		}
		protected override void OnDisable()
		{
			SetToggleGroup(null, false);
			base.OnDisable();
		}
		protected override void Start() { base.Start(); PlayEffect(true); }

		private void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
		{
			if (m_Group != null) m_Group.UnregisterToggle(this);
			if (setMemberValue) m_Group = newGroup;
			if (newGroup != null && IsActive()) newGroup.RegisterToggle(this);
			if (newGroup != null && m_IsOn && IsActive()) newGroup.NotifyToggleOn(this);
		}

		/// <summary>In a group, turning on switches the others off; the last one on stays on unless the
		/// group allows switching off.</summary>
		private void Set(bool value, bool sendCallback)
		{
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (m_Group != null && IsActive())
			{
				if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this, sendCallback);
				}
			}
			PlayEffect(toggleTransition == ToggleTransition.None);
			if (sendCallback) onValueChanged.Invoke(m_IsOn);
		}

		private void PlayEffect(bool instant)
		{
			if (graphic == null) return;
			graphic.CrossFadeAlpha(m_IsOn ? 1 : 0, instant ? 0 : 0.1f, true);
		}

		private void InternalToggle()
		{
			if (!IsActive() || !IsInteractable()) return;
			isOn = !isOn;
		}
		/// <summary>A left click flips isOn.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			InternalToggle();
		}
		public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
	}

	public partial class ToggleGroup : UIBehaviour
	{
		[SerializeField] private bool m_AllowSwitchOff;
		[NonSerialized] protected List<Toggle> m_Toggles = new List<Toggle>();

		public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

		protected override void Start() { EnsureValidState(); base.Start(); }
		protected override void OnEnable() { EnsureValidState(); base.OnEnable(); }

		private void ValidateToggleIsInGroup(Toggle toggle)
		{
			if (toggle == null || !m_Toggles.Contains(toggle))
				throw new ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", toggle, this));
		}
		/// <summary>Turns every other toggle of the group off.</summary>
		public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
		{
			ValidateToggleIsInGroup(toggle);
			foreach (Toggle t in m_Toggles.ToArray())
			{
				if (t == toggle) continue;
				if (sendCallback) t.isOn = false;
				else t.SetIsOnWithoutNotify(false);
			}
		}
		public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
		public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
		/// <summary>Without allowSwitchOff one toggle must be on (the first); never more than one.</summary>
		public void EnsureValidState()
		{
			if (!m_AllowSwitchOff && !AnyTogglesOn() && m_Toggles.Count != 0)
			{
				m_Toggles[0].isOn = true;
				NotifyToggleOn(m_Toggles[0]);
			}
			List<Toggle> on = new List<Toggle>(ActiveToggles());
			for (int i = 1; i < on.Count; i++) on[i].isOn = false;
		}
		public bool AnyTogglesOn() { return m_Toggles.Find(t => t.isOn) != null; }
		public IEnumerable<Toggle> ActiveToggles() { return m_Toggles.FindAll(t => t.isOn); }
		public Toggle GetFirstActiveToggle() { return m_Toggles.Find(t => t.isOn); }
		public void SetAllTogglesOff(bool sendCallback = true)
		{
			bool old = m_AllowSwitchOff;
			m_AllowSwitchOff = true;
			foreach (Toggle t in m_Toggles.ToArray())
			{
				if (sendCallback) t.isOn = false;
				else t.SetIsOnWithoutNotify(false);
			}
			m_AllowSwitchOff = old;
		}
	}

	public partial class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
	{
		public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
		[Serializable] public class SliderEvent : UnityEvent<float> { }

		[SerializeField] private RectTransform m_FillRect;
		[SerializeField] private RectTransform m_HandleRect;
		[SerializeField] private Direction m_Direction = Direction.LeftToRight;
		[SerializeField] private float m_MinValue;
		[SerializeField] private float m_MaxValue = 1;
		[SerializeField] private bool m_WholeNumbers;
		[SerializeField] protected float m_Value;
		[NonSerialized] private SliderEvent m_OnValueChanged;

		public RectTransform fillRect { get { return m_FillRect; } set { m_FillRect = value; UpdateVisuals(); } }
		public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; UpdateVisuals(); } }
		public Direction direction { get { return m_Direction; } set { m_Direction = value; UpdateVisuals(); } }
		public float minValue { get { return m_MinValue; } set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); UpdateVisuals(); } }
		public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); UpdateVisuals(); } }
		public bool wholeNumbers { get { return m_WholeNumbers; } set { if (m_WholeNumbers == value) return; m_WholeNumbers = value; Set(m_Value); UpdateVisuals(); } }
		public SliderEvent onValueChanged { get { return m_OnValueChanged ?? (m_OnValueChanged = new SliderEvent()); } set { m_OnValueChanged = value; } }
		/// <summary>Clamped to minValue..maxValue, rounded with wholeNumbers.</summary>
		public virtual float value { get { return m_WholeNumbers ? (float)Math.Round(m_Value) : m_Value; } set { Set(value); } }
		public virtual void SetValueWithoutNotify(float input) { Set(input, false); }
		public float normalizedValue
		{
			get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0 : Mathf.Clamp01((value - m_MinValue) / (m_MaxValue - m_MinValue)); }
			set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
		}
		private int Axis { get { return m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1; } }
		private bool Reverse { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }

		protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); UpdateVisuals(); }

		protected float ClampValue(float input)
		{
			float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
			return m_WholeNumbers ? (float)Math.Round(v) : v;
		}
		protected void Set(float input) { Set(input, true); }
		/// <summary>Stores the clamped value, moves fill and handle, and invokes onValueChanged when it changed.</summary>
		protected virtual void Set(float input, bool sendCallback)
		{
			float v = ClampValue(input);
			if (m_Value == v) return;
			m_Value = v;
			UpdateVisuals();
			if (sendCallback) onValueChanged.Invoke(v);
		}

		/// <summary>The fill rect spans to the value along the axis; the handle's anchors sit at it.</summary>
		private void UpdateVisuals()
		{
			int axis = Axis;
			float n = normalizedValue;
			if (m_FillRect != null)
			{
				Image fillImage = m_FillRect.GetComponent<Image>();
				Vector2 min = Vector2.zero, max = Vector2.one;
				if (fillImage != null && fillImage.type == Image.Type.Filled) fillImage.fillAmount = n;
				else if (Reverse) min[axis] = 1 - n;
				else max[axis] = n;
				m_FillRect.anchorMin = min;
				m_FillRect.anchorMax = max;
			}
			if (m_HandleRect != null)
			{
				Vector2 min = Vector2.zero, max = Vector2.one;
				min[axis] = max[axis] = Reverse ? 1 - n : n;
				m_HandleRect.anchorMin = min;
				m_HandleRect.anchorMax = max;
			}
		}

		private bool MayDrag(PointerEventData e) { return IsActive() && IsInteractable() && e.button == PointerEventData.InputButton.Left; }
		/// <summary>Sets the value from where the pointer lies along the handle's (or fill's) container.</summary>
		private void UpdateDrag(PointerEventData e, Camera cam)
		{
			RectTransform container = m_HandleRect != null ? m_HandleRect.parent as RectTransform : m_FillRect != null ? m_FillRect.parent as RectTransform : null;
			if (container == null) container = transform as RectTransform;
			int axis = Axis;
			Rect r = container.rect;
			if (r.size[axis] <= 0) return;
			Vector2 local;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(container, e.position, cam, out local)) return;
			float v = Mathf.Clamp01((local - r.position)[axis] / r.size[axis]);
			normalizedValue = Reverse ? 1 - v : v;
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
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
	}

	public partial class InputField : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
		public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
		public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
		public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] protected Text m_TextComponent;
		[SerializeField] protected Graphic m_Placeholder;
		[SerializeField] private ContentType m_ContentType = ContentType.Standard;
		[SerializeField] private InputType m_InputType = InputType.Standard;
		[SerializeField] private char m_AsteriskChar = '*';
		[SerializeField] private LineType m_LineType = LineType.SingleLine;
		[SerializeField] private CharacterValidation m_CharacterValidation = CharacterValidation.None;
		[SerializeField] private int m_CharacterLimit;
		[SerializeField] private bool m_ReadOnly;
		[SerializeField] protected string m_Text = "";
		[NonSerialized] private SubmitEvent m_OnEndEdit;
		[NonSerialized] private OnChangeEvent m_OnValueChanged;
		[NonSerialized] private bool focused;
		[NonSerialized] private int caret;

		public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
		public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; UpdateLabel(); } }
		public SubmitEvent onEndEdit { get { return m_OnEndEdit ?? (m_OnEndEdit = new SubmitEvent()); } set { m_OnEndEdit = value; } }
		public OnChangeEvent onValueChanged { get { return m_OnValueChanged ?? (m_OnValueChanged = new OnChangeEvent()); } set { m_OnValueChanged = value; } }
		public OnValidateInput onValidateInput { get; set; }
		public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }
		public bool readOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
		public char asteriskChar { get { return m_AsteriskChar; } set { m_AsteriskChar = value; UpdateLabel(); } }
		public LineType lineType { get { return m_LineType; } set { m_LineType = value; } }
		public bool multiLine { get { return m_LineType != LineType.SingleLine; } }
		public InputType inputType { get { return m_InputType; } set { m_InputType = value; UpdateLabel(); } }
		public CharacterValidation characterValidation { get { return m_CharacterValidation; } set { m_CharacterValidation = value; } }
		public bool isFocused { get { return focused; } }
		public int caretPosition { get { return caret; } set { caret = Mathf.Clamp(value, 0, m_Text.Length); } }
		/// <summary>Setting it sets the validation and input type that go with it.</summary>
		public ContentType contentType
		{
			get { return m_ContentType; }
			set
			{
				m_ContentType = value;
				switch (value)
				{
					case ContentType.Standard: case ContentType.Autocorrected: m_InputType = value == ContentType.Standard ? InputType.Standard : InputType.AutoCorrect; m_CharacterValidation = CharacterValidation.None; break;
					case ContentType.IntegerNumber: m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.Integer; break;
					case ContentType.DecimalNumber: m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.Decimal; break;
					case ContentType.Alphanumeric: m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.Alphanumeric; break;
					case ContentType.Name: m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.Name; break;
					case ContentType.EmailAddress: m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.EmailAddress; break;
					case ContentType.Password: m_LineType = LineType.SingleLine; m_InputType = InputType.Password; m_CharacterValidation = CharacterValidation.None; break;
					case ContentType.Pin: m_LineType = LineType.SingleLine; m_InputType = InputType.Password; m_CharacterValidation = CharacterValidation.Integer; break;
				}
				UpdateLabel();
			}
		}

		/// <summary>Setting it validates the characters, cuts it to characterLimit, updates the label and
		/// invokes onValueChanged when it changed.</summary>
		public string text { get { return m_Text; } set { SetText(value, true); } }
		public void SetTextWithoutNotify(string input) { SetText(input, false); }
		private void SetText(string value, bool sendCallback)
		{
			if (m_Text == value) return;
			value = (value ?? "").Replace("\0", "");
			if (m_LineType == LineType.SingleLine) value = value.Replace("\n", "").Replace("\t", "");
			if (onValidateInput != null || m_CharacterValidation != CharacterValidation.None)
			{
				OnValidateInput validator = onValidateInput ?? Validate;
				string result = "";
				foreach (char ch in value)
				{
					if (m_CharacterLimit > 0 && result.Length >= m_CharacterLimit) break;
					char c = validator(result, result.Length, ch);
					if (c != 0) result += c;
				}
				value = result;
			}
			else if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
			if (m_Text == value) { UpdateLabel(); return; }
			m_Text = value;
			caret = value.Length;
			UpdateLabel();
			if (sendCallback) onValueChanged.Invoke(m_Text);
		}

		/// <summary>The character as the validation lets it in, or 0 to drop it.</summary>
		protected char Validate(string text, int pos, char ch)
		{
			switch (m_CharacterValidation)
			{
				case CharacterValidation.Integer:
				case CharacterValidation.Decimal:
					if (ch >= '0' && ch <= '9') return ch;
					if (ch == '-' && pos == 0 && !text.Contains("-")) return ch;
					if (ch == '.' && m_CharacterValidation == CharacterValidation.Decimal && !text.Contains(".")) return ch;
					return '\0';
				case CharacterValidation.Alphanumeric:
					return char.IsLetterOrDigit(ch) && ch < 128 ? ch : '\0';
				case CharacterValidation.Name:
					if (char.IsLetter(ch)) return pos == 0 || text[pos - 1] == ' ' ? char.ToUpperInvariant(ch) : char.ToLowerInvariant(ch);
					if (ch == ' ' && pos > 0 && text[pos - 1] != ' ') return ch;
					if (ch == '\'' && pos > 0 && char.IsLetter(text[pos - 1]) && !text.Contains("'")) return ch;
					return '\0';
				case CharacterValidation.EmailAddress:
					if (char.IsLetterOrDigit(ch) && ch < 128) return ch;
					if (ch == '@' && !text.Contains("@")) return ch;
					if ("!#$%&'*+-/=?^_`{|}~".IndexOf(ch) >= 0) return ch;
					if (ch == '.' && pos > 0 && text[pos - 1] != '.') return ch;
					return '\0';
			}
			return ch;
		}

		private void UpdateLabel()
		{
			bool hidden = m_InputType == InputType.Password;
			if (m_TextComponent != null) m_TextComponent.text = hidden ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
			if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
		}
		public void ForceLabelUpdate() { UpdateLabel(); }

		protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
		protected override void OnDisable() { DeactivateInputField(); base.OnDisable(); }

		/// <summary>Starts editing (no keyboard exists here: a run sets text).</summary>
		public void ActivateInputField() { if (IsActive() && IsInteractable()) focused = true; }
		/// <summary>Ends editing; onEndEdit gets the text when it was being edited.</summary>
		public void DeactivateInputField()
		{
			if (!focused) return;
			focused = false;
			onEndEdit.Invoke(m_Text);
		}
		public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
		public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			ActivateInputField();
		}
		public virtual void OnSubmit(BaseEventData eventData)
		{
			if (!IsActive() || !IsInteractable()) return;
			if (focused) DeactivateInputField();
			else ActivateInputField();
		}
	}

	public partial class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
	{
		[Serializable]
		public class OptionData
		{
			[SerializeField] private string m_Text;
			[SerializeField] private Sprite m_Image;
			public OptionData() { }
			public OptionData(string text) { m_Text = text; }
			public OptionData(Sprite image) { m_Image = image; }
			public OptionData(string text, Sprite image) { m_Text = text; m_Image = image; }
			public string text { get { return m_Text; } set { m_Text = value; } }
			public Sprite image { get { return m_Image; } set { m_Image = value; } }
		}
		[Serializable] public class DropdownEvent : UnityEvent<int> { }

		[SerializeField] private RectTransform m_Template;
		[SerializeField] private Text m_CaptionText;
		[SerializeField] private Image m_CaptionImage;
		[SerializeField] private Text m_ItemText;
		[SerializeField] private Image m_ItemImage;
		[SerializeField] private int m_Value;
		[SerializeField] private List<OptionData> m_Options = new List<OptionData>();
		[NonSerialized] private DropdownEvent m_OnValueChanged;
		[NonSerialized] private GameObject list;
		[NonSerialized] private readonly List<Toggle> items = new List<Toggle>();

		public RectTransform template { get { return m_Template; } set { m_Template = value; } }
		public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }
		public Image captionImage { get { return m_CaptionImage; } set { m_CaptionImage = value; RefreshShownValue(); } }
		public Text itemText { get { return m_ItemText; } set { m_ItemText = value; } }
		public Image itemImage { get { return m_ItemImage; } set { m_ItemImage = value; } }
		public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }
		public DropdownEvent onValueChanged { get { return m_OnValueChanged ?? (m_OnValueChanged = new DropdownEvent()); } set { m_OnValueChanged = value; } }
		/// <summary>Clamped to the options; a change refreshes the caption and invokes onValueChanged.</summary>
		public int value { get { return m_Value; } set { Set(value, true); } }
		public void SetValueWithoutNotify(int input) { Set(input, false); }
		/// <summary>Whether the option list is open (a stand-in extra).</summary>
		public bool expanded { get { return list != null; } }

		private void Set(int v, bool sendCallback)
		{
			if (v == m_Value || m_Options.Count == 0) return;
			m_Value = Mathf.Clamp(v, 0, m_Options.Count - 1);
			RefreshShownValue();
			if (sendCallback) onValueChanged.Invoke(m_Value);
		}

		protected override void Start() { base.Start(); RefreshShownValue(); }
		protected override void OnDisable() { ImmediateDestroyList(); base.OnDisable(); }

		/// <summary>Shows the selected option's text and image in the caption.</summary>
		public void RefreshShownValue()
		{
			OptionData data = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)] : new OptionData();
			if (m_CaptionText != null) m_CaptionText.text = data.text ?? "";
			if (m_CaptionImage != null)
			{
				m_CaptionImage.sprite = data.image;
				m_CaptionImage.enabled = m_CaptionImage.sprite != null;
			}
		}
		public void AddOptions(List<OptionData> options) { m_Options.AddRange(options); RefreshShownValue(); }
		public void AddOptions(List<string> options) { foreach (string s in options) m_Options.Add(new OptionData(s)); RefreshShownValue(); }
		public void AddOptions(List<Sprite> options) { foreach (Sprite s in options) m_Options.Add(new OptionData(s)); RefreshShownValue(); }
		public void ClearOptions() { m_Options.Clear(); m_Value = 0; RefreshShownValue(); }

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
				Image background = go.AddComponent<Image>();
				Toggle toggle = go.AddComponent<Toggle>();
				toggle.targetGraphic = background;
				GameObject label = new GameObject("Item Label", typeof(RectTransform));
				RectTransform lr = (RectTransform)label.transform;
				lr.SetParent(rt, false);
				lr.anchorMin = Vector2.zero;
				lr.anchorMax = Vector2.one;
				lr.sizeDelta = Vector2.zero;
				Text text = label.AddComponent<Text>();
				text.raycastTarget = false;
				text.text = m_Options[i].text;
				if (m_ItemText != null) { text.font = m_ItemText.font; text.fontSize = m_ItemText.fontSize; text.color = m_ItemText.color; text.alignment = m_ItemText.alignment; }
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
		public virtual void OnSubmit(BaseEventData eventData) { Show(); }
		public virtual void OnCancel(BaseEventData eventData) { Hide(); }
	}

	[RequireComponent(typeof(RectTransform))]
	public partial class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, ICanvasElement, ILayoutElement, ILayoutGroup
	{
		public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
		[Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

		private struct Box
		{
			public Vector2 min, max;
			public Vector2 size { get { return max - min; } }
			public bool Same(Box o) { return min == o.min && max == o.max; }
		}

		[SerializeField] private RectTransform m_Content;
		[SerializeField] private bool m_Horizontal = true;
		[SerializeField] private bool m_Vertical = true;
		[SerializeField] private MovementType m_MovementType = MovementType.Elastic;
		[SerializeField] private float m_Elasticity = 0.1f;
		[SerializeField] private bool m_Inertia = true;
		[SerializeField] private float m_DecelerationRate = 0.135f;
		[SerializeField] private float m_ScrollSensitivity = 1;
		[SerializeField] private RectTransform m_Viewport;
		[NonSerialized] private ScrollRectEvent m_OnValueChanged;
		[NonSerialized] private Vector2 pointerStart, contentStart, m_Velocity, prevPosition;
		[NonSerialized] private bool dragging, scrolling;
		[NonSerialized] private Box viewBounds, contentBounds, prevViewBounds, prevContentBounds;

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
		public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
		public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
		public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
		public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
		public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged ?? (m_OnValueChanged = new ScrollRectEvent()); } set { m_OnValueChanged = value; } }
		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

		public override bool IsActive() { return base.IsActive() && m_Content != null; }
		protected override void OnEnable() { base.OnEnable(); dragging = false; }
		protected override void OnDisable() { dragging = false; scrolling = false; velocity = Vector2.zero; base.OnDisable(); }

		public virtual void Rebuild(CanvasUpdate executing) { if (executing == CanvasUpdate.PostLayout) { UpdateBounds(); UpdatePrevData(); } }
		public virtual void LayoutComplete() { }
		public virtual void GraphicUpdateComplete() { }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		public virtual float minWidth { get { return -1; } }
		public virtual float preferredWidth { get { return -1; } }
		public virtual float flexibleWidth { get { return -1; } }
		public virtual float minHeight { get { return -1; } }
		public virtual float preferredHeight { get { return -1; } }
		public virtual float flexibleHeight { get { return -1; } }
		public virtual int layoutPriority { get { return -1; } }
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { UpdateBounds(); }

		public virtual void StopMovement() { velocity = Vector2.zero; }

		/// <summary>0 when the content's left (bottom) edge is at the view's, 1 at the other end.</summary>
		public Vector2 normalizedPosition
		{
			get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
			set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
		}
		public float horizontalNormalizedPosition { get { return GetNormalizedPosition(0); } set { SetNormalizedPosition(value, 0); } }
		public float verticalNormalizedPosition { get { return GetNormalizedPosition(1); } set { SetNormalizedPosition(value, 1); } }
		private float GetNormalizedPosition(int axis)
		{
			UpdateBounds();
			float content = contentBounds.size[axis], view = viewBounds.size[axis];
			if (content <= view || Mathf.Approximately(content, view)) return viewBounds.min[axis] > contentBounds.min[axis] ? 1 : 0;
			return (viewBounds.min[axis] - contentBounds.min[axis]) / (content - view);
		}
		protected virtual void SetNormalizedPosition(float value, int axis)
		{
			if (m_Content == null) return;
			UpdateBounds();
			float hidden = contentBounds.size[axis] - viewBounds.size[axis];
			float contentMin = viewBounds.min[axis] - value * hidden;
			Vector3 local = m_Content.localPosition;
			float target = local[axis] + contentMin - contentBounds.min[axis];
			if (Mathf.Abs(local[axis] - target) > 0.01f)
			{
				local[axis] = target;
				m_Content.localPosition = local;
				Vector2 v = velocity;
				v[axis] = 0;
				velocity = v;
				UpdateBounds();
			}
		}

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
			if (m_MovementType == MovementType.Unrestricted) return offset;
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
		private void UpdatePrevData()
		{
			prevPosition = m_Content == null ? Vector2.zero : m_Content.anchoredPosition;
			prevViewBounds = viewBounds;
			prevContentBounds = contentBounds;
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
			if (m_MovementType == MovementType.Elastic)
			{
				if (offset.x != 0) position.x = position.x - RubberDelta(offset.x, viewBounds.size.x);
				if (offset.y != 0) position.y = position.y - RubberDelta(offset.y, viewBounds.size.y);
			}
			SetContentAnchoredPosition(position);
		}
		public virtual void OnScroll(PointerEventData data)
		{
			if (!IsActive()) return;
			UpdateBounds();
			Vector2 delta = data.scrollDelta;
			delta.y *= -1;
			if (m_Vertical && !m_Horizontal)
			{
				if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) delta.y = delta.x;
				delta.x = 0;
			}
			if (m_Horizontal && !m_Vertical)
			{
				if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) delta.x = delta.y;
				delta.y = 0;
			}
			if (data.IsScrolling()) scrolling = true;
			Vector2 position = m_Content.anchoredPosition + delta * m_ScrollSensitivity;
			if (m_MovementType == MovementType.Clamped) position += CalculateOffset(position - m_Content.anchoredPosition);
			SetContentAnchoredPosition(position);
			UpdateBounds();
		}

		/// <summary>Each frame: elastic return or inertia after a drag, clamping, and onValueChanged when
		/// the position or bounds changed.</summary>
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
					if (m_MovementType == MovementType.Elastic && offset[axis] != 0)
					{
						float speed = v[axis];
						float smooth = scrolling ? m_Elasticity * 3 : m_Elasticity;
						position[axis] = Mathf.SmoothDamp(m_Content.anchoredPosition[axis], m_Content.anchoredPosition[axis] + offset[axis], ref speed, smooth, float.PositiveInfinity, dt);
						if (Mathf.Abs(speed) < 1) speed = 0;
						v[axis] = speed;
					}
					else if (m_Inertia)
					{
						v[axis] *= Mathf.Pow(m_DecelerationRate, dt);
						if (Mathf.Abs(v[axis]) < 1) v[axis] = 0;
						position[axis] += v[axis] * dt;
					}
					else v[axis] = 0;
				}
				velocity = v;
				if (m_MovementType == MovementType.Clamped)
				{
					offset = CalculateOffset(position - m_Content.anchoredPosition);
					position += offset;
				}
				SetContentAnchoredPosition(position);
			}
			if (dragging && m_Inertia && dt > 0)
			{
				Vector2 newVelocity = (m_Content.anchoredPosition - prevPosition) / dt;
				velocity = Vector2.Lerp(velocity, newVelocity, dt * 10);
			}
			if (!viewBounds.Same(prevViewBounds) || !contentBounds.Same(prevContentBounds) || m_Content.anchoredPosition != prevPosition)
			{
				onValueChanged.Invoke(normalizedPosition);
				UpdatePrevData();
			}
			scrolling = false;
		}
	}
}
