/*
 * Chat input field that is also an updatable UI element: SetValue sets its text, and null clears
 * it. When characterLimit is 0, every text change sends the optional Lua event and then trims the
 * text so that only characters outside <…/> tags count toward maxCharCount.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace ValsaTor
{
    //聊天输入栏
    //inputfield需求:1,复粘文本,需要过滤 2,需要支持表情 3,输入框大小限制(不包括表情的字符数量)
    //注意:characterLimit 留空即可(为0) 而不是设置为-1
    /// <summary>
    /// 主界面聊天的inputfield字段限制
    /// </summary>
    public class UIInputField : InputField, IUIUpdatable, IWrap
    {
        /// <summary>
        /// Matches the shortest run from '&lt;' to the next '/&gt;', so each tag is matched on its
        /// own.
        /// </summary>
        private static readonly Regex mLabelSpriteRegex = new Regex(@"<(.+?)/>", RegexOptions.Singleline);

        [SerializeField]
        private string mUpdateKey;
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }
        public UnityEngine.Object Target
        {
            get { return this; }
        }
        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }
        public void SetValue(object value)
        {
            if (value == null){
                this.text = string.Empty;
                return;
            }
            this.text = value as string;
        }
        
        #region ImageList
        [Tooltip("不包括表情的最大字符数")]
        public int maxCharCount;

        public string EventValueChange = "";
        #endregion

        #region Emoji 正则匹配表情标签,限制文本长度
        /// <summary>
        /// The trimming listener is added only when characterLimit is 0; with a built-in limit the
        /// field counts tag characters too.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            //characterLimit 为0时才使用maxCharCount做表情过滤的长度限制
            if (characterLimit == 0)
                onValueChanged.AddListener(ChangeText);
        }
        private void ChangeText(string value)
        {
            if (!string.IsNullOrEmpty(EventValueChange)) IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, EventValueChange, this);
            //小于0 都OK
            if (maxCharCount <= 0)
            {
                // A maxCharCount of 0 or below means no limit.
                text = value;
                return;
            }
            MatchCollection mc = mLabelSpriteRegex.Matches(value);
            List<string> allTextSpace = new List<string>();
            //所有正则匹配的文本存起来
            for (int j = 0; j < mc.Count; j++)
            {
                allTextSpace.Add(mc[j].ToString());
            }
            //最大字符设置字符 + 限制内表情标签的长度
            int maxLenExcludeLabelSprite = maxCharCount;
            // Each tag that starts within the running limit adds its own length to the limit. With
            // maxCharCount 5, 'ab<e1/>cdefg' gives 5 + 5 = 10 and is cut to 'ab<e1/>cde', which
            // has five visible characters.
            for (int i = 0; i < allTextSpace.Count && mc[i].Index <= maxLenExcludeLabelSprite; i++)
            {
                maxLenExcludeLabelSprite += allTextSpace[i].Length;
            }
            if (value.Length > maxLenExcludeLabelSprite)
            {
                // Only the tags that start within the limit extend it, so the cut keeps them whole
                // and drops the tags after it.
                value = value.Substring(0, maxLenExcludeLabelSprite);
            }
            text = value;
        }
        #endregion
    }
}
