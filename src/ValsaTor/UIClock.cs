/*
 * Shows a timer on a label: SetClock sets the range, step and callback, and Update adds frame time
 * and, every absInterval seconds, moves curTime by interval (negative counts down) and redraws.
 * When curTime reaches endTime the callback runs and updates stop. The text shows whole days
 * rounded up from one day upward, and otherwise an HH:mm or mm:ss clock; the optional slider and
 * percentage show progressTime over totalTIme.
 */
using System;
using UnityEngine;
using ValsaTor;

namespace ValsaTor
{
    public class UIClock : MonoBehaviour,IUIUpdatable,IReset,IWrap
    {
        public UILabel target;
        public UISlider Slider;
        public UILabel Percentage;

        private long curTime;
        private long endTime;
        private long startClock;
        private long endClock;
        private int interval;
        private int absInterval;
        private float time;
        private float progressTime;
        private long totalTIme;


        [SerializeField]
        private string format = string.Empty;
        [SerializeField]
        private string percentFormat = string.Empty;
        String FORMAT_HOUR = "HH:mm";
        String FORMAT_MINUTE = "mm:ss";
        private DelegateMethod mEventClockOver = null;
        private DateTime mDateTime;

        [SerializeField]
        private string mUpdateKey;
        private bool isStart = false;
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }
        public UnityEngine.Object Target { get { return this; } }

        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {
            if (value == null)
            {
                return;
            }
            // Only a boxed long unboxes here, and the text is not redrawn until the next step.
            this.curTime = (long)value;
        }

        public void SetClock(long _start_clock, long _cur_clock, int _interval, long _end_clock, DelegateMethod _callback)
        {
            // The current clock moves back one step so the first step lands on the given value:
            // start 0, end 60, interval -1 and current 30 give curTime 31, which shows 30 after
            // the first step.
            _cur_clock += -Math.Abs(_interval);
            startClock = _start_clock;
            endClock = _end_clock;
            totalTIme = Math.Abs(_end_clock - _start_clock);
            curTime = _interval > 0 ? _cur_clock : totalTIme - _cur_clock;
            // Counting down ends when no time is left.
            endTime = _interval > 0 ? _end_clock : 0;
            interval = _interval;
            absInterval = Math.Abs(_interval);
            mEventClockOver = _callback;
            time = 0;
            // Counting up, the clock is absolute, so progress is its offset from the start.
            progressTime = _interval > 0 ? _cur_clock - _start_clock : _cur_clock;
            isStart = true;
            UpdateText();
        }

        private void UpdateText()
        {
            if (curTime >= 60 * 60 * 24)
            {
                // From 86400 seconds up, days are rounded up: 90000 seconds shows 2 days.
                target.text = string.Format("{0}天", Math.Ceiling(curTime / (60 * 60 * 24f)));
            }
            else
            {
                mDateTime = TimeMgr.TimestampToClockTime(curTime);
                if (string.IsNullOrEmpty(format))
                {
                    // The format is chosen once and stored in the field, so it does not change as
                    // the time crosses an hour.
                    format = curTime > 3600 ? FORMAT_HOUR : FORMAT_MINUTE;
                }
                target.text = mDateTime.ToString(format);
            }
            if (Slider)
            {
                // progressTime is a float, so the division is not truncated.
                Slider.value = progressTime / totalTIme;
            }

            if (Percentage)
            {
                Percentage.text = string.Format(percentFormat, (progressTime / totalTIme) * 100f);
            }
        }

        private void Update()
        {

            if (!isStart || !target)
            {
                return;
            }
            // Uses scaled time, so the clock stops while timeScale is 0.
            time += Time.deltaTime;
            if (time > absInterval)
            {
                progressTime += absInterval;
                // Only one step runs per frame, and the leftover time carries into the next frame.
                time -= absInterval;
                curTime += interval;
                UpdateText();
                // The callback fires and the clock stops when curTime lands exactly on endTime:
                // the end clock counting up, 0 counting down.
                if (curTime == endTime)
                {
                    Helper.SafeCallDelegateMethod(this.mEventClockOver, null);
                    isStart = false;
                }
            }
        }

        public void OnReset()
        {
            // Stops the updates but keeps the values, so the text stays as last drawn.
            isStart = false;
        }
    }

}
