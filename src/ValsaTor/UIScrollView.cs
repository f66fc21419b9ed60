/*
 * A ScrollRect that also exposes a serialized UpdateKey, itself as Target and a SetActive that
 * toggles its GameObject, so it can be handled through IUIUpdatable and IWrap.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// 自定义组件示例：一个可作为接口对象更新的ScrollView组件，该组件适用IUpdate的接口设置
    /// </summary>
    public class UIScrollView : ScrollRect, IUIUpdatable, IWrap
    {
        [SerializeField]
        private string mUpdateKey;
        public string UpdateKey { get { return mUpdateKey; } set { mUpdateKey = value; } }

        public UnityEngine.Object Target { get { return this; } }

        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {

        }
    }
}
