/*
 * Tweens the alpha of a set of UI graphics on a TweenBase timeline. onInit collects the graphics,
 * either Images only or any Graphic, from this object alone or from its children as well.
 * onPlaying snaps each graphic to the starting alpha. onRun then sets each graphic's alpha from
 * the curve-shaped progress and leaves its RGB untouched. SetValue lets the update-key system
 * write mCurrentDuration.
 */
namespace ValsaTor
{
    using UnityEngine.UI;
    using UnityEngine;

    public class UITweenAlpha : TweenBase, IUIUpdatable
    {
       [Range(0, 1)]
        public float source = 0.0f;//开始值
        [Range(0, 1)]
        public float target = 1.0f;//结束值
        /// <summary>
        /// Maps linear progress to a blend weight; values outside 0 to 1 overshoot, and the result
        /// is clamped afterwards.
        /// </summary>
        public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        public bool EffectChild = false;
        public bool ImageOnly = true;
        /// <summary>
        /// Matters only when EffectChild is true; it is passed to GetComponentsInChildren so that
        /// inactive children are included.
        /// </summary>
        public bool IncludeUnActive = false;

        /// <summary>
        /// Filled by onInit, which replaces any list set through ListGraphic.
        /// </summary>
        [UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Graphic[] mListGraphic = null;
        [UnityEngine.SerializeField]
        private string mUpdateKey = string.Empty;
        public UnityEngine.UI.Graphic[] ListGraphic
        {
            get
            {
                return this.mListGraphic;
            }
            set
            {
                this.mListGraphic = value;
            }
        }


        protected override void onInit()
        {
            if (this.ImageOnly)
            {
                UnityEngine.UI.Image[] listImage = null;
                if (this.EffectChild)
                {
                    // GetComponentsInChildren also returns the Images on this GameObject itself.
                    listImage = this.gameObject.GetComponentsInChildren<UnityEngine.UI.Image>(this.IncludeUnActive);
                }
                else
                {
                    listImage = this.gameObject.GetComponents<UnityEngine.UI.Image>();
                }

                if (listImage != null)
                {
                    // Copied into a Graphic array so that onPlaying and onRun treat both modes the
                    // same way.
                    this.mListGraphic = new UnityEngine.UI.Graphic[listImage.Length];
                    for (int i = 0; i < listImage.Length; ++i)
                    {
                        this.mListGraphic[i] = listImage[i];
                    }
                }
            }
            else
            {
                if (this.EffectChild)
                {
                    this.mListGraphic = this.gameObject.GetComponentsInChildren<UnityEngine.UI.Graphic>(this.IncludeUnActive);
                }
                else
                {
                    this.mListGraphic = this.gameObject.GetComponents<UnityEngine.UI.Graphic>();
                }
            }
        }


        //========================IUIUpdatable========================
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }

        public Object Target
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
            // The value must be a boxed float; a boxed int or double throws InvalidCastException.
            this.mCurrentDuration = (float)value;
        }
        //============================================================
        protected override void onPlaying()
        {
            base.onPlaying();

            if (this.mListGraphic != null && this.mListGraphic.Length > 0)
            {
                for (int i = 0; i < this.mListGraphic.Length; ++i)
                {
                    if (this.mListGraphic[i] != null)
                    {
                        Color fromColor = this.mListGraphic[i].color;
                        // Reverse runs from target back toward source, so the snap uses target.
                        if (this.IsReverse)
                        {
                            this.mListGraphic[i].color = new Color(fromColor.r, fromColor.g, fromColor.b, this.target);
                        }
                        else
                        {
                            this.mListGraphic[i].color = new Color(fromColor.r, fromColor.g, fromColor.b, this.source);
                        }
                    }
                }
            }
        }
        protected override void onRun(float progress)
        {
            float curProgress = this.curve.Evaluate(progress);
            // Linear blend of the two ends. For example, source 0 and target 1 with a linear curve
            // give alpha 0.25 at progress 0.25; a curve value of 1.2 gives 1.2, which is clamped
            // to 1.
            float alpha = Mathf.Clamp01(this.source * (1 - curProgress) + this.target * curProgress);
            if (this.mListGraphic != null && this.mListGraphic.Length > 0)
            {
                for (int i = 0; i < this.mListGraphic.Length; ++i)
                {
                    // Null entries, such as graphics destroyed after onInit, are skipped.
                    if (this.mListGraphic[i] != null)
                    {
                        Color fromColor = this.mListGraphic[i].color;
                        this.mListGraphic[i].color = new Color(fromColor.r, fromColor.g, fromColor.b, alpha);
                    }
                }
            }
        }
    }
}
