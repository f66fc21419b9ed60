/*
 * Hosts at most one UI group loaded by name as a child of this RectTransform, and lets other code
 * show, find, reset and close it. Show loads the group through the asset manager and reparents it,
 * or reactivates the one already held. Close closes its sub-lists, deactivates it, returns it to
 * the asset manager and forgets it. Both send a Lua event, so Close must come before Show when a
 * different group is wanted.
 */
using System;
using UnityEngine;
namespace ValsaTor
{
    [RequireComponent(typeof(RectTransform))]
    public class UIContent : MonoBehaviour,IUIUpdatable,IReset,IWrap
    {
        [SerializeField]
        private string mUpdateKey;
        private RectTransform mRectTransform;
        /// <summary>
        /// The one loaded group, or null when nothing is loaded; Show fills it and Close clears it.
        /// </summary>
        private UIUpdateGroup mContent;
        /// <summary>
        /// When true, a loaded group's size delta and anchored position are zeroed so it sits flush
        /// with this rect.
        /// </summary>
        public bool autoAdaptLayout = false;
        
        public RectTransform rectTransform
         {
             get
             {
                 // The cast result is cached on first use so later reads skip the transform
                 // lookup.
                 if(mRectTransform == null)
                 {
                     mRectTransform = transform as RectTransform;
                 }
                 return mRectTransform;
             }
         }


        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }

        public UnityEngine.Object Target
        {
            get
            {
                return this;
            }
        }

        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {
            // A value that is not a string leaves the key null.
            UpdateKey = value as string;
        }


        public UIUpdateGroup Content
        {
            get { return mContent; }
        }

        public UnityEngine.Object GetUI(string update_key)
        {
            // Only the loaded group can be found, and only by its exact GameObject name; any other
            // key logs an error and returns null.
            if(Content != null && Content.name == update_key)
            {
                return Content;
            }
            LogHelper.LogError(string.Format("UIContent {1} GetUI {0} not found", update_key,name));
            return null;
        }

        public void Show(string targetContent)
        {
            // A null or empty name does nothing, even when a group is already loaded.
            if (string.IsNullOrEmpty(targetContent))
            {
                return;
            }
            // A loaded group is reactivated as it is and the name passed in is ignored, so showing
            // "B" while "A" is held shows "A" again.
            if (mContent != null)
            {
                mContent.SetActive(true);
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_CONTENT_ON_SHOW", mContent);
                return;
            }
            var gobj = IManager<AssetMgr>.Instance.LoadUI(targetContent, ABUnLoadType.UN_LOAD_IN_NO_REF);
            // Assign Content.
            if (gobj != null)
            {
                var uiGroup = gobj.GetComponent<UIUpdateGroup>();
                uiGroup.SetActive(true);
                // Parent first, then local values, so the reset position, rotation and scale are
                // relative to this content.
                uiGroup.transform.SetParent(this.transform);
                uiGroup.transform.localPosition = Vector3.zero;
                uiGroup.transform.localEulerAngles = Vector3.zero;
                uiGroup.transform.localScale = Vector3.one;
                if (autoAdaptLayout)
                {
                    uiGroup.rectTransform.sizeDelta = Vector2.zero;
                    uiGroup.rectTransform.anchoredPosition = Vector2.zero;
                }
                if (uiGroup != null)
                {
                    mContent = uiGroup;
                }
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_CONTENT_ON_SHOW", mContent);

            }
        }

        public void Close()
        {
            // With nothing loaded, Close does nothing and sends no event.
            if(mContent != null)
            {
                if (mContent.SubListContents != null && mContent.SubListContents.Length > 0)
                {
                    // Nested list contents are closed before their owner is recovered.
                    for (int i = 0; i < mContent.SubListContents.Length; i++)
                    {
                        mContent.SubListContents[i].Close();
                    }
                }
                // The close event carries the group's name, while the show event carries the group
                // itself.
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_CONTENT_ON_CLOSE",mContent.name);
                mContent.SetActive(false);
                IManager<AssetMgr>.Instance.Recover(mContent.gameObject);
                // Clearing the reference makes the next Show load a fresh group.
                mContent = null;
            }
        }

        public void OnReset()
        {
            // Reset is forwarded to the loaded group only; with none loaded it does nothing.
            if (mContent != null)
            {
                mContent.OnReset();
            }
        }
    }
}
