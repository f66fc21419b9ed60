using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// Slider that reports to Lua. A change of value sends EventValueChange, a press EventPointerPress
    /// and a release EventPointerUp, each with the slider as payload, or with (slider, EventExtraParam)
    /// when EventExtraParam is set.
    /// SmoothToValue, TweenToTop and TweenToBottom move the value over a duration. SmoothFlowValue lets
    /// the moving value run past maxValue and start again from minValue, as a level bar that fills up
    /// several times: from 0.8 to 2.3 on a 0..1 slider it fills twice and ends at 0.3.
    /// With useLimitValue the value stays within limitMinValue..limitMaxValue.
    /// textInfo, when set, shows the value in the form textInfoStyle names, scaled by scaleInfo.
    /// </summary>
    public class UISlider : Slider, IUIUpdatable, IWrap
    {
        public enum TextInfoStyle
        {
            None = 0,       // textInfo is left alone
            Percent = 1,    // "45%"
            Value = 2,      // "45" for value * scaleInfo
            ValueMax = 3,   // "45/100" for value * scaleInfo and maxValue * scaleInfo
        }

        private const float DEFAULT_SMOOTH_DURATION = 0.3f;

        [SerializeField]
        private string mUpdateKey;

        public string EventValueChange = "";
        public string EventExtraParam = "";
        public string EventPointerPress = "";
        public string EventPointerUp = "";

        public bool useLimitValue = false;
        public float limitMinValue = 0f;
        public float limitMaxValue = 1f;

        public UILabel textInfo;
        public TextInfoStyle textInfoStyle = TextInfoStyle.None;
        public float scaleInfo = 1f;

        private float mRawValue;
        private float mSmoothValue;
        private Coroutine mSmoothCoroutine;

        //========================IUIUpdatable========================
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
            this.gameObject.SetActive(active);
        }

        /// <summary>
        /// null is ignored; a number (or a numeric string) becomes the value.
        /// </summary>
        public void SetValue(object value)
        {
            if (value == null)
            {
                return;
            }
            this.value = Convert.ToSingle(value, CultureInfo.InvariantCulture);
        }
        //============================================================

        /// <summary>
        /// Setting the value stops any smoothing; the value is kept within the limit when useLimitValue is set.
        /// </summary>
        public override float value
        {
            get { return base.value; }
            set
            {
                stopSmooth();
                mRawValue = value;
                mSmoothValue = value;
                base.value = value;
            }
        }

        /// <summary>
        /// The value last asked for, before clamping; while SmoothFlowValue runs, the running amount
        /// without the wrap (2.3 when a 0..1 bar has filled twice and shows 0.3).
        /// </summary>
        public float rawValue
        {
            get { return mRawValue; }
            set { this.value = value; }
        }

        /// <summary>
        /// Where the current smoothing heads, or the value when none runs. Setting it smooths there.
        /// </summary>
        public float smoothValue
        {
            get { return mSmoothCoroutine != null ? mSmoothValue : value; }
            set { SmoothToValue(value, DEFAULT_SMOOTH_DURATION, false); }
        }

        protected override void Awake()
        {
            base.Awake();
            mRawValue = value;
            mSmoothValue = value;
            refreshTextInfo();
        }

        protected override void OnDisable()
        {
            // The engine stops a behaviour's coroutines when it is disabled.
            mSmoothCoroutine = null;
            base.OnDisable();
        }

        protected override void Set(float input, bool sendCallback)
        {
            if (useLimitValue)
            {
                input = Mathf.Clamp(input, Mathf.Min(limitMinValue, limitMaxValue), Mathf.Max(limitMinValue, limitMaxValue));
            }
            float before = base.value;
            base.Set(input, sendCallback);
            if (base.value != before)
            {
                refreshTextInfo();
                if (sendCallback)
                {
                    sendEvent(EventValueChange);
                }
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            if (IsActive() && IsInteractable())
            {
                sendEvent(EventPointerPress);
            }
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            if (IsActive() && IsInteractable())
            {
                sendEvent(EventPointerUp);
            }
        }

        public void TweenToTop(float duration)
        {
            SmoothToValue(useLimitValue ? Mathf.Min(limitMaxValue, maxValue) : maxValue, duration, false);
        }

        public void TweenToBottom(float duration)
        {
            SmoothToValue(useLimitValue ? Mathf.Max(limitMinValue, minValue) : minValue, duration, false);
        }

        public void SmoothToValue(float to, float duration, bool ingoreTimeScale)
        {
            SmoothToValue(to, duration, ingoreTimeScale, null);
        }

        /// <summary>
        /// Moves the value linearly from where it is to "to" over duration seconds, then calls back.
        /// </summary>
        public void SmoothToValue(float to, float duration, bool ingoreTimeScale, DelegateMethod callback)
        {
            startSmooth(value, to, duration, ingoreTimeScale, false, callback);
        }

        public void SmoothFlowValue(float to, float duration, bool ingoreTimeScale)
        {
            SmoothFlowValue(to, duration, ingoreTimeScale, null);
        }

        /// <summary>
        /// Like SmoothToValue, but "to" may lie beyond maxValue (or below minValue): the shown value
        /// wraps around the range each time it passes an end.
        /// </summary>
        public void SmoothFlowValue(float to, float duration, bool ingoreTimeScale, DelegateMethod callback)
        {
            startSmooth(value, to, duration, ingoreTimeScale, true, callback);
        }

        private void stopSmooth()
        {
            if (mSmoothCoroutine != null)
            {
                StopCoroutine(mSmoothCoroutine);
                mSmoothCoroutine = null;
            }
        }

        private void startSmooth(float from, float to, float duration, bool ingoreTimeScale, bool flow, DelegateMethod callback)
        {
            stopSmooth();
            mSmoothValue = flow ? wrapValue(to) : to;
            // Without time to move, or on an inactive object where no coroutine runs, it lands at once.
            if (duration <= 0f || !gameObject.activeInHierarchy)
            {
                applyValue(to, flow);
                Helper.SafeCallDelegateMethod(callback, null);
                return;
            }
            mSmoothCoroutine = StartCoroutine(smoothRoutine(from, to, duration, ingoreTimeScale, flow, callback));
        }

        private IEnumerator smoothRoutine(float from, float to, float duration, bool ingoreTimeScale, bool flow, DelegateMethod callback)
        {
            float tick = 0f;
            while (tick < duration)
            {
                yield return null;
                tick += ingoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                applyValue(Mathf.Lerp(from, to, tick / duration), flow);
            }
            mSmoothCoroutine = null;
            Helper.SafeCallDelegateMethod(callback, null);
        }

        private void applyValue(float raw, bool flow)
        {
            mRawValue = raw;
            Set(flow ? wrapValue(raw) : raw, true);
        }

        /// <summary>
        /// The amount folded into minValue..maxValue; landing exactly on a later end shows the bar full.
        /// </summary>
        private float wrapValue(float raw)
        {
            float range = maxValue - minValue;
            if (range <= 0f || (raw >= minValue && raw <= maxValue))
            {
                return raw;
            }
            float offset = raw - minValue;
            float folded = offset - Mathf.Floor(offset / range) * range;
            if (folded == 0f && offset > 0f)
            {
                return maxValue;
            }
            return minValue + folded;
        }

        private void refreshTextInfo()
        {
            if (textInfo == null)
            {
                return;
            }
            switch (textInfoStyle)
            {
                case TextInfoStyle.Percent:
                    textInfo.text = string.Format("{0}%", Mathf.RoundToInt(normalizedValue * 100f));
                    break;
                case TextInfoStyle.Value:
                    textInfo.text = Mathf.RoundToInt(value * scaleInfo).ToString();
                    break;
                case TextInfoStyle.ValueMax:
                    textInfo.text = string.Format("{0}/{1}", Mathf.RoundToInt(value * scaleInfo), Mathf.RoundToInt(maxValue * scaleInfo));
                    break;
            }
        }

        private void sendEvent(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (string.IsNullOrEmpty(EventExtraParam))
            {
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, key, this);
            }
            else
            {
                IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, key, this, EventExtraParam);
            }
        }
    }
}
