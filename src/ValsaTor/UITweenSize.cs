/*
 * Animates a RectTransform's sizeDelta from one size to another along an editable curve. The tween
 * base drives it: onPlaying snaps the size to the start of the current direction, and onRun blends
 * source into target by the curve's output. Through the UI update system, SetValue plays the tween
 * forward on true or backward on false.
 */
using UnityEngine;
using System;

namespace ValsaTor
{
    /// <summary>
    /// UI大小缩放动画类
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class UITweenSize : TweenBase, IUIUpdatable
    {
        /// <summary>
        /// Size值曲线
        /// </summary>
        public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f); // 使用Linear创建直线
        /// <summary>
        /// 起始大小
        /// </summary>
        public Vector3 source;
        /// <summary>
        /// 目的大小
        /// </summary>
        public Vector3 target;

        [SerializeField]
        private string mUpdateKey = null;
        /// <summary>
        /// 更新Key值，用于索引更新
        /// </summary>
        public string UpdateKey { get { return mUpdateKey; } set { mUpdateKey = value; } }
        public UnityEngine.Object Target { get { return this; } }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {
            if (value != null)
            {
                // A non-null value must be a boxed bool, because any other type throws on this
                // cast.
                if ((bool)value)
                {
                    Play();
                }
                else
                {
                    Reverse();
                }
            }
        }
        protected override void onPlaying()
        {
            if (IsReverse)
            {
                rectTransform.sizeDelta = target;
            }
            else
            {
                rectTransform.sizeDelta = source;
            }
        }
        protected override void onRun(float progress) // progress 是当前播放的百分比，在曲线里，横轴是时间，纵轴是值（属性值）
        {
            float t = curve.Evaluate(progress); // progress 当前值；Evaluate()，返回值 t 是属性值(纵坐标)
            // The curve output is used as the blend weight. For example, source (100,100), target
            // (200,50) and t 0.25 give (125,87.5). A curve that returns values outside 0..1 pushes
            // the size past either end.
            Vector3 val = (source * (1f - t)) + (target * t);
            rectTransform.sizeDelta = val;
        }
    }
}
