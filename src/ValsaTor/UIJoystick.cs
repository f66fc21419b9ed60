/*
 * On-screen joystick built on Image. A pointer press moves the background to the touch point and
 * records the press position from DeviceInput as the origin. While dragging, each Update moves the
 * thumb by its offset from that origin, capped at DragDistance, and passes the normalised
 * direction to the callback. Releasing recentres the thumb and, if AutoBack is set, the
 * background. It is an updatable UI element, but SetValue ignores its value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace ValsaTor
{
    /// <summary>
    /// 使用sprite组件替换Image,这样ui可以被管理器统一刷新
    /// SetJoystickChangeCallback 回调方法通知单机层对象位置偏移量
    /// </summary>
    public class UIJoystick : Image, IUIUpdatable,IPointerDownHandler,IPointerUpHandler, IWrap
    {
        #region 筛查

        public UISprite background;
        public UISprite thumb;

        public float DragDistance;
        public bool AutoBack = true;         // 是否自动回位
        #endregion
        private bool IsDragging;
        private Vector2 sourcePosition;
        private DelegateVector2Method eventChangeCallback;
        [SerializeField]
        private string mUpdateKey;
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }
        public UnityEngine.Object Target
        {
            get { return this; }
        }
        public void SetActive(bool active)
        {
            if (active)
                this.gameObject.SetActive(true);
            else
                this.gameObject.SetActive(false);
        }
        public void SetValue(object value)
        {

        }

        /// <summary>
        /// Keeps one callback and replaces any earlier one; it receives only a unit direction (zero
        /// when there is no offset), never the distance.
        /// </summary>
        public void SetJoystickChangeCallback(DelegateVector2Method callback)
        {
            eventChangeCallback = callback;
        }
        private void Start()
        {
        }

        private void SetBeginPosition(PointerEventData eventData)
        {
            if (!background)
                return;
            // The touch point is converted through the UI camera with z forced to 0.
            Vector3 worldPos = UIManager.UiCamera.ScreenToWorldPoint(eventData.position);
            worldPos.z = 0f;
            background.transform.position = worldPos;
            // The origin comes from DeviceInput touch 0, not from eventData.
            sourcePosition = DeviceInput.DownPosition(0);
            IsDragging = true;
        }
        public void OnBeginDrag(PointerEventData eventData)
        {
            SetBeginPosition(eventData);
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            SetBeginPosition(eventData);
        }
        private void RevertPostion()
        {
            IsDragging = false;
            if (thumb)
                thumb.SetAnchoredPosition(Vector2.zero);
            if (!AutoBack)
            {
                return;
            }

            if (!background)
                return;
            background.SetAnchoredPosition(Vector2.zero);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            RevertPostion();
        }

        private void Update()
        {
            if (IsDragging)
            {
                if (!thumb)
                    return;
                Vector2 cur_position = DeviceInput.PressPosition(0);
                //未超出设置的最大距离
                if (Vector2.Distance(sourcePosition, cur_position) <= DragDistance)
                {
                    // Inside the radius the thumb follows the finger exactly.
                    Vector2 offsetPosition = (cur_position - sourcePosition);
                    thumb.transform.localPosition = offsetPosition;
                    if (eventChangeCallback != null)
                        eventChangeCallback((offsetPosition).normalized);
                }
                else
                {
                    // Beyond the radius the thumb stays on the circle: DragDistance 100, origin
                    // (200, 200) and finger (350, 200) put it at (100, 0) and report (1, 0).
                    Vector2 offsetPosition = (cur_position - sourcePosition).normalized * DragDistance;
                    //防止滑动穿透背景出去
                    thumb.transform.localPosition = offsetPosition;
                    if (eventChangeCallback != null)
                        eventChangeCallback((offsetPosition).normalized);
                }
            }
        }
       
    }
}
