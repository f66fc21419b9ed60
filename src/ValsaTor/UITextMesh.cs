/*
 * Binds a 3D TextMesh to the update-key system. Any bound value is written as text through
 * ToString, and null is written as an empty string.
 */
namespace ValsaTor
{
    using UnityEngine;
    using System;

    /// <summary>
    /// UI 3D文字绑定
    /// </summary>
    public class UITextMesh : UnityEngine.MonoBehaviour , IUIUpdatable,IWrap
    {
        [UnityEngine.SerializeField]
        private string mUpdateKey = string.Empty;
        /// <summary>
        /// Can be assigned in the Inspector; if it is left empty, Start takes the TextMesh on the
        /// same GameObject.
        /// </summary>
        public TextMesh textMesh;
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
            // With no TextMesh, for example when SetValue arrives before Start has run, the value
            // is dropped.
            if (this.textMesh != null)
            {
                if (value == null)
                {
                    this.textMesh.text = string.Empty;
                    return;
                }

                this.textMesh.text = value.ToString();
            }
        }

        private void Start()
        {
            if (textMesh == null)
            {
                textMesh = this.GetComponent<TextMesh>();
            }
        }

    }
}
