/*
 * Adds screen-level behaviour to a UIUpdateGroup: show, hide and close, each reported to Lua
 * through MessageMgr as E_VIEW_ON_SHOW or E_VIEW_ON_CLOSE. Closing fires the close event at once
 * and may then wait CloseDelay seconds. It then resets the group, closes the listed contents,
 * deactivates the object and returns it to AssetMgr. ListContents is searched by UpdateKey to show
 * or close single content panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace ValsaTor
{
    /// <summary>
    /// UI视图控件
	/// 界面主逻辑主单元
	/// 
	/// 界面持久化 页面功能
	/// 类型:
	/// 界面全屏覆盖/窗口//一直显示
	/// UI界面显示关闭回调
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class UIView : UIUpdateGroup
    {
        /// <summary>
        /// The explicit values 1 to 3 are what GetViewType hands to Lua.
        /// </summary>
        public enum UIViewType
        {
            /// <summary>
            /// 全屏界面
            /// </summary>
            FULL=1,
            /// <summary>
            /// 窗口
            /// </summary>
            WINDOWS=2,
            /// <summary>
            /// 常在
            /// </summary>
            ALWAYS=3
        }

        /// <summary>
        /// ui界面类型
        /// </summary>
        public UIViewType ViewType = UIViewType.FULL;
        /// <summary>
        /// 关闭倒计时
        /// </summary>
        public float CloseDelay = 0;

		/// <summary>
		/// Invoked by Show before the object is activated.
		/// </summary>
		[SerializeField]
		UnityEvent onViewShow;
		/// <summary>
		/// Invoked by Close at once, even when the rest of closing is delayed.
		/// </summary>
		[SerializeField]
        UnityEvent onViewClose;
		[NonSerialized]
		public UIContent[] ListContents;

        /// <summary>
        /// 设置界面到底部
        /// </summary>
        public void SetViewToTop()
        {
            // The first sibling draws beneath later siblings on a Unity canvas.
            this.transform.SetAsFirstSibling();
        }
        /// <summary>
        /// 设置界面到顶部
        /// </summary>
        public void SetViewToBottom()
        {
            // The last sibling draws above its siblings.
            this.transform.SetAsLastSibling();
        }
        /// <summary>
        /// 返回界面type(lua调用c#参数为enum问题无法解析)
        /// </summary>
        /// <returns>The view type.</returns>
        public int GetViewType()
        {
            return (int)this.ViewType;
        }
        /// <summary>
        /// 界面显示开启time
        /// </summary>
        public void InvokeShowEvent()
        {
            onViewShow?.Invoke();
        }
        
        private void InvokeCloseEvent()
        {
            onViewClose?.Invoke();
        }
        private IEnumerator DelayClose()
        {
            yield return new WaitForSeconds(this.CloseDelay);
            // OnReset runs before CloseView, so dynamic children are recovered before the view
            // itself is deactivated and recovered.
            OnReset();
            CloseView();
        }
        private void CloseView(){
            if(ListContents != null && ListContents.Length > 0){
                for(int i = 0 ; i < ListContents.Length;i++){
                    if(ListContents[i] != null){
                        ListContents[i].Close();
                    }
                }
            }
            this.gameObject.SetActive(false);
			// The close notice carries only the name, while show notices carry the view itself.
			IManager<MessageMgr>.Instance.Send(EventMsgType.LUA,"E_VIEW_ON_CLOSE",this.name);
			// Recovered after deactivation; the view is not destroyed here.
			IManager<AssetMgr>.Instance.Recover(this.gameObject);
        }

        /// <summary>
        /// 使用其中(仅可用于正式流程ui)
        /// </summary>
        public void Show()
        {
            // The show event fires before activation, so listeners run while the object may still
            // be inactive.
            this.InvokeShowEvent();
            this.gameObject.SetActive(true);

			string eventKey = "E_VIEW_ON_SHOW";

            IManager<MessageMgr>.Instance.Send(EventMsgType.LUA,eventKey,this);
        }
        /// <summary>
        /// Close this instance(直接关闭Close)
        /// </summary>
        public void Close(){
            InvokeCloseEvent();
            // With a CloseDelay of 0.5, the close event fires now, and reset, content closing and
            // recovery follow half a second later.
            if (CloseDelay > 0) {
                // StartCoroutine needs this GameObject to be active, and the coroutine stops if
                // the object is deactivated before the delay ends.
                StartCoroutine(DelayClose());
            } else {
                OnReset();
                CloseView();
            }
        }
        /// <summary>
        /// 当前界面的关乎另外界面的隐藏
        /// </summary>
        /// <param name="value">If set to <c>true</c> value.</param>
        public void Hide(bool value){
            // Hide(true) deactivates the view and sends the close notice without reset or
            // recovery, so Hide(false) brings it back as it was and sends the show notice.
            this.gameObject.SetActive(!value);
			if(!value){
				IManager<MessageMgr>.Instance.Send(EventMsgType.LUA,"E_VIEW_ON_SHOW",this);
			}else{
				IManager<MessageMgr>.Instance.Send(EventMsgType.LUA,"E_VIEW_ON_CLOSE",this.name);
			}
            
        }
        /// <summary>
        /// 显示列表中的content
        /// </summary>
        /// <param name="contentName">Content name.</param>
        public void ShowContent(string contentName)
        {
            if (this.ListContents != null)
            {
                bool isFound = false;
                for (int i = 0; i < ListContents.Length; i++)
                {
                    var content = ListContents[i];
                    // The first content with a matching UpdateKey is shown with the given name; a
                    // missing name is logged, and nothing happens when ListContents is null.
                    if (content != null && content.UpdateKey == contentName)
                    {
                        isFound = true;
                        content.Show(contentName);
                        break;
                    }
                }
                if (!isFound)
                {
                    LogHelper.LogError(string.Format("No Content[{0}] in View on ShowContent", contentName));
                }
            }
        }
        /// <summary>
        /// 关闭列表中的content
        /// </summary>
        /// <param name="contentName">Content name.</param>
        public void CloseContent(string contentName)
        {
            if (this.ListContents != null)
            {
                bool isFound = false;
                for (int i = 0; i < ListContents.Length; i++)
                {
                    var content = ListContents[i];
                    // Closes only the first match, using the same lookup as ShowContent.
                    if (content != null && content.UpdateKey == contentName)
                    {
                        isFound = true;
                        content.Close();
                        break;
                    }
                }
                if (!isFound)
                {
                    LogHelper.LogError(string.Format("No Content[{0}] in View on CloseContent", contentName));
                }
            }
        }
    }
}
