// Stand-in for Unity's event system (UnityEngine.EventSystems): UIBehaviour, EventSystem (current,
// selection, RaycastAll over the raycasters sorted top-most first), the event data, RaycastResult,
// BaseRaycaster, the handler interfaces, ExecuteEvents, and StandaloneInputModule turning the touches
// and mouse that the host feeds into Input into pointer events (down, up, click, drag).
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	/// <summary>Base of the UI behaviours: the messages as protected virtuals.</summary>
	public abstract partial class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }
		public virtual bool IsActive() { return isActiveAndEnabled; }
		protected virtual void OnRectTransformDimensionsChange() { }
		protected virtual void OnTransformParentChanged() { }
		public bool IsDestroyed() { return this == null; }
		internal void SendRectTransformDimensionsChange() { OnRectTransformDimensionsChange(); }
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }

	public abstract class AbstractEventData
	{
		protected bool m_Used;
		public virtual void Reset() { m_Used = false; }
		public virtual void Use() { m_Used = true; }
		public virtual bool used { get { return m_Used; } }
	}

	public class BaseEventData : AbstractEventData
	{
		/// <summary>
		/// The event system argument is dropped in this stub, whereas Unity's BaseEventData keeps
		/// it for its currentInputModule and selectedObject members.
		/// </summary>
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		/// <summary>
		/// useDragThreshold starts false here, unlike Unity's constructor, which sets it true;
		/// Press sets it true before any drag is checked.
		/// </summary>
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { eligibleForClick = false; pointerId = -1; }

		public GameObject pointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
		public RaycastResult pointerPressRaycast { get; set; }
		public bool eligibleForClick { get; set; }
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public bool useDragThreshold { get; set; }
		public bool dragging { get; set; }
		public InputButton button { get; set; }
		public Camera pressEventCamera { get { return pointerPressRaycast.module == null ? null : pointerPressRaycast.module.eventCamera; } }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
		public BaseRaycaster module;
		public float distance;
		public float index;
		public int depth;
		public int sortingOrder;
	}

	/// <summary>Finds what lies under a pointer; the enabled ones are kept in a list for EventSystem.RaycastAll.</summary>
	public abstract class BaseRaycaster : UIBehaviour
	{
		internal static readonly List<BaseRaycaster> all = new List<BaseRaycaster>();
		public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
		public abstract Camera eventCamera { get; }
		public virtual int sortOrderPriority { get { return int.MinValue; } }
		public virtual int renderOrderPriority { get { return int.MinValue; } }
		public BaseRaycaster rootRaycaster
		{
			get
			{
				BaseRaycaster root = this;
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					BaseRaycaster r = t.GetComponent<BaseRaycaster>();
					if (r != null) root = r;
				}
				return root;
			}
		}
		protected override void OnEnable() { base.OnEnable(); if (!all.Contains(this)) all.Add(this); }
		protected override void OnDisable() { all.Remove(this); base.OnDisable(); }
	}

	public partial class EventSystem : UIBehaviour
	{
		private static readonly List<EventSystem> systems = new List<EventSystem>();
		[NonSerialized] private GameObject selected;
		[NonSerialized] private bool selecting;
		public int pixelDragThreshold = 10;

		/// <summary>The first enabled EventSystem.</summary>
		public static EventSystem current { get { return systems.Count > 0 ? systems[0] : null; } }
		public GameObject currentSelectedGameObject { get { return selected; } }
		public bool alreadySelecting { get { return selecting; } }
		/// <summary>
		/// Gives the first BaseInputModule on the object whether it is enabled or not, unlike
		/// Unity, which returns the module it last activated.
		/// </summary>
		public BaseInputModule currentInputModule { get { return GetComponent<BaseInputModule>(); } }

		protected override void OnEnable() { base.OnEnable(); if (!systems.Contains(this)) systems.Add(this); }
		protected override void OnDisable() { systems.Remove(this); base.OnDisable(); }
		protected virtual void Update()
		{
			if (current != this) return;
			BaseInputModule module = currentInputModule;
			if (module != null && module.isActiveAndEnabled) module.Process();
		}

		public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }
		/// <summary>Sends OnSelect to the new selection.</summary>
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			// Only the new selection gets OnSelect here; Unity first sends OnDeselect to the
			// previous selection.
			if (selecting)
			{
				Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
				return;
			}
			selecting = true;
			try
			{
				if (selected == this.selected) return;
				this.selected = selected;
				ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
			}
			finally { selecting = false; }
		}

		/// <summary>Every enabled raycaster's hits under the pointer, top-most first.</summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			foreach (BaseRaycaster r in BaseRaycaster.all.ToArray())
				if (r != null && r.IsActive()) r.Raycast(eventData, raycastResults);
			for (int i = 0; i < raycastResults.Count; i++)
			{
				RaycastResult res = raycastResults[i];
				res.index = i;
				raycastResults[i] = res;
			}
			raycastResults.Sort(Compare);
		}

		private static int Compare(RaycastResult a, RaycastResult b)
		{
			// Skips the sorting-layer comparison that Unity makes before sortingOrder, so hits on
			// different sorting layers go straight to the sortingOrder test.
			if (a.module != b.module)
			{
				Camera ca = a.module.eventCamera, cb = b.module.eventCamera;
				if (ca != null && cb != null && ca.depth != cb.depth) return cb.depth.CompareTo(ca.depth);
				if (a.module.sortOrderPriority != b.module.sortOrderPriority) return b.module.sortOrderPriority.CompareTo(a.module.sortOrderPriority);
				if (a.module.renderOrderPriority != b.module.renderOrderPriority) return b.module.renderOrderPriority.CompareTo(a.module.renderOrderPriority);
			}
			if (a.sortingOrder != b.sortingOrder) return b.sortingOrder.CompareTo(a.sortingOrder);
			if (a.depth != b.depth && a.module.rootRaycaster == b.module.rootRaycaster) return b.depth.CompareTo(a.depth);
			if (a.distance != b.distance) return a.distance.CompareTo(b.distance);
			return a.index.CompareTo(b.index);
		}
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		private static T ValidateEventData<T>(BaseEventData data) where T : class
		{
			if (!(data is T)) throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data == null ? "null" : data.GetType().Name, typeof(T)));
			return data as T;
		}

		public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown(ValidateEventData<PointerEventData>(e));
		public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp(ValidateEventData<PointerEventData>(e));
		public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, e) => h.OnPointerClick(ValidateEventData<PointerEventData>(e));
		public static readonly EventFunction<IInitializePotentialDragHandler> initializePotentialDrag = (h, e) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(e));
		public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, e) => h.OnBeginDrag(ValidateEventData<PointerEventData>(e));
		public static readonly EventFunction<IDragHandler> dragHandler = (h, e) => h.OnDrag(ValidateEventData<PointerEventData>(e));
		public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, e) => h.OnEndDrag(ValidateEventData<PointerEventData>(e));
		public static readonly EventFunction<ISelectHandler> selectHandler = (h, e) => h.OnSelect(e);

		/// <summary>The components of the object that take T: active and enabled behaviours, or plain components.</summary>
		private static List<T> Handlers<T>(GameObject target) where T : IEventSystemHandler
		{
			List<T> l = new List<T>();
			if (target == null || !target.activeInHierarchy) return l;
			foreach (Component c in target.GetComponents<Component>())
			{
				if (!(c is T)) continue;
				Behaviour b = c as Behaviour;
				if (b == null || b.isActiveAndEnabled) l.Add((T)(object)c);
			}
			return l;
		}

		/// <summary>Calls the function on every handler of T on the object; false when there was none.</summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			List<T> handlers = Handlers<T>(target);
			foreach (T h in handlers)
			{
				try { functor(h, eventData); }
				catch (Exception e) { Debug.LogException(e); }
			}
			return handlers.Count > 0;
		}

		/// <summary>Executes on the first object up the parents that handles T, and returns it.</summary>
		public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
		{
			for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
				if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
			return null;
		}

		/// <summary>The first object up the parents that handles T.</summary>
		public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
		{
			for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
				if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
			return null;
		}
	}

	public abstract class BaseInputModule : UIBehaviour
	{
		protected EventSystem eventSystem { get { return GetComponent<EventSystem>(); } }
		public abstract void Process();
		protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
		{
			foreach (RaycastResult r in candidates) if (r.gameObject != null) return r;
			return new RaycastResult();
		}
	}

	/// <summary>Turns Input's touches (or, without touches, the mouse's left button) into pointer events
	/// on what EventSystem.RaycastAll finds: down, up, click and drag.</summary>
	[RequireComponent(typeof(EventSystem))]
	public class StandaloneInputModule : BaseInputModule
	{
		[NonSerialized] private readonly Dictionary<int, PointerEventData> pointers = new Dictionary<int, PointerEventData>();
		[NonSerialized] private readonly List<RaycastResult> hits = new List<RaycastResult>();

		/// <summary>
		/// Handles only touches and the left mouse button. Unlike Unity's StandaloneInputModule, it
		/// sends no enter or exit events, scrolling, drop or keyboard navigation.
		/// </summary>
		public override void Process()
		{
			EventSystem system = eventSystem;
			if (system == null) return;
			if (Input.touchCount > 0)
			{
				foreach (Touch t in Input.touches)
					Handle(system, t.fingerId, t.position, t.phase == TouchPhase.Began, t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled, true);
			}
			else Handle(system, -1, Input.mousePosition, Input.GetMouseButtonDown(0), Input.GetMouseButtonUp(0), false);
		}

		private void Handle(EventSystem system, int id, Vector2 position, bool pressed, bool released, bool touch)
		{
			PointerEventData data;
			if (!pointers.TryGetValue(id, out data)) pointers[id] = data = new PointerEventData(system) { pointerId = id, position = position };
			data.delta = pressed ? Vector2.zero : position - data.position;
			data.position = position;
			data.button = PointerEventData.InputButton.Left;
			data.Reset();
			system.RaycastAll(data, hits);
			RaycastResult hit = FindFirstRaycast(hits);
			data.pointerCurrentRaycast = hit;
			GameObject over = hit.gameObject;
			if (pressed) Press(system, data, hit, over);
			if (released) Release(data, over, touch);
			else if (data.pointerDrag != null) Drag(system, data);
		}

		private void Press(EventSystem system, PointerEventData data, RaycastResult hit, GameObject over)
		{
			data.eligibleForClick = true;
			data.delta = Vector2.zero;
			data.dragging = false;
			data.useDragThreshold = true;
			data.pressPosition = data.position;
			data.pointerPressRaycast = hit;
			GameObject selectable = ExecuteEvents.GetEventHandler<ISelectHandler>(over);
			if (selectable != system.currentSelectedGameObject) system.SetSelectedGameObject(null, data);
			data.pointerPress = ExecuteEvents.ExecuteHierarchy(over, data, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
			data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(over);
			if (data.pointerDrag != null) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
		}

		private void Release(PointerEventData data, GameObject over, bool touch)
		{
			ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
			GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
			if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
				ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
			data.eligibleForClick = false;
			data.pointerPress = null;
			// Unity also sends a drop event to the object under the pointer when a drag ends
			// without a click; this stub sends none.
			if (data.pointerDrag != null && data.dragging) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
			data.dragging = false;
			data.pointerDrag = null;
			if (touch) pointers.Remove(data.pointerId);
		}

		private void Drag(EventSystem system, PointerEventData data)
		{
			// Runs on every frame that the pointer is held with a drag target, even with no
			// movement, so OnDrag fires with a zero delta; Unity skips drag processing while the
			// pointer is not moving.
			if (!data.dragging)
			{
				float threshold = system.pixelDragThreshold;
				if (data.useDragThreshold && (data.pressPosition - data.position).sqrMagnitude < threshold * threshold) return;
				ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
				data.dragging = true;
			}
			if (data.pointerPress != data.pointerDrag)
			{
				ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
				data.eligibleForClick = false;
				data.pointerPress = null;
			}
			ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
		}
	}
}
