/*
 * Lets the update-key system drive a TweenEuler rotation: SetValue(true) plays it forward and
 * SetValue(false) plays it in reverse.
 */
namespace ValsaTor
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    /// <summary>
    /// UI 旋转动画
    /// </summary>
    public class UITweenEuler : TweenEuler, IUIUpdatable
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

    }
}
