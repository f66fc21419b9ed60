/*
 * Gives a RectTransform-based GameObject a serialized UpdateKey, itself as Target, active toggling
 * and anchored-position access, caching the RectTransform on first use.
 */
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 自定义组件示例：UIObject可以作为所有GameObject的接口基类
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class UIObject : MonoBehaviour, IUIUpdatable, IWrap
    {
        [SerializeField]
        private string mUpdateKey;
        public string UpdateKey { get { return mUpdateKey; } set { mUpdateKey = value; } }

        public UnityEngine.Object Target { get { return this; } }

        private RectTransform mRectTransform;

        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {

        }
        public Vector2 GetAnchoredPosition()
        {
            return this.rectTransform.anchoredPosition;
        }
        public void SetAnchoredPosition(Vector2 pos)
        {
            this.rectTransform.anchoredPosition = pos;
        }

        #region RectTransform核心功能
        public RectTransform rectTransform
        {
            get
            {
                if(mRectTransform == null)
                {
                    // RequireComponent guarantees a RectTransform, so the cast succeeds; caching
                    // avoids repeating it.
                    mRectTransform = this.transform as RectTransform;
                }

                return mRectTransform;
            }
        }
        #endregion

        #region 其他功能

        /// <summary>
        /// 模拟触发OnEnable方法，用于刷新SpriteMasked组件
        /// </summary>
        [ContextMenu("Refresh")]
        public void Refresh()
        {
            // SendMessage calls OnEnable on every script of this GameObject that has one, and
            // DontRequireReceiver keeps it quiet when none does; the Refresh context menu runs it
            // from the inspector.
            SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
        }
        #endregion
    }
}
