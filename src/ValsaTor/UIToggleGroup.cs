/*
 * Exposes a ToggleGroup to the update-key system; SetValue adds a UIToggle to the group and
 * ignores any other value.
 */
namespace ValsaTor
{
    using UnityEngine;
    using System;
    using UnityEngine.UI;

    /// <summary>
    /// 容器
    /// </summary>
    public class UIToggleGroup : ToggleGroup , IUIUpdatable, IWrap
    {
        [UnityEngine.SerializeField]
        private string mUpdateKey = string.Empty;
       
        //=========================IUIUpdatable===========================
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
        /// <summary>
        /// 设置开关组件激活
        /// </summary>
        /// <param name="active"></param>
        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {
            // RegisterToggle adds the toggle only to this group's list, and skips a toggle already
            // in it; the toggle's own group field is left unchanged.
            UIToggle toggle = value as UIToggle;
            if (toggle != null)
            {
                this.RegisterToggle(toggle);
            }
        }

    }

}
