/*
 * Gives a TweenScale on a RectTransform the update-key interface, so SetValue(true) plays the
 * scale tween and SetValue(false) reverses it.
 */
namespace ValsaTor
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;

    [RequireComponent(typeof(RectTransform))]
    public class UITweenScale : TweenScale, IUIUpdatable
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
