/*
 * Extends RawImage for the update-key system. A texture name passed to SetValue or SetTexture is
 * loaded through the asset manager. Every texture swap goes through setRawTexture, which releases
 * the asset-bundle reference of the outgoing texture when its name starts with "tex_". OnDestroy
 * applies the same rule to the last texture. Update can scroll the UV rect, and the colour, alpha
 * and grey setters act on the graphic directly.
 */
namespace ValsaTor
{
    using UnityEngine;
    using System;
    using UnityEngine.UI;

    /// <summary>
    /// UI自建的Texture 一个UITexture占用一个Material 缺点Material id 多  优点是 不需要图集
    /// </summary>
    public class UITexture : RawImage, IUIUpdatable, IUIColorEffectable, IWrap
    {
        /// <summary>
        /// When true, UV scrolling uses unscaled time, so it keeps moving while Time.timeScale is
        /// 0.
        /// </summary>
        public bool IngoreTimeScale = true;
        /// <summary>
        /// UV units per second, applied only while UseUVVelocity is true.
        /// </summary>
        public Vector2 UVVelocity = Vector2.zero;

        [UnityEngine.SerializeField]
        private string mUpdateKey = string.Empty;
        public bool UseUVVelocity = false;
        public bool autoNativeSize = false;
        

        /// <summary>
        /// One-shot callback that receives true on failure; callbackDynamicTexture calls it once
        /// and then clears it.
        /// </summary>
        private DelegateBoolMethod mWebTextureCallback;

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

        public void SetGrey(bool grey)
        {
            if (grey)
            {
                this.material = ShaderTools.GetUIGreyMaterial(true);
            }
            else this.material = null;
        }

        public void SetAlpha(float value)
        {
            // Unlike the cross-fade overload, this writes color.a directly and keeps the current
            // RGB.
            this.color = new Color(this.color.r, this.color.g, this.color.b, value);
        }

        public void SetAlpha(float value, float duration, bool ingroeTimeScale)
        {
            this.CrossFadeAlpha(value,duration, ingroeTimeScale);
        }

        public void SetColor(Color value)
        {
            this.color = value;
        }

        public void SetColor(Color value, float duration, bool ingroeTimeScale)
        {
            this.CrossFadeColor(value, duration, ingroeTimeScale, true);
        }

        private void setRawTexture(Texture2D texture2d)
        {
            // Reassigning the same texture returns early, so its reference is not released while
            // it is still shown.
            if (this.texture==texture2d)
            {
                return;
            }

            // Only textures whose name starts with "tex_" are released here; any other texture is
            // replaced without a release call.
            if (this.texture != null&& this.texture.name.StartsWith("tex_"))
            {
                IManager<AssetBundleMgr>.Instance.ReleaseRef(this.texture.name);
            }
            this.texture = texture2d;
            // Native size is skipped when clearing, so the rect keeps its last size.
            if (texture2d!=null&& autoNativeSize)
            {
                SetNativeSize();
            }
        }

        public void SetTexture(string textureName)
        {
            // A null or empty name clears the texture and releases any counted reference.
            if (string.IsNullOrEmpty(textureName))
            {
                this.setRawTexture(null);
                return;
            }
            Texture2D ret = IManager<AssetMgr>.Instance.LoadTexture(textureName, ABUnLoadType.UN_LOAD_IN_NO_REF);
            this.setRawTexture(ret);
        }

        /// <summary>
        /// 测试
        /// </summary>
        /// <param name="textureFile"></param>
        public void SetLocalTexture(string textureFile)
        {
            Texture2D ret = IManager<AssetMgr>.Instance.LoadLocalTexture(textureFile);
            this.setRawTexture(ret);
        }

        public void Clear()
        {
            this.setRawTexture(null);
        }

        public void Clear(bool alphaZero)
        {
            if (alphaZero)
            {
                // Alpha zero hides the graphic until the colour is set again; a successful web
                // texture resets it to white.
                this.color = new Color(1, 1, 1, 0f);
            }
            this.setRawTexture(null);
        }

        /// <summary>
        /// 网络图片回调
        /// </summary>
        private void callbackDynamicTexture(Texture2D tex2d)
        {
            // Unity's overloaded null check is true for a destroyed component, so a callback
            // arriving after destruction does nothing.
            if (this!=null)
            {
                bool isfail = true;
                if (tex2d!=null)
                {
                    // The colour is reset to opaque white so that a graphic cleared with alpha
                    // zero shows the new texture.
                    this.color = Color.white;
                    tex2d.filterMode = FilterMode.Bilinear;
                    isfail = false;
                }
                // This also runs on failure, so a null result clears the previous texture.
                this.setRawTexture(tex2d);
                if (mWebTextureCallback!=null)
                {
                    mWebTextureCallback(isfail);
                    mWebTextureCallback = null;
                }
            }
        }

        //========================IUIUpdatable========================
        public void SetValue(object value)
        {
            // Null clears the texture; a non-string becomes null through "as string" and is
            // cleared by SetTexture as well.
            if (value==null)
            {
                this.Clear();
                return;
            }

            SetTexture(value as string);
        }

        public Vector2 GetAnchoredPosition()
        {
            return this.rectTransform.anchoredPosition;
        }
        public void SetAnchoredPosition(Vector2 pos)
        {
            this.rectTransform.anchoredPosition = pos;
        }
        //============================================================
        public void SetRect(float x, float y, float w, float h)
        {
            this.uvRect = new Rect(x, y, w, h);
        }

        void Update()
        {
            if (UseUVVelocity)
            {
                // Scrolls uvRect by UVVelocity per second. E.g. UVVelocity.x 0.5 at 60 fps moves x by
                // about 0.0083 per frame, one full repeat every 2 s.
                if (UVVelocity.x != 0|| UVVelocity.y != 0)
                {
                    float delta = 0f;

                    if (IngoreTimeScale)
                    {
                        delta = Time.unscaledDeltaTime;
                    }
                    else
                    {
                        delta = Time.deltaTime;
                    }

                    Rect rect = this.uvRect;
                    rect.position += UVVelocity * delta;
                    this.uvRect = rect;
                }
            }
        }
        protected override void OnDestroy()
        {
            // Skipped outside play mode, so destroying the component in the editor releases
            // nothing; the "tex_" rule from setRawTexture applies.
            if (Application.isPlaying && this.texture != null&& this.texture.name.StartsWith("tex_"))
            {
                IManager<AssetBundleMgr>.Instance.ReleaseRef(this.texture.name);
                this.texture = null;
            }
            base.OnDestroy();
        }
    }

}
