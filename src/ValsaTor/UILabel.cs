/*
 * Renders a Unity UI Text whose string may carry two extra kinds of markup: sprite placeholders
 * written as braces around a name containing '@', which become quad tags, and link tags of the
 * form <u=event v=value>shown text</u>. Setting text rewrites the braces, and SetVerticesDirty
 * then does three things: it rebuilds a link-free copy used for measuring, records where each quad
 * tag sits, and can resize the rect to its preferred size. OnPopulateMesh generates glyphs from
 * the link-free string, reshapes sprite quads and hands them to a child UILabelSprite, then
 * appends link underlines and stores click boxes, and finally puts shifted, tinted copies of the
 * glyphs in front as an outline. Clicks are tested against the stored link boxes and forwarded to
 * the message manager, with a label-wide trigger as fallback.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// Most switches below are read when the mesh is built. UseLabelSprite is also read by wrapText
    /// and in Awake, where it decides whether the sprite child exists. Turning it on after Awake
    /// leaves populateLSpriteMesh doing nothing.
    /// </summary>
    public class UILabel : Text, IUIUpdatable, IUIColorEffectable, IReset, IPointerClickHandler, IWrap
    {
        /// <summary>
        /// 是否开启咱们自己的图文混排
        /// </summary>
        public bool UseLabelSprite;

        /// <summary>
        /// 使用动态帧动画图集里面的动画
        /// </summary>
        public bool UseSpriteAnima;

        /// <summary>
        /// 表情是否要居中
        /// </summary>
        public bool LabelSpriteCenter;
        /// <summary>
        /// 表情大小
        /// </summary>
        public float LabelSpriteSize = 1.5f;

        /// <summary>
        /// 表情动画播放的速度
        /// </summary>
        public int SpeedPerFrame = 15;
        /// <summary>
        /// 表情的整体偏移
        /// </summary>
        public Vector3 LabelSpriteOffset = Vector3.zero;


        /// <summary>
        /// Child renderer created in Awake that draws the sprite quads. It is null in edit mode or
        /// when UseLabelSprite was off at Awake, and every use here checks for that.
        /// </summary>
        private UILabelSprite mUILabelSprite;

        /// <summary>
        /// Enables parsing of &lt;u=...&gt; link tags into shown text, underlines and click boxes.
        /// When off, populateCustomRichText leaves the tags in the string handed to the generator.
        /// </summary>
        public bool UseURL;

        /// <summary>
        /// Only has an effect together with UseURL, since populateUrlMesh returns before reading it
        /// otherwise.
        /// </summary>
        public bool UseUrlUnderLine;
        /// <summary>
        /// url下划线大小
        /// </summary>
        public float UnderLineSize = 2;

        /// <summary>
        /// Moves the underline band down from the bottom edge of the glyph quads. UnderLineSize is
        /// the band's thickness below that start.
        /// </summary>
        public float UnderLineOffY = 0.0f;

        public bool UseOutLine;

        /// <summary>
        /// 通过设置偏移值  让artist控制outline
        /// </summary>
        public Color OutLineColor = Color.white;

        /// <summary>
        /// x = x轴距离，  y= y轴距离 ，z = -x轴底阴影距离， w = -y轴底阴影距离
        /// </summary>
        public Vector4 OutLineOffset = new Vector4(1.0f,-1.0f,0.0f,0.0f);

        /// <summary>
        /// 是否使用 原有颜色的alpha
        /// </summary>
        public bool UseGraphicAlpha = true;

        /// <summary>
        /// Reused buffer for the four outline shifts computed in populateOutLineMesh. It carries no
        /// state between builds.
        /// </summary>
        private UnityEngine.Vector2[] mArrayOutLneOffset = new UnityEngine.Vector2[4];

        /// <summary>
        /// label事件相应触发器名
        /// </summary>
        public string EventClickTrigger = "";
        /// <summary>
        /// label事件相应触发器参数 
        /// </summary>
        public string EventClickTriggerParam = "";

        /// <summary>
        /// 首选包长额外偏差
        /// </summary>
        public Vector2 PreferredOffset = Vector2.zero;

        /// <summary>
        /// When set, SetVerticesDirty writes the preferred height plus PreferredOffset.y into
        /// sizeDelta on every dirtying. UsePreferredWidth does the same for width.
        /// </summary>
        public bool UsePreferredHeight;
        public bool UsePreferredWidth;

        /// <summary>
        /// 打字机效果、每个字符出现的时间间隔
        /// </summary>
        public float SpeedTypewriter = .025f;

        /// <summary>
        /// Full string saved by PlayTypewriterWithCallback. The coroutine reveals successive
        /// prefixes of it.
        /// </summary>
        private string mTypeWriterCache = "";

        /// <summary>
        /// Text with each link tag replaced by its shown text, used for layout measuring and for
        /// locating quad tags. It is refreshed in SetVerticesDirty, and the preferred-size getters
        /// fill it lazily when it is empty.
        /// </summary>
        private string mRawCustomRichText = string.Empty;
        /// <summary>
        /// Link ranges found in the last populateCustomRichText call, indexed into the link-free
        /// string. populateUrlMesh fills in their click boxes.
        /// </summary>
        private List<URLVertexInfo> mListURLVertexInfo = new List<URLVertexInfo>();
        /// <summary>
        /// Quad tag positions found by updateLabelSprite, in order of appearance.
        /// </summary>
        private List<LSpriteVertexInfo> mListLSpriteVertexInfo = new List<LSpriteVertexInfo>();

        /// <summary>
        /// Four-slot buffer that OnPopulateTextMesh fills one vertex at a time before pushing a
        /// complete quad.
        /// </summary>
        private readonly UIVertex[] m_TempVerts = new UIVertex[4];
        /// <summary>
        /// Reused triangle-stream list for post-processing, in which each glyph quad takes six
        /// consecutive entries.
        /// </summary>
        private List<UIVertex> mTempUIVertexs = new List<UIVertex>();

        /// <summary>
        /// Serialized key exposed through UpdateKey. This class only stores and returns it.
        /// </summary>
        [SerializeField]
        private string mUpdateKey;

        public int RawTextCount
        {
            get { return 0; }
        }

        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }

        public Object Target
        {
            get { return this; }
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {
            // A null value clears the label instead of producing any text.
            if (value == null)
            {
                text = string.Empty;
                return;
            }
            text = value.ToString();
        }



        public override string text
        {
            get
            {
                return base.text;
            }

            set
            {
                // Compares the incoming raw string with the stored, already wrapped m_Text. A
                // value that wrapText changes is therefore reassigned on every set, while an
                // unchanged plain string is skipped.
                if (m_Text != value)
                {
                    base.text = wrapText(value);
                }
            }

        }

        public override float preferredHeight
        {
            get
            {

                // Width is pinned to the current rect so wrapping is taken into account. A height
                // of 0 leaves the height unconstrained.
                var settings = GetGenerationSettings(new Vector2(GetPixelAdjustedRect().size.x, 0.0f));
                if (supportRichText)
                {
                    if (string.IsNullOrEmpty(mRawCustomRichText))
                    {
                        // The lazy fill covers reads made before the first SetVerticesDirty.
                        // Measuring the link-free text means a link counts only with its shown
                        // text.
                        mRawCustomRichText = getRawCustomRichText(m_Text);
                    }
                    //以下代码super太不适用
                    return cachedTextGeneratorForLayout.GetPreferredHeight(mRawCustomRichText, settings) / pixelsPerUnit;
                }
                
                return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, settings) / pixelsPerUnit;
            }
        }

        public override float preferredWidth
        {
            get
            {
                // Zero extents are passed, so the width is measured without a wrapping constraint.
                var settings = GetGenerationSettings(Vector2.zero);
                if (supportRichText)
                {
                    if (string.IsNullOrEmpty(mRawCustomRichText))
                    {
                        mRawCustomRichText = getRawCustomRichText(m_Text);
                    }
                    //以下代码super太不适用
                    return cachedTextGeneratorForLayout.GetPreferredWidth(mRawCustomRichText, settings) / pixelsPerUnit;
                }
                      
                return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, settings) / pixelsPerUnit;
            }
        }

        public void SetGrey(bool grey)
        {
            if (grey)
            {

                // Grey uses a text-specific grey material for the glyphs and the general UI grey
                // material for the sprite child.
                material = ShaderTools.GetUIGreyMaterialText(true);

                if (mUILabelSprite)
                {
                    mUILabelSprite.material = ShaderTools.GetUIGreyMaterial(true);
                }
            }
            else
            {
                // Null returns both to their default material.
                material = null;

                if (mUILabelSprite)
                {
                    mUILabelSprite.material = null;
                }
            }
        }

        /// <summary>
        /// 机械增加透明度简易调用
        /// </summary>
        public void SetAlpha(float value)
        {
            // Sets alpha at once through color, which dirties the mesh. Rich-text vertex alphas
            // and the sprite child pick up the new value on the next build.
            color = new Color(color.r, color.g, color.b, value);
        }

        public void SetAlpha(float value, float duration, bool ingroeTimeScale)
        {
            // Fades the CanvasRenderer over the duration instead of changing color.
            CrossFadeAlpha(value, duration, ingroeTimeScale);
        }

        /// <summary>
        /// 机械增加颜色简易调用
        /// </summary>
        public void SetColor(Color value)
        {
            color = value;
        }
        public void SetColor(Color value, float duration, bool ingroeTimeScale)
        {
            // Passing true makes the fade include the alpha of value.
            CrossFadeColor(value, duration, ingroeTimeScale, true);
        }
        public UnityEngine.Vector2 GetAnchoredPosition()
        {
            return rectTransform.anchoredPosition;
        }
        public void SetAnchoredPosition(UnityEngine.Vector2 pos)
        {
            rectTransform.anchoredPosition = pos;
        }
        /// <summary>
        /// Non-greedy, so each {...} pair matches on its own even when several appear in one
        /// string.
        /// </summary>
        static readonly Regex REGEX_LS_REPLACE = new Regex(@"{(.+?)}", RegexOptions.Singleline);
        /// <summary>
        /// 通过缩写配置表情或url
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected string wrapText(string value)
        {
            // Only rewrites when rich text and label sprites are both on; otherwise braces stay as
            // literal text. Example with LabelSpriteSize 1.5: {face@01} becomes <quad=face@01
            // width=1.5/>.
            if (supportRichText && UseLabelSprite && value != null)
            {
                // 表情
                var matches = REGEX_LS_REPLACE.Matches(value);

                foreach (Match match in matches)
                {
                    // Index 0 of the match is the opening brace, so any '@' inside the braces
                    // qualifies. Braces without '@' are left alone.
                    if (match.Groups[0].ToString().IndexOf('@') > 0)
                    {
                        // Replace swaps every identical occurrence at once, so a repeated
                        // placeholder is fully handled by its first match, and later matches find
                        // nothing left to replace.
                        value = value.Replace(match.Groups[0].ToString(), string.Format(D_LS_FORMATION, match.Groups[1], LabelSpriteSize));
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Group 1 is the sprite name and group 2 the width. The optional single character after
        /// the name takes up the separating space.
        /// </summary>
        static readonly Regex REGEX_LS = new Regex(@"<quad=(.*?).?width=(.*?)/>", RegexOptions.Singleline);

        /// <summary>
        /// Group 1 is the event, group 2 its value and group 3 the shown text. Example: &lt;u=open
        /// v=7&gt;here&lt;/u&gt; gives open, 7 and here.
        /// </summary>
        static readonly Regex REGEX_URL = new Regex(@"<u=(.*?).?v=(.*?)>(.*?)</u>", RegexOptions.Singleline);

        private static readonly string D_LS_FORMATION = "<quad={0} width={1}/>";


        /// <summary>
        /// populateUrlMesh samples the centre of this block glyph's UV rect, so underline quads
        /// draw with a texel from inside the glyph.
        /// </summary>
        private static readonly char D_CHAR_BLOCK = '■';

        /// <summary>
        /// Vertical distance, in local units, beyond which the next linked character counts as
        /// being on a new line and the underline run is split.
        /// </summary>
        public static float ZOOM_UNDER_LINE = 10.0f;


        protected override void Awake()
        {
            // Builds the sprite child only in play mode. It stretches over the label (anchors 0 to
            // 1, zero offsets) and shares the label's pivot, so both meshes use the same local
            // coordinates.
            if (Application.isPlaying && UseLabelSprite && mUILabelSprite == null)
            {
                GameObject go = new GameObject("LabelSprite");
                go.transform.SetAsFirstSibling();
                go.transform.SetParent(transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                var rt = go.AddComponent<RectTransform>();

                rt.anchorMax = new UnityEngine.Vector2(1.0f, 1.0f);
                rt.anchorMin = new UnityEngine.Vector2(0.0f, 0.0f);
                rt.pivot = rectTransform.pivot;

                rt.offsetMin = UnityEngine.Vector2.zero;
                rt.offsetMax = UnityEngine.Vector2.zero;

                rt.anchoredPosition = UnityEngine.Vector2.zero;
                mUILabelSprite = go.AddComponent<UILabelSprite>();
            }
        }


        public override void SetVerticesDirty()
        {
            // Every dirtying refreshes the link-free cache first, because updateLabelSprite and
            // the preferred-size getters below read it.
            if (supportRichText)
            {
                mRawCustomRichText = getRawCustomRichText(m_Text);
            }
            else
            {
                mRawCustomRichText = m_Text;
            }
            base.SetVerticesDirty();

            updateLabelSprite();

            // Writing sizeDelta here keeps the rect tracking the text, and PreferredOffset adds
            // padding. Example: a preferred width of 120 with offset x 10 gives a width of 130.
            if (UsePreferredWidth || UsePreferredHeight)
            {
                Vector2 size = rectTransform.sizeDelta;
                if (UsePreferredWidth)
                {
                    size.x = preferredWidth + PreferredOffset.x;
                }
                if (UsePreferredHeight)
                {
                    size.y = preferredHeight + PreferredOffset.y;
                }
                rectTransform.sizeDelta = size;
            }
        }
        protected void updateLabelSprite()
        {
            // Each recorded index is the character position of a quad tag in mRawCustomRichText.
            // populateLSpriteMesh multiplies it by six to find that tag's quad in the vertex
            // stream.
            if (UseLabelSprite)
            {
                mListLSpriteVertexInfo.Clear();
                var lspritematches = REGEX_LS.Matches(mRawCustomRichText);
                foreach (Match lspritematche in lspritematches)
                {
                    LSpriteVertexInfo temp = new LSpriteVertexInfo(lspritematche.Groups[1].Value, lspritematche.Index);

                    mListLSpriteVertexInfo.Add(temp);
                }
                if (mUILabelSprite != null)
                {
                    // Speed and animation flag are pushed to the child on every refresh, so
                    // inspector changes take effect at the next dirtying.
                    mUILabelSprite.SetSpeed(SpeedPerFrame);
                    mUILabelSprite.SetFrameAnimation(UseSpriteAnima);
                }
            }
            else
            {
                mListLSpriteVertexInfo.Clear();
            }
        }
        /// <summary>
        /// Follows the base Text mesh generation with one change: with rich text, each vertex takes
        /// the label's alpha while keeping its own RGB. This makes &lt;color&gt; runs fade together
        /// with color.a.
        /// </summary>
        protected void OnPopulateTextMesh(VertexHelper toFill)
        {
            if (font == null)
            {
                return;
            }

            // We don't care if we the font Texture changes while we are doing our Update.
            // The end result of cachedTextGenerator will be valid for this instance.
            // Otherwise we can get issues like Case 619238.
            m_DisableFontTextureRebuiltCallback = true;

            Vector2 extents = rectTransform.rect.size;
            extents.x += 0.5f;
            extents.y += 0.5f;

            var settings = GetGenerationSettings(extents);
            if (!font.dynamic)
            {
                // Non-dynamic fonts render only at their native size and style, so size 0 and
                // Normal make the generator use those.
                settings.fontSize = 0;
                settings.fontStyle = FontStyle.Normal;
            }
            cachedTextGenerator.Populate(text, settings);
            var verts = cachedTextGenerator.verts;
     
            float unitsPerPixel = 1 / pixelsPerUnit;
            int vertCount = verts.Count;

            // Nothing was generated, so the mesh is cleared and the texture callback is re-enabled
            // before returning.
            if (vertCount <= 0)
            {
                toFill.Clear();
                m_DisableFontTextureRebuiltCallback = false;
                return;
            }
            // Offset that snaps the first vertex onto the pixel grid. Applying it to all vertices
            // shifts the whole text by less than a pixel.
            Vector2 roundingOffset = new Vector2(verts[0].position.x, verts[0].position.y) * unitsPerPixel;
            roundingOffset = PixelAdjustPoint(roundingOffset) - roundingOffset;
            toFill.Clear();
         
            if (roundingOffset != Vector2.zero)
            {
                for (var i = 0; i < vertCount; ++i)
                {
                    // i & 3 cycles through 0 to 3, and a quad is emitted each time slot 3 is
                    // filled, so vertices are consumed in groups of four.
                    int tempVertsIndex = i & 3;

                    if (supportRichText)
                    {
                        var v = verts[i];

                        Color c = v.color;
                        c.a = color.a;
                        v.color = c;

                        m_TempVerts[tempVertsIndex] = v;
                    }
                    else
                    {
                        m_TempVerts[tempVertsIndex] = verts[i];
                    }

                    // Generator output is in pixels, and multiplying by unitsPerPixel converts it
                    // to local units.
                    m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                    m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                    m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                    
					if (tempVertsIndex == 3)
                        toFill.AddUIVertexQuad(m_TempVerts);
                }
            }
            else
            {
                for (var i = 0; i < vertCount; ++i)
                {
                    int tempVertsIndex = i & 3;

                    if (supportRichText)
                    {
                        var v = verts[i];

                        Color c = v.color;
                        c.a = color.a;
                        v.color = c;

                        m_TempVerts[tempVertsIndex] = v;
                    }
                    else
                    {
                        m_TempVerts[tempVertsIndex] = verts[i];
                    }

                    m_TempVerts[tempVertsIndex].position *= unitsPerPixel;

                    if (tempVertsIndex == 3)
                        toFill.AddUIVertexQuad(m_TempVerts);
                }
            }
            m_DisableFontTextureRebuiltCallback = false;
        }
        /// <summary>
        /// Loops until no link tag remains, rescanning from the start each time. Example: ab&lt;u=x
        /// v=1&gt;cd&lt;/u&gt; becomes abcd. Null or empty input returns an empty string.
        /// </summary>
        protected string getRawCustomRichText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            string dst = value;

            var match = REGEX_URL.Match(dst);

            while (match.Success)
            {
                dst = dst.Replace(match.Groups[0].Value, match.Groups[3].Value);
                match = REGEX_URL.Match(dst);
            }

            return dst;
        }
        protected string populateCustomRichText(string value)
        {
            string dst = value;

            // Clearing here means the link list always matches the text of the latest mesh build,
            // and it stays empty when UseURL is off.
            mListURLVertexInfo.Clear();

            if (UseURL)
            {
                var urlMatch = REGEX_URL.Match(dst);
                while (urlMatch.Success)
                {
                    {
                        // <u=epic:link_id vs v=除特殊字符 >查看战报</u>
                        dst = dst.Remove(urlMatch.Index, urlMatch.Groups[0].Value.Length);
                        dst = dst.Insert(urlMatch.Index, urlMatch.Groups[3].Value);
                        // Indexes are taken after earlier links have already been collapsed, so
                        // each idx points into the final stripped string. Example: ab<u=x
                        // v=1>cd</u> yields idx 2, length 2, e x and v 1.
                        URLVertexInfo temp = new URLVertexInfo();
                        temp.box = null;
                        temp.idx = urlMatch.Index;
                        temp.e = urlMatch.Groups[1].Value;
                        temp.v = urlMatch.Groups[2].Value;
                        temp.length = urlMatch.Groups[3].Length;

                        mListURLVertexInfo.Add(temp);
                    }
                    urlMatch = REGEX_URL.Match(dst);
                }
            }
            return dst;
        }
        /// <summary>
        /// Sprite name plus the character index of its quad tag in the link-free text.
        /// </summary>
        private struct LSpriteVertexInfo
        {
            public string spriteName;
            public int idx;

            public LSpriteVertexInfo(string _spriteName, int _idx)
            {
                spriteName = _spriteName;
                idx = _idx;
            }
        }
        /// <summary>
        /// Event name e, value v, start index and length of the shown text, and per-character click
        /// boxes set by populateUrlMesh (null when raycastTarget is off).
        /// </summary>
        struct URLVertexInfo
        {
            public string e;
            public string v;
            public int idx;
            public int length;
            public Rect[] box;
        }
        /// <summary>
        /// Appends one quad as two triangles (six stream vertices) spanning pmin.x to pmax.x. Its
        /// top edge is at pmax.y - UnderLineOffY and its bottom edge is UnderLineSize lower.
        /// Example: with size 2 and offset 0, the band runs from the characters' bottom to 2 units
        /// below it. All six vertices share one UV.
        /// </summary>
        private void addUnderLineToVertex(UnityEngine.Vector2 pmin, UnityEngine.Vector2 pmax, List<UIVertex> uivertexs, Color vcolor, UnityEngine.Vector2 uv)
        {
            UIVertex vet = new UIVertex();
            float lowy = UnderLineSize + UnderLineOffY;
            vet.uv0 = uv;
            vet.color = vcolor;
            vet.position = new UnityEngine.Vector3(pmin.x, pmax.y - UnderLineOffY, 0.0f);
            uivertexs.Add(vet);

            vet = new UIVertex();
            vet.uv0 = uv;
            vet.color = vcolor;
            vet.position = new UnityEngine.Vector3(pmax.x, pmax.y - UnderLineOffY, 0.0f);
            uivertexs.Add(vet);

            vet = new UIVertex();
            vet.uv0 = uv;
            vet.color = vcolor;
            vet.position = new UnityEngine.Vector3(pmax.x, pmax.y - lowy, 0.0f);
            uivertexs.Add(vet);

            vet = new UIVertex();
            vet.uv0 = uv;
            vet.color = vcolor;
            vet.position = new UnityEngine.Vector3(pmax.x, pmax.y - lowy, 0.0f);
            uivertexs.Add(vet);


            vet = new UIVertex();
            vet.uv0 = uv;
            vet.color = vcolor;
            vet.position = new UnityEngine.Vector3(pmin.x, pmax.y - lowy, 0.0f);
            uivertexs.Add(vet);

            vet = new UIVertex();
            vet.uv0 = uv;
            vet.color = vcolor;
            vet.position = new UnityEngine.Vector3(pmin.x, pmax.y - UnderLineOffY, 0.0f);
            uivertexs.Add(vet);
        }
        protected void populateUrlMesh(List<UIVertex> uivertexs)
        {
            if (!UseURL)
            {
                return;
            }

            UnityEngine.Vector2 uvoffset = UnityEngine.Vector2.zero;
            if (UseUrlUnderLine)
            {
                font.RequestCharactersInTexture(D_CHAR_BLOCK.ToString());
                CharacterInfo ci;
                font.GetCharacterInfo(D_CHAR_BLOCK, out ci);
                uvoffset.x = (ci.uvBottomLeft.x + ci.uvTopRight.x) * 0.5f;
                uvoffset.y = (ci.uvBottomLeft.y + ci.uvTopRight.y) * 0.5f;
            }


            // The stream holds six vertices per generated quad, so this counts the quads, sprite
            // quads included. Underline quads appended later in this loop raise Count but not this
            // value.
            int generatedCharCount = uivertexs.Count / 6;
            //渲染linktext
            for (int i = 0; i < mListURLVertexInfo.Count; i++)
            {
                URLVertexInfo tempvertexinfo = mListURLVertexInfo[i];
                // Links are handled in order, and handling stops at the first one reaching past
                // the generated quads. That link and all later ones keep null boxes, so clicks
                // never hit them.
                if (tempvertexinfo.idx + tempvertexinfo.length > generatedCharCount)
                {
                    break;
                }

                Rect[] boxes = null;
                if (raycastTarget)
                {
                    boxes = new Rect[tempvertexinfo.length];
                }
                // In the stream, offset 0 of a quad is its top-left corner and offset 3 its
                // bottom-right corner, because the two triangles are (0,1,2) and (2,3,0).
                UnityEngine.Vector2 tempMin = uivertexs[tempvertexinfo.idx * 6].position;
                UnityEngine.Vector2 tempMax = uivertexs[tempvertexinfo.idx * 6 + 3].position;
                // The whole link's underline takes the first character's vertex colour.
                Color tempcolor = uivertexs[tempvertexinfo.idx * 6].color;
                for (int j = 0; j < tempvertexinfo.length; j++)
                {
                    int tempindex = (tempvertexinfo.idx + j) * 6;
                    UnityEngine.Vector2 pmin = uivertexs[tempindex].position;
                    UnityEngine.Vector2 pmax = uivertexs[tempindex + 3].position;

                    if (raycastTarget)
                    {
                        {
                            // Box y is the top edge and the height runs downward, matching the
                            // test in OnPointerClick.
                            boxes[j] = new Rect(pmin.x, pmin.y, pmax.x - pmin.x, pmin.y - pmax.y);
                        }
                    }

                    if (UseUrlUnderLine)
                    {
                        //如果下一个点跟上一行有一定距离
                        if (Mathf.Abs(tempMax.y - pmax.y) < ZOOM_UNDER_LINE)
                        {
                            // Same line, so the current run is extended to this character's
                            // bottom-right corner.
                            tempMax = pmax;
                        }
                        else
                        {
                            // The bottom edge moved by at least ZOOM_UNDER_LINE, so the previous
                            // run is closed with an underline and a new run starts at this
                            // character.
                            addUnderLineToVertex(tempMin, tempMax, uivertexs, tempcolor, uvoffset);
                            tempMin = pmin;
                            tempMax = pmax;
                        }
                    }
                }
                //最后一行
                if (UseUrlUnderLine)
                {
                    // Emits the last run, so a single-line link gets exactly one underline here.
                    addUnderLineToVertex(tempMin, tempMax, uivertexs, tempcolor, uvoffset);
                }
                // The struct is a copy, so it must be written back to the list for the boxes to be
                // kept.
                tempvertexinfo.box = boxes;
                mListURLVertexInfo[i] = tempvertexinfo;
            }
        }
        /// <summary>
        /// 表情以下划线为中心
        /// </summary>
        /// <param name="uivertexs"></param>
        private void modifySpriteCenter(List<UIVertex> uivertexs, int idx)
        {
            // Offsets 0, 1 and 5 hold the quad's top corners, and offsets 2, 3 and 4 hold its
            // bottom corners.
            UIVertex vet1 = uivertexs[idx];
            UIVertex vet2 = uivertexs[idx + 1];
            UIVertex vet3 = uivertexs[idx + 5];

            UIVertex vet4 = uivertexs[idx + 2];
            UIVertex vet5 = uivertexs[idx + 3];
            UIVertex vet6 = uivertexs[idx + 4];

            // Builds a square as tall as the quad is wide, centred on the quad's vertical middle.
            // Example: width 20, top 30 and bottom 0 give a middle of 15, so the top becomes 25
            // and the bottom 5.
            float symbolLen = (vet2.position.x - vet1.position.x) / 2;
            float tempy = (vet1.position.y + vet4.position.y) / 2;

            vet1.position.y = tempy + symbolLen;
            vet2.position.y = tempy + symbolLen;
            vet3.position.y = tempy + symbolLen;

            vet4.position.y = tempy - symbolLen;
            vet5.position.y = tempy - symbolLen;
            vet6.position.y = tempy - symbolLen;

            uivertexs[idx] = vet1;
            uivertexs[idx + 1] = vet2;
            uivertexs[idx + 2] = vet4;
            uivertexs[idx + 3] = vet5;
            uivertexs[idx + 4] = vet6;
            uivertexs[idx + 5] = vet3;

        }
        /// <summary>
        /// 普通正常排列
        /// </summary>
        /// <param name="uivertexs"></param>
        private void modifySpriteNormal(List<UIVertex> uivertexs, int idx)
        {
            UIVertex vet1 = uivertexs[idx];
            UIVertex vet2 = uivertexs[idx + 1];
            UIVertex vet3 = uivertexs[idx + 5];

            UIVertex vet4 = uivertexs[idx + 2];
            UIVertex vet5 = uivertexs[idx + 3];
            UIVertex vet6 = uivertexs[idx + 4];

            // Keeps the bottom edge and raises the top to the bottom plus the width, so the square
            // sits on the quad's bottom. Example: width 20 and bottom 5 give a top of 25.
            float symbolLen = (vet2.position.x - vet1.position.x);

            vet1.position.y = vet6.position.y + symbolLen;
            vet2.position.y = vet4.position.y + symbolLen;
            vet3.position.y = vet6.position.y + symbolLen;

            uivertexs[idx] = vet1;
            uivertexs[idx + 1] = vet2;
            uivertexs[idx + 2] = vet4;
            uivertexs[idx + 3] = vet5;
            uivertexs[idx + 4] = vet6;
            uivertexs[idx + 5] = vet3;
        }
        protected void populateLSpriteMesh(List<UIVertex> uivertexs)
        {
            // Without the child (edit mode, or UseLabelSprite off at Awake), sprite quads stay as
            // the generator made them.
            if (mUILabelSprite == null)
            {
                return;
            }

            //删除符号处理
            if (UseLabelSprite && mListLSpriteVertexInfo.Count > 0)
            {
                // The child's data is rebuilt from scratch on each mesh build.
                mUILabelSprite.ClearUISpriteVertexData();
                if (uivertexs.Count > 0)
                {
                    for (int i = 0; i < mListLSpriteVertexInfo.Count; ++i)
                    {
                        // Character n starts at stream vertex 6n. The strict test below needs at
                        // least one vertex after this quad, and the loop stops at the first tag
                        // that fails it.
                        int idx = mListLSpriteVertexInfo[i].idx * 6;

                        //满足条件的符号
                        if (idx + 6 < uivertexs.Count)
                        {
                            //在这里修改4个描点的位置令描点按格子画像素的形式
                            //描点是SDK里面的概念---描点式一种 会对图片的uv进行修改 使其可以根据文字大小控制位置
                            if (LabelSpriteCenter)
                            {
                                modifySpriteCenter(uivertexs, idx);
                            }
                            else
                            {
                                modifySpriteNormal(uivertexs, idx);
                            }
                            // The reshaped quad stays in the label mesh. Its vertices, the overall
                            // offset and the sprite name are passed to the child.
                            mUILabelSprite.PopulateSpriteUIVertex(uivertexs, idx, LabelSpriteOffset, mListLSpriteVertexInfo[i].spriteName);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // The sprite child follows the label's alpha.
                    mUILabelSprite.SetAlpha(color.a);
                    mUILabelSprite.MarkChange();
                }
            }
            else
            {
                // No sprites this build, so the child is reset and sprites from earlier builds
                // don't remain.
                mUILabelSprite.OnReset();
                mUILabelSprite.MarkChange();
            }
        }

        /// <summary>
        /// 重新设置图文混排
        /// </summary>
        private void resetRichTextElement()
        {
            if (mUILabelSprite != null)
            {
                mUILabelSprite.OnReset();
            }
        }
        /// <summary>
        /// Returns a copy of value moved by offset and recoloured with OutLineColor.
        /// </summary>
        protected UIVertex fillOutLineVertex(UIVertex value, Vector2 offset)
        {
            var vertex = value.position;
            vertex.x += offset.x;
            vertex.y += offset.y;
            var vcolor = OutLineColor;
            value.position = vertex;

            // Vertex colour is a Color32, so its alpha is scaled from 0–255 to 0–1 before
            // multiplying. Example: vertex alpha 128 with OutLineColor alpha 1 gives about 0.5.
            if (UseGraphicAlpha)
            {
                vcolor.a = (value.color.a * (1.0f/255.0f)) * OutLineColor.a;
            }

            value.color = vcolor;

            return value;
        }
        protected void populateOutLineMesh(List<UIVertex> uivertexs, int sourceCount)
        {
            if (!UseOutLine)
            {
                return;
            }
            // Four shifts: right and left by x, down and up by y, all moved by (z, w). The
            // defaults (1, -1, 0, 0) give (1, 0), (-1, 0), (0, -1) and (0, 1).
            mArrayOutLneOffset[0] = new Vector2(OutLineOffset.x + OutLineOffset.z, OutLineOffset.w);
            mArrayOutLneOffset[1] = new Vector2(-OutLineOffset.x + OutLineOffset.z, OutLineOffset.w);
            mArrayOutLneOffset[2] = new Vector2(OutLineOffset.z, OutLineOffset.y + OutLineOffset.w);
            mArrayOutLneOffset[3] = new Vector2(OutLineOffset.z, -OutLineOffset.y + OutLineOffset.w);

            // The list is copied because it is rebuilt in place. Outline copies go in first, so
            // the original vertices, appended last, draw over them.
            var oldlist = uivertexs.ToArray();
            uivertexs.Clear();

            // Only the first sourceCount vertices, the generated glyph quads, get outlines;
            // underline quads added later don't. Example: 10 quads (60 vertices) become 240
            // outline vertices followed by the original list.
            var finalcount = sourceCount;

            for (int i = 0; i < finalcount; i += 6)
            {
                for (int j = 0; j < mArrayOutLneOffset.Length; j++)
                {
                    var offset = mArrayOutLneOffset[j];

                    var v1 = fillOutLineVertex(oldlist[i], offset);
                    uivertexs.Add(v1);

                    var v2 = fillOutLineVertex(oldlist[i + 1], offset);
                    uivertexs.Add(v2);

                    var v3 = fillOutLineVertex(oldlist[i + 2], offset);
                    uivertexs.Add(v3);

                    var v4 = fillOutLineVertex(oldlist[i + 3], offset);
                    uivertexs.Add(v4);

                    var v5 = fillOutLineVertex(oldlist[i + 4], offset);
                    uivertexs.Add(v5);

                    var v6 = fillOutLineVertex(oldlist[i + 5], offset);
                    uivertexs.Add(v6);
                }
            }

            uivertexs.AddRange(oldlist);
        }

        
        protected override void OnPopulateMesh(VertexHelper vertexHelper)
        {
            // Order matters. Sprite reshaping needs the generator's quad positions, underlines are
            // appended after those quads, and the outline runs last using the count taken before
            // the underlines.
            if (supportRichText) // rich text style
            {
                string cacheoldtext = m_Text;
                // Generates from the link-free string and then restores m_Text, so the stored text
                // keeps its link tags for the next build.
                m_Text = populateCustomRichText(m_Text);

                OnPopulateTextMesh(vertexHelper);

                m_Text = cacheoldtext;

                if (UseURL || UseLabelSprite || UseOutLine)
                {
                    mTempUIVertexs.Clear();
                    // GetUIVertexStream expands each quad into six vertices, which the index
                    // arithmetic in the steps below relies on.
                    vertexHelper.GetUIVertexStream(mTempUIVertexs);

                    int sourceCount = mTempUIVertexs.Count;//注意，这里没有保存图文混排的数量了，因为未渲染。。

                    //图文混排
                    populateLSpriteMesh(mTempUIVertexs);

                    //url
                    populateUrlMesh(mTempUIVertexs);
                    
                    populateOutLineMesh(mTempUIVertexs, sourceCount);
                        
                    vertexHelper.Clear();
                    // The processed stream replaces the generator's mesh.
                    vertexHelper.AddUIVertexTriangleStream(mTempUIVertexs);
                }
            }
            else
            {
                OnPopulateTextMesh(vertexHelper);

                if (UseOutLine)
                {
                    mTempUIVertexs.Clear();
                    vertexHelper.GetUIVertexStream(mTempUIVertexs);

                    int sourceCount = mTempUIVertexs.Count;
                
                    populateOutLineMesh(mTempUIVertexs, sourceCount);

                    vertexHelper.Clear();
                    vertexHelper.AddUIVertexTriangleStream(mTempUIVertexs);
                }
                // Plain-text labels show no sprites, so the child is reset on each build.
                resetRichTextElement();
            }
        }
        /// <summary>
        /// 文本点击出发了link文本
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerClick(PointerEventData eventData)
        {
            // Boxes are in the label's local space, so the touch point is converted with the press
            // camera first. The first link box containing the point wins and ends the handling.
            if (mListURLVertexInfo.Count > 0)
            {
                UnityEngine.Vector2 localTouch;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out localTouch);

                for (int idxlink = 0; idxlink < mListURLVertexInfo.Count; idxlink++)
                {
                    Rect[] boxes = mListURLVertexInfo[idxlink].box;

                    if (boxes != null)
                    {
                        for (int idxchild = 0; idxchild < boxes.Length; idxchild++)
                        {
                            // The comparisons are strict, so a touch exactly on a box edge misses.
                            if (boxes[idxchild].x < localTouch.x && (boxes[idxchild].x + boxes[idxchild].width) > localTouch.x)
                            {
                                if (boxes[idxchild].y > localTouch.y && (boxes[idxchild].y - boxes[idxchild].height) < localTouch.y)
                                {
                                    IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, mListURLVertexInfo[idxlink].e, mListURLVertexInfo[idxlink].v);
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // The label-wide trigger fires only when no link box was hit.
            if (!string.IsNullOrEmpty(EventClickTrigger))
            {
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, EventClickTrigger, EventClickTriggerParam);
            }
        }
        /// <summary>
        /// 获取当前label单行文本下的理论高度
        /// </summary>
        /// <returns></returns>
        public float GetPreferredLineHeight()
        {
            // Measures one line and then two lines of a space. The difference is the height that
            // one extra line adds.
            var settings = GetGenerationSettings(new Vector2(GetPixelAdjustedRect().size.x, 0.0f));
            var singlelineheight = cachedTextGeneratorForLayout.GetPreferredHeight(" ", settings) / pixelsPerUnit;
            var doublelineheight = cachedTextGeneratorForLayout.GetPreferredHeight(" \n ", settings) / pixelsPerUnit;
            return doublelineheight - singlelineheight;
        }
        /// <summary>
        /// 通过预期行来再预测理论高度
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public float GetPreferredHeightWithLineCount(int count)
        {
            var settings = GetGenerationSettings(new Vector2(GetPixelAdjustedRect().size.x, 0.0f));

            if (count > 1)
            {
                // count-1 newlines make count lines, and a count of 0 or 1 measures the empty
                // string.
                string tempstr = new string('\n', count - 1);

                return cachedTextGeneratorForLayout.GetPreferredHeight(tempstr, settings) / pixelsPerUnit;
            }
            return cachedTextGeneratorForLayout.GetPreferredHeight(string.Empty, settings) / pixelsPerUnit;
        }

        /// <summary>
        /// 计算理论宽度高度
        /// </summary>
        public void AdjustPreferredSize()
        {
            // Both getters measure the link-free text, so a link contributes only its shown text.
            var preferSize = new Vector2(preferredWidth, preferredHeight);

            // Uses exact float comparison, and the transform is only touched when a dimension
            // differs.
            if (rectTransform.sizeDelta.x != preferSize.x || rectTransform.sizeDelta.y != preferSize.y)
            {
                Vector3 pos = this.rectTransform.localPosition;

                rectTransform.sizeDelta = preferSize;

                // localPosition is saved and restored, so the resize leaves the label's position
                // unchanged.
                this.rectTransform.localPosition = pos;
            }
        }
        /// <summary>
        /// 将每个半角空格替换为不换行空格
        /// </summary>
        public void ConverFullSpaceText()
        {
            // Assigning through text runs wrapText again. No-break spaces stop lines from wrapping
            // at these positions.
            text = m_Text.Replace(' ', '\u00A0');
        }
        /// <summary>
        /// 播放打字机效果 -- 自身速率
        /// </summary>
        public void PlayTypewriter()
        {
            PlayTypewriter(SpeedTypewriter);
        }
        /// <summary>
        /// 播放打字机效果 -- 指定速度
        /// </summary>
        public void PlayTypewriter(float speed)
        {
            PlayTypewriterWithCallback(speed, null);
        }
        /// <summary>
        /// 播放打字机效果 -- 指定速度和回调
        /// </summary>
        public void PlayTypewriterWithCallback(float speed, DelegateMethod callback)
        {
            // Rich text is switched off and stays off afterwards, so link and sprite handling and
            // the rich-text alpha rule no longer apply.
            supportRichText = false;
            SpeedTypewriter = speed;
            mTypeWriterCache = m_Text;
            // An inactive label starts no coroutine, so the text stays as it is and the callback
            // never runs.
            if (gameObject.activeInHierarchy)
                StartCoroutine(ITypewriterMotion(callback));
        }
        /// <summary>
        /// 打字机效果
        /// </summary>
        /// <returns></returns>
        IEnumerator ITypewriterMotion(DelegateMethod callback)
        {
            // Reveals prefixes from length 1 up to the full length, waiting SpeedTypewriter after
            // each. Example: abc at 0.025 shows a, ab and abc, then calls back after about 0.075
            // s. An empty string calls back at once.
            for (int i = 1; i < mTypeWriterCache.Length + 1; i++)
            {
                text = mTypeWriterCache.Substring(0, i);
                // The speed field is read on every step, so changing it mid-play changes the
                // remaining delays.
                yield return new WaitForSeconds(SpeedTypewriter);
            }
            if (callback != null)
            {
                // The callback receives null.
                callback.Invoke(null);
            }
        }
        /// <summary>
        /// 机械清理富文本属性
        /// </summary>
        public void OnReset()
        {
            // Does nothing when UseLabelSprite is off, even if a child exists.
            if (UseLabelSprite)
            {
                mListLSpriteVertexInfo.Clear();
                if (mUILabelSprite != null)
                {
                    mUILabelSprite.OnReset();
                }
            }
        }
        /// <summary>
        /// 机械刷新
        /// </summary>
        public void Refresh()
        {
            // Sends OnEnable to each component on this GameObject that defines it, this label
            // included. The option keeps it from raising an error when none does.
            SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
        }

        [ContextMenu("Build UI Update List")]
        void DoTest()
        {
            // Sample string with a colour tag and a quad tag, used to exercise the sprite path
            // from the inspector context menu.
            text = "<color=#82593cFF>123<quad=face@009_1 width=1.5/>2</color>1";
        }
    }
}
