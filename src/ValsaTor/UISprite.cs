/*
 * Extends the UI Image so the update-key system can drive it through SetValue, which looks up a
 * sprite by name from the UI manager. Colour changes either go straight to the graphic or use
 * Unity's cross-fade. Grey is done by swapping in a shared grey material. Fill amount can be
 * animated by one coroutine whose handle is kept, so a new SmoothFillAmount call or
 * StopSmoothFillAmount cancels the running animation first.
 */
namespace ValsaTor
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine.UI;

    public class UISprite : Image,IUIUpdatable,IUIColorEffectable,IWrap
    {
        /// <summary>
        /// When true, the rect is resized to the sprite's native size on enable and after each
        /// SetSprite call.
        /// </summary>
        public bool autoNativeSize = false;
        
        [UnityEngine.SerializeField]
        private string mUpdateKey = string.Empty;
        private RectTransform mRectTransform;

        private UnityEngine.Coroutine mHandlerCoroutine = null;
        //========================IUIUpdatable========================
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }

        public RectTransform rectTransform
        {
            get
            {
                // Looked up on first access and cached, so later reads skip GetComponent.
                if (mRectTransform == null)
                {
                    mRectTransform = this.gameObject.GetComponent<RectTransform>();
                }
                return mRectTransform;
            }
        }
        public UnityEngine.Object Target
        {
            get { return this; }
        }
        //============================================================
        protected override void OnEnable()
        {
            base.OnEnable();
            if (this.autoNativeSize)
            {
                SetNativeSize();
            }
        }
        /// <summary>
        /// 动态设置SPRITE
        /// </summary>
        public virtual void SetSprite(string spriteName)
        {
            // Resizing runs after the sprite is assigned, so the native size is that of the new
            // sprite.
            this.sprite = IManager<UIManager>.Instance.GetSprite(spriteName);
            if (this.autoNativeSize)
            {
                SetNativeSize();
            }
        }

        public void SetGrey(bool grey)
        {
            if (grey)
            {
                // Passing false sets the material to null, which removes any custom material, not
                // only the grey one.
                this.material = ShaderTools.GetUIGreyMaterial(true);
            }
            else this.material = null;
        }

        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetAlpha(float value)
        {
            // A zero duration applies the fade at once; the cross-fade changes the CanvasRenderer
            // alpha, so color.a itself keeps its value.
            this.CrossFadeAlpha(value, 0, false);
        }

        public void SetAlpha(float value, float duration, bool ingroeTimeScale)
        {
            this.CrossFadeAlpha(value, duration, ingroeTimeScale);
        }

        public void SetColor(Color value)
        {
            this.color = value;
        }

        public void SetColor(Color value, float duration, bool ingroeTimeScale)
        {
            this.CrossFadeColor(value, duration, ingroeTimeScale, true);
        }

        public void SetValue(object value)
        {
            // A null, empty or non-string value clears the sprite, because "as string" yields null
            // for any non-string; an int clears instead of throwing.
            if (value == null || string.IsNullOrEmpty(value as string))
            {
                this.sprite = null;
                return;
            }
            SetSprite((string)value);
        }

        public Vector2 GetAnchoredPosition()
        {
            return rectTransform.anchoredPosition;
        }
        public void SetAnchoredPosition(Vector2 pos)
        {
            rectTransform.anchoredPosition = pos;
        }

        public void Refresh()
        {
            // Sends OnEnable to every script on this GameObject, which re-runs the native-size
            // step; DontRequireReceiver avoids an error when no script handles it.
            SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
        }


        public void SmoothFillAmount(float _to, float duration)
        {
            // Starts from the current fillAmount, so a call made mid-animation continues from
            // wherever the fill is now.
            SmoothFillAmount(fillAmount, _to, duration);
        }

        public void SmoothFillAmount(float _from, float _to, float duration)
        {
            this.SmoothFillAmount(_from, _to, duration, false);
        }

        public void SmoothFillAmount(float _from, float _to, float duration, bool ingoreTimeScale)
        {
            // Stopping first keeps at most one coroutine writing fillAmount.
            StopSmoothFillAmount();
            // Unity cannot start a coroutine on an inactive object; in that case nothing runs and
            // fillAmount stays unchanged.
            if (this.gameObject.activeInHierarchy)
            {
                mHandlerCoroutine = StartCoroutine(ISmoothToValue(_from, _to, duration, ingoreTimeScale));
            }
        }

        public void StopSmoothFillAmount()
        {
            if (this.mHandlerCoroutine != null)
            {
                StopCoroutine(mHandlerCoroutine);
                this.mHandlerCoroutine = null;
            }
        }


        private IEnumerator ISmoothToValue(float _from, float _to, float duration, bool ingoreTimeScale)
        {
            // value is normalised time from 0 to 1, and tickBuff is elapsed seconds; for example,
            // a duration of 0.5 at 60 fps reaches 1 after about 30 frames.
            float value = 0f;
            float tickBuff = 0f;

            // Clamp01 returns exactly 1 once elapsed time reaches duration, so this exact
            // comparison ends the loop after the pass that sets fillAmount to _to.
            while (value != 1f)
            {
                if (ingoreTimeScale)
                {
                    tickBuff += Time.unscaledDeltaTime;
                }
                else
                {
                    tickBuff += Time.deltaTime;
                }
                value = Mathf.Clamp01(tickBuff / duration);
                this.fillAmount = Mathf.Lerp(_from, _to, value);

                yield return null;
            }
            // Cleared so that a later StopSmoothFillAmount does not try to stop a coroutine that
            // has already finished.
            mHandlerCoroutine = null;
        }
    }
}
