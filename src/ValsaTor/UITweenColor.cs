/*
 * Tweens the full colour of a set of UI graphics on a TweenBase timeline. onInit gathers either
 * Images only or any Graphic, from this object alone or from its children as well. onPlaying snaps
 * every graphic to the starting colour. onRun writes the same blended colour to all of them.
 * SetValue lets the update-key system write mCurrentDuration.
 */
namespace ValsaTor
{
    using UnityEngine.UI;
    using UnityEngine;

    public class UITweenColor : TweenBase, IUIUpdatable
    {
        public Color source = new Color(1, 1, 1, 1);//开始颜色
        public Color target = new Color(1, 1, 1, 1);//结束颜色
        /// <summary>
        /// The curve value weights target against source; only alpha is clamped afterwards, so an
        /// overshooting curve can push RGB outside 0 to 1.
        /// </summary>
        public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        public bool EffectChild = false;
        public bool ImageOnly = true;
        /// <summary>
        /// Matters only when EffectChild is true; it lets GetComponentsInChildren include inactive
        /// children.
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
                    // Copied into a Graphic array so both modes share the same playback loops.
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
        //==========================Tween=============================
        protected override void onPlaying()
        {
            base.onPlaying();

            if (this.mListGraphic != null && this.mListGraphic.Length > 0)
            {
                for (int i = 0; i < this.mListGraphic.Length; ++i)
                {
                    if (this.mListGraphic[i] != null)
                    {
                        // Reverse starts at target and moves back toward source, so the snap uses
                        // target.
                        if (this.IsReverse)
                        {
                            this.mListGraphic[i].color = this.target;
                        }
                        else
                        {
                            this.mListGraphic[i].color = this.source;
                        }
                    }
                }
            }
        }
        protected override void onRun(float progress)
        {
            float curProgress = this.curve.Evaluate(progress);
            // Blends all four channels; for example, source white (1,1,1,1) and target (1,0,0,1)
            // at curProgress 0.5 give (1,0.5,0.5,1).
            Color curColor = this.source * (1 - curProgress) + this.target * curProgress;
            curColor.a = Mathf.Clamp01(curColor.a);
            if (this.mListGraphic != null && this.mListGraphic.Length > 0)
            {
                for (int i = 0; i < this.mListGraphic.Length; ++i)
                {
                    if (this.mListGraphic[i] != null)
                    {
                        // Every graphic gets the same colour, which replaces its own RGB as well
                        // as its alpha.
                        this.mListGraphic[i].color = curColor;
                    }
                }
            }
        }

    }
}
