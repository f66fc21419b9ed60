/*
 * Extends the UI Button so that click, press and release are passed to a UIMsgClickable, which
 * sends Lua messages through MessageMgr under configured keys and plays a sound on click.
 * OnPointerClick accepts a single click only after PressEnbleInterval seconds of unscaled time and
 * can detect double clicks. With UseIngoreRaycastOnClick, the event is raycast again and forwarded
 * to the object just behind this button, so an overlay button can pass input through. SetValue
 * lets the IUIUpdatable caller toggle the object or set the first extra parameter.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// Passes itself as the message payload, so receivers can read ExtendParam and ClickPosition.
    /// </summary>
    [Serializable]
    public class UIMsgClickable
    {
        public bool EnableDoubleClick = false;
        public string EnvetPressClickKey = "";
        public string EnvetDoubleClickKey = "";
        public string EnvetPressDownKey = "";
        public string EnvetPressUpKey = "";
        /// <summary>
        /// Minimum seconds of unscaled time between accepted single clicks.
        /// </summary>
        public float PressEnbleInterval = 0.35f;

        public string TriggerSound = "wav_fitin";
        public string[] ExtendParam = new string[] {""};
        public Vector2 ClickPosition = Vector2.zero;

        public void SetExtenParam(string param)
        {
            // A null or empty array is replaced instead of indexed.
            if (ExtendParam == null || ExtendParam.Length == 0)
            {
                ExtendParam = new string[]{param};
                return;
            }
            ExtendParam[0] = param;
        }

        public void SetExtenParam(int index, string param)
        {
            if (index >= ExtendParam.Length)
            {
                // Grows the array to index + 1 and copies the old entries: length 1 with index 3
                // gives length 4, with entries 1 and 2 left null.
                string[] strs = new string[index + 1];
                Array.Copy(ExtendParam, strs, ExtendParam.Length);
                strs[index] = param;
                ExtendParam = strs;
            }
            else
            {
                ExtendParam[index] = param;
            }
        }

        public void ClearExtenParam()
        {
            ExtendParam = new string[] { "" };
        }

        public void OnClick()
        {
            // An empty key sends nothing, but the sound is handled separately and still plays.
            if (!string.IsNullOrEmpty(EnvetPressClickKey))
            {
                MessageMgr.Instance.Send(EventMsgType.LUA, EnvetPressClickKey, this);
            }
            if (!string.IsNullOrEmpty(TriggerSound))
            {
                AudioManager.Instance.Play(TriggerSound);
            }
        }

        public void OnDoubleClick()
        {
            if (!string.IsNullOrEmpty(EnvetDoubleClickKey))
            {
                MessageMgr.Instance.Send(EventMsgType.LUA, EnvetDoubleClickKey, this);
            }
        }

        public void OnPressDown()
        {
            if (!string.IsNullOrEmpty(EnvetPressDownKey))
            {
                MessageMgr.Instance.Send(EventMsgType.LUA, EnvetPressDownKey, this);
            }
        }

        public void OnPressUp()
        {
            if (!string.IsNullOrEmpty(EnvetPressUpKey))
            {
                MessageMgr.Instance.Send(EventMsgType.LUA, EnvetPressUpKey, this);
            }
        }
    }

    [AddComponentMenu("ValsaTor/UI/UIButton"), ExecuteInEditMode]
    public class UIButton : Button, IUIUpdatable, IWrap
    {
        [SerializeField]
        private string mUpdateKey;
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }
        public UnityEngine.Object Target { get { return this; } }

        public void SetEventPressClickKey(string param)
        {
            MsgClickable.EnvetPressClickKey = param;
        }

        public void SetExtenParam(string param)
        {
            MsgClickable.SetExtenParam(param);
        }

        public void SetExtenParam(int index, string param)
        {
            MsgClickable.SetExtenParam(index, param);
        }

        public void ClearExtenParam()
        {
            MsgClickable.ClearExtenParam();
        }

        /// <summary>
        /// Two clicks at most this far apart in unscaled seconds count as a double click.
        /// </summary>
        private float mDoubleClickInterval = 0.25f;
        /// <summary>
        /// Unscaled time of the last accepted single click, set to 0 after a double click so the
        /// next click starts fresh.
        /// </summary>
        private float mClickLastTime = 0.0f;

        public UIMsgClickable MsgClickable = new UIMsgClickable();
        private bool misGrey = false;
        public bool UnableClickToDrag = false;
        public bool UseIngoreRaycastOnClick = false;

        public Vector2 ClickPosition
        {
            get
            {
                return MsgClickable.ClickPosition;
            }
        }

        private RectTransform mRectTransform;

        public RectTransform rectTransform
        {
            get
            {
                if (mRectTransform == null)
                {
                    mRectTransform = gameObject.GetComponent<RectTransform>();
                }
                return mRectTransform;
            }
        }

        public void SetRectValue(RectTransform target, int width, int height, int offsetx, int offsety)
        {
            var oldParent = rectTransform.parent;
            // Borrowing the target's parent makes sizeDelta and localPosition apply in the
            // target's space; the Transform.parent setter keeps world position, so restoring the
            // old parent leaves the button over the target.
            rectTransform.parent = target.parent;
            rectTransform.pivot = new Vector2(target.pivot.x,target.pivot.y);
            rectTransform.sizeDelta= new Vector2(target.sizeDelta.x + width, target.sizeDelta.y + height);
            rectTransform.localPosition= new Vector2(target.localPosition.x + offsetx, target.localPosition.y + offsety);
            rectTransform.parent = oldParent;
        }

        public void SetGrey(bool grey)
        {
            // The grey effect is applied only when the state actually changes.
            if (misGrey != grey)
            {
                misGrey = grey;
                UIEffectTools.SetGrey(this.gameObject, grey);
            }
        }

        public void SetEnable(bool enable)
        {
            SetGrey(!enable);
            // A disabled component also makes OnPointerClick return early.
            enabled = enable;
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        private void pointerClick(IPointerClickHandler clicker,PointerEventData eventData)
        {
            if (clicker != null)
            {
                clicker.OnPointerClick(eventData);
            }
        }

        private void pointerDown(IPointerDownHandler clicker, PointerEventData eventData)
        {
            if (clicker != null)
            {
                clicker.OnPointerDown(eventData);
            }
        }

        private void pointerUp(IPointerUpHandler clicker, PointerEventData eventData)
        {
            if (clicker != null)
            {
                clicker.OnPointerUp(eventData);
            }
        }

        IPointerClickHandler getPointerClickHandler(GameObject gobj)
        {
            // A UIButton is preferred and a UIToggle is used otherwise.
            return gobj.GetComponent<UIButton>() ?? (IPointerClickHandler)gobj.GetComponent<UIToggle>();
        }

        IPointerDownHandler getPointerDownHandler(GameObject gobj)
        {
            // Press events are forwarded only to UIDrag components.
            return gobj.GetComponent<UIDrag>();
        }

        IPointerUpHandler getPointerUpHandler(GameObject gobj)
        {
            return gobj.GetComponent<UIDrag>();
        }

        private void onIngoreRaycastOnClick(PointerEventData eventData)
        {
            if (mListRaycastResult == null)
            {
                mListRaycastResult = new List<UnityEngine.EventSystems.RaycastResult>();
            }
            // RaycastAll clears and refills the list with hits sorted front-most first.
            EventSystem.current.RaycastAll(eventData,mListRaycastResult);
            if(mListRaycastResult.Count>0)
            {
                int i = 0;
                for (i = 0; i < mListRaycastResult.Count; i++)
                {
                    // The click goes to the hit just behind this button, or to nobody if this
                    // button is last; if this button is not hit at all, the front-most hit gets
                    // it.
                    if (mListRaycastResult[i].gameObject == gameObject)
                    {
                        if (++i < mListRaycastResult.Count)
                        {
                            pointerClick(getPointerClickHandler(mListRaycastResult[i].gameObject), eventData);
                        }
                        return;
                    }
                }
                pointerClick(getPointerClickHandler(mListRaycastResult[0].gameObject), eventData);
            }
        }

        private void onIngoreRaycastOnDown(PointerEventData eventData)
        {
            if (mListRaycastResult == null)
            {
                mListRaycastResult = new List<UnityEngine.EventSystems.RaycastResult>();
            }
            EventSystem.current.RaycastAll(eventData,mListRaycastResult);
            if(mListRaycastResult.Count>0)
            {
                int i = 0;
                for (i = 0; i < mListRaycastResult.Count; i++)
                {
                    if (mListRaycastResult[i].gameObject == gameObject)
                    {
                        if (++i < mListRaycastResult.Count)
                        {
                            pointerDown(getPointerDownHandler(mListRaycastResult[i].gameObject), eventData);
                        }
                        return;
                    }
                }
                pointerDown(getPointerDownHandler(mListRaycastResult[0].gameObject), eventData);
            }
        }

        private void onIngoreRaycastOnUp(PointerEventData eventData)
        {
            if (mListRaycastResult == null)
            {
                mListRaycastResult = new List<UnityEngine.EventSystems.RaycastResult>();
            }
            EventSystem.current.RaycastAll(eventData, mListRaycastResult);
            if (mListRaycastResult.Count > 0)
            {
                if (UnableClickToDrag)
                {
                    // When clicks are disabled in favour of dragging, a release that is not over
                    // an object whose name starts with this button's name ends the current drag
                    // and forwards nothing.
                    if (!mListRaycastResult[0].gameObject.name.StartsWith(gameObject.name))
                    {
                        UIDrag.current.OnPointerUp(null);
                        return;
                    }
                }

                if (mListRaycastResult[0].gameObject.name == "bt_guide2")
                {
                    // If the front-most hit is named bt_guide2, the first hit named dr_icon2 gets
                    // the release as well, before the usual forwarding.
                    int targetIndex = mListRaycastResult.FindIndex(s => s.gameObject.name == "dr_icon2");
                    if (targetIndex > -1)
                    {
                        pointerUp(getPointerUpHandler(mListRaycastResult[targetIndex].gameObject), eventData);
                    }
                }

                int i = 0;
                for (i = 0; i < mListRaycastResult.Count; i++)
                {
                    if (mListRaycastResult[i].gameObject == gameObject)
                    {
                        if (++i < mListRaycastResult.Count)
                        {
                            pointerUp(getPointerUpHandler(mListRaycastResult[i].gameObject), eventData);
                        }
                        return;
                    }
                }
                pointerUp(getPointerUpHandler(mListRaycastResult[0].gameObject), eventData);
            }
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            // UnableClickToDrag suppresses the click entirely, including any forwarding.
            if (UnableClickToDrag)
            {
                return;
            }
            if (!enabled)
            {
                return;
            }
            MsgClickable.ClickPosition = eventData.position;
            var deleta = Time.unscaledTime - mClickLastTime;
            if (MsgClickable.EnableDoubleClick)
            {
                // With PressEnbleInterval 0.35, a click 0.2 s after an accepted one is a double
                // click and does not invoke onClick, a click at 0.3 s is ignored, and one at 0.4 s
                // is a new single click.
                if (deleta <= mDoubleClickInterval)
                {
                    this.mClickLastTime =0;
                    MsgClickable.OnDoubleClick();
                }
                else if (deleta > MsgClickable.PressEnbleInterval)
                {
                    base.OnPointerClick(eventData);
                    MsgClickable.OnClick();
                    mClickLastTime = Time.unscaledTime;
                }
            }
            else if (deleta > MsgClickable.PressEnbleInterval)
            {
                base.OnPointerClick(eventData);
                MsgClickable.OnClick();
                mClickLastTime = Time.unscaledTime;
            }

            // Forwarding happens even when the click was throttled; Reset clears the event's used
            // flag so the forwarded handler receives it unhandled.
            if (UseIngoreRaycastOnClick)
            {
                eventData.Reset();
                onIngoreRaycastOnClick(eventData);
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            MsgClickable.OnPressDown();
            // Press and release are forwarded only when clicks are disabled for dragging, which
            // hands them to the UIDrag behind.
            if (UseIngoreRaycastOnClick && UnableClickToDrag)
            {
                eventData.Reset();
                onIngoreRaycastOnDown(eventData);
            }
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            MsgClickable.OnPressUp();
            if (UseIngoreRaycastOnClick && UnableClickToDrag)
            {
                eventData.Reset();
                onIngoreRaycastOnUp(eventData);
            }
        }

        /// <summary>
        /// Skips the enabled check, throttling and double-click detection.
        /// </summary>
        public void InvokeClick()
        {
            if(onClick != null)
            {
                onClick.Invoke();
            }
            MsgClickable.OnClick();
        }
        private List<RaycastResult> mListRaycastResult;

        /// <summary>
        /// A bool shows or hides the object, a string becomes the first extra parameter, and any
        /// other type is ignored.
        /// </summary>
        public void SetValue(object value)
        {
            if (value == null)
            {
                return;
            }
            var t = value.GetType();
            if (t == typeof(bool))
            {
                SetActive((bool)value);
            }else
            if(t == typeof(string))
            {
                SetExtenParam((string)value);
            }
        }
    }
}
