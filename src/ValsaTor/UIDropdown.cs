/*
 * Extends the UI dropdown with option editing helpers and a Lua event for a changed selection. The
 * change check runs in OnSelect and compares the current value against the last index it reported,
 * so the event and SelectOptionText follow that stored index.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
namespace ValsaTor
{
    public class UIDropdown : Dropdown,  IUIUpdatable,IWrap
    {
        [SerializeField]
        private string mUpdateKey;
        /// <summary>
        /// The last index reported; starts at 0, so a first selection of option 0 sends no event.
        /// </summary>
        private int mSelectIdx;
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }
        public string EventValueChange = "";
        public string EventExtraParam = "";
        public UnityEngine.Object Target
        {
            get
            {
                return this;
            }
        }

        public void SetActive(bool active)
        {
            if (active)
            {
                this.gameObject.SetActive(true);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        public void SetValue(object value)
        {
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            // Sends only when the value differs from the last one reported, so repeat selects of
            // the same option stay silent.
            if (mSelectIdx != value)
            {
                mSelectIdx = this.value;
                if (!string.IsNullOrEmpty(EventValueChange))
                {
                    // Without an extra param the event carries only this dropdown; with one it
                    // carries both.
                    if(string.IsNullOrEmpty(EventExtraParam))
                    IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, EventValueChange, this);
                    else
                    {
                        IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, EventValueChange, this, EventExtraParam);
                    }
                }
            }
        }

        public void AddOption(string info)
        {
            // Adding does not refresh the caption; call Refresh afterwards.
            options.Add(new OptionData(info));
        }

        public void RemoveOption(int idx)
        {
            // Like List.RemoveAt, an out-of-range index throws.
            options.RemoveAt(idx);
        }

        public void Refresh()
        {
            RefreshShownValue();
        }

        public void ClearOption()
        {
            options.Clear();
            RefreshShownValue();
        }

        public void RemoveOption(string info)
        {
            int idx = 0;
            // Finds the first option with matching text; later duplicates are kept and no match
            // does nothing.
            for (idx = 0; idx < options.Count; idx++)
            {
                if (options[idx].text == info)
                {
                    break;
                }
            }
            if (idx < options.Count)
            {
                RemoveOption(idx);
            }
        }

        public string SelectOptionText
        {
            get
            {
                if (options.Count > 0)
                {
                    // Uses the stored index clamped to the list, e.g. a stored 5 with 3 options
                    // reads option 2; an empty list gives an empty string.
                    return options[Mathf.Clamp(mSelectIdx, 0, options.Count - 1)].text;
                }
                return "";
            }
        }
    }
}
