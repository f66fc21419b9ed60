/*
 * Moves a UI element along a TweenPosition path. It writes the anchored position in local mode and
 * the world position when spaceWorld is set. The path can bend into an arc through radius.
 * SetValue(true) plays the tween and SetValue(false) reverses it.
 */
namespace ValsaTor
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    /// <summary>
    /// UI位置运动
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class UITweenPosition : TweenPosition, IUIUpdatable
    {
        [UnityEngine.SerializeField]
        private string mUpdateKey = string.Empty;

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
        //============================================================
        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {
            // Null is ignored; a non-bool value throws InvalidCastException on the cast.
            if (value != null)
            {
                if ((bool)value == true)
                {
                    this.Play();
                }
                else
                {
                    this.Reverse();
                }
            }
        }

        protected override void onPlaying()
        {
            // World space snaps the world position, as TweenPosition does.
            if (this.spaceWorld)
            {
                base.onPlaying();
            }
            else if (this.IsReverse)
            {
                // Local mode snaps anchoredPosition to the starting end: target when reversed,
                // source otherwise.
                this.rectTransform.anchoredPosition = this.target;
            }
            else
            {
                this.rectTransform.anchoredPosition = this.source;
            }
        }

        /// <summary>
        /// 每帧执行
        /// </summary>
        protected override void onRun(float progress)
        {
            float curProgress = this.curve.Evaluate(progress);
            // The sine bump is 0 at both ends and 1 at a curProgress of 0.5, so radius bends the
            // path into an arc without moving the endpoints.
            float rProgress = Mathf.Sin(Mathf.PI * curProgress);
            // For example, source (0,0,0), target (100,0,0) and radius (0,50,0) at a curProgress
            // of 0.5 give (50,50,0).
            Vector3 curPosition = this.source * (1 - curProgress) + this.target * curProgress+ this.radius * rProgress;
            if (this.spaceWorld)
            {
                this.transform.position = curPosition;
            }
            else
            {
                // anchoredPosition3D also sets z, whereas the snap in onPlaying writes only
                // anchoredPosition.
                this.rectTransform.anchoredPosition3D = curPosition;
            }

        }
    }
}
