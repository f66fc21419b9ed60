/*
 * Extends the Unity Toggle for the update-key system and forwards click, press-down and press-up
 * to a UIMsgClickable, which also holds the extension parameters. Each value change fires
 * onToggleTrue or onToggleFalse. The group assigned at Awake is remembered, so SetGroup can move
 * the toggle to another group and OnReset can put it back and switch it off.
 */
namespace ValsaTor
{
    using UnityEngine;
    using System;
    using UnityEngine.UI;

    public class UIToggle : Toggle, IUIUpdatable, IReset, IWrap
    {
        public UIMsgClickable MsgClickable = new UIMsgClickable();
        [SerializeField]
        private string mUpdateKey = string.Empty;
        [SerializeField]
        private UnityEngine.Events.UnityEvent onToggleTrue;
        [SerializeField]
        private UnityEngine.Events.UnityEvent onToggleFalse;

        private ToggleGroup mSourceGroup = null;
        private bool misGrey;

        protected override void Awake()
        {
            // Routes every isOn change to onToggleTrue or onToggleFalse.
            onValueChanged.AddListener(this.onToggleValueChanged);
            base.Awake();

            // Remembers the group set in the Inspector as the one OnReset restores.
            if (this.mSourceGroup == null)
            {
                mSourceGroup = this.group;
            }
        }

        private void onToggleValueChanged( bool isSelect)
        {
            if (isSelect==false)
            {
                if (onToggleFalse!=null)
                {
                    onToggleFalse.Invoke();
                }
                return;
            }
            if (onToggleTrue != null)
            {
                onToggleTrue.Invoke();
            }
        }

        //========================IUIUpdatable========================
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }

        public UnityEngine.Object Target
        {
            get { return this;}
        }
        //============================================================
        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {
            if (value == null)
            {
                return;
            }
            // Null leaves isOn as it is; any non-bool value throws InvalidCastException on the
            // cast.
            this.isOn = (bool)value;
        }

        public void SetGrey(bool grey)
        {
            // Acts only on a change; misGrey starts false, so SetGrey(false) on a fresh toggle
            // does nothing.
            if (misGrey != grey)
            {
                misGrey = grey;
                UIEffectTools.SetGrey(this.gameObject, grey);
            }
        }

        public void SetEnable(bool enable)
        {
            this.SetGrey(!enable);
            this.enabled = enable;
        }

        //=========================IOperaData=========================
        public void SetExtenParam(string param)
        {
            MsgClickable.SetExtenParam(param);
        }

        public void SetExtenParam(int index, string param)
        {
            MsgClickable.SetExtenParam(index, param);
        }

        public void ClearExtenParam()
        {
            MsgClickable.ClearExtenParam();
        }

        public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // For a click that changes the toggle, the base call flips isOn first, so
            // MsgClickable.OnClick runs after the value-change events.
            base.OnPointerClick(eventData);

            MsgClickable.OnClick();
        }

        public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            MsgClickable.OnPressDown();
        }

        public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnPointerUp(eventData);

            MsgClickable.OnPressUp();
        }

        public void SetGroup(ToggleGroup togglegroup)
        {
            // Captures the current group if none was recorded at Awake, so OnReset has a group to
            // return to.
            if (this.mSourceGroup == null)
            {
                mSourceGroup = this.group;
            }

            // Unregisters from the old group so that group no longer counts this toggle when it
            // keeps only one toggle on.
            if (this.group != null) {
                this.group.UnregisterToggle(this);
            }

            this.group = null;

            // A null argument leaves the toggle with no group.
            if (togglegroup != null)
            {
                this.group = togglegroup;
            }
        }
        //调用回调并且发送消息
        public void InvokeClick()
        {
            //Check for Callback if any
            if (this.onValueChanged != null)
            {
                //Use the Toggle to broadcast Change
                this.isOn = !this.isOn;
            }

            // isOn is flipped above through the property, so onValueChanged and the true/false
            // events fire as for a real click before the click message is sent.
            this.MsgClickable.OnClick();
        }

        public void OnReset()
        {
            // Restores the original group only if the toggle was moved to a different one; a
            // toggle left with no group by SetGroup(null) stays ungrouped.
            if (this.group != null&&this.mSourceGroup!=this.group)
            {
                group.UnregisterToggle(this);
                this.group = mSourceGroup;
            }
            // Switching off fires onToggleFalse if the toggle was on.
            this.isOn=false;
        }
    }
}
