/*
 * Draws a set of sprite quads as one mesh, each placed by six vertices copied from a caller's
 * vertex list, and can cycle each quad through numbered frames. Callers register quads with
 * PopulateSpriteUIVertex and then call MarkChange, which Update turns into a vertex and material
 * rebuild on the next frame. While frame animation is on, Update also rebuilds the vertices every
 * mSpeedPerFrame rendered frames. Each rebuild runs OnPopulateMesh, which asks getSprite (through
 * UIManager) for each quad's current sprite, writes that sprite's UVs, drops quads whose sprite
 * can't be found and emits two triangles per quad.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// 支持序列帧动画的Sprite组件
    /// 主要架设了需要提供输入
    /// </summary>
    public class UILabelSprite : MaskableGraphic, IDisposable, IReset
    {
        /// <summary>
        /// One vertex of a quad, kept between rebuilds: its final position and the UV taken from
        /// the current sprite.
        /// </summary>
        private struct VertexData
        {
            public Vector3 position;
            public Vector2 uv;
        }

        /// <summary>
        /// State for one quad: tick is the number of the next animation frame to look up, vertex
        /// holds its six vertices, spriteName is the sprite shown when no numbered frame applies,
        /// and prefix is the stem for numbered frames (empty when not animating).
        /// </summary>
        private struct UISpriteVertexData
        {
            public int tick;
            public int frame;
            public VertexData[] vertex;
            public string spriteName;
            public string prefix;
        }

        /// <summary>
        /// Applied unchanged to every vertex in OnPopulateMesh, so all quads share one tint.
        /// </summary>
        private Color32 mSpriteColor = new Color32(255, 255, 255, 255);
        private List<UISpriteVertexData> mUISpriteVertexs = new List<UISpriteVertexData>();
        private Texture mTmpMainTexture;
        /// <summary>
        /// 多帧动画：序列帧动画
        /// 同一个位置播放序列帧，例如多帧ICON动画
        /// </summary>
        private bool mUseSequenceFrame;
        private int mSpeedPerFrame = 15;
        /// <summary>
        /// Shared by all quads: while false, getSprite only looks up spriteName and Update stops
        /// timing animation rebuilds; MarkChange sets it, and one quad missing its second frame
        /// clears it for every quad.
        /// </summary>
        private bool mMarkHasFrame = false;
        private bool mMarkChanged = false;

        public void SetSpeed(int value)
        {
            // Keeps the divisor of Update's frameCount modulo at 1 or more, e.g. -30 becomes 30
            // and 0 becomes 1; one animation step happens every that many rendered frames.
            mSpeedPerFrame = Mathf.Max(1, Mathf.Abs(value));
        }

        public void SetFrameAnimation(bool value)
        {
            // Read when quads are added (to derive prefix) and on each rebuild, so set it before
            // PopulateSpriteUIVertex.
            mUseSequenceFrame = value;
        }

        /// <summary>
        /// Stays null until a rebuild finds a sprite, and is cleared again when a rebuild has no
        /// quads.
        /// </summary>
        public override Texture mainTexture
        {
            get
            {
                if (mTmpMainTexture != null)
                {
                    return mTmpMainTexture;
                }

                return null;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // Lets pointer events pass through the sprites to UI beneath them.
            raycastTarget = false;
        }

        public void ClearUISpriteVertexData()
        {
            // Only the data is cleared; the drawn mesh stays until the next vertex rebuild, e.g.
            // after MarkChange.
            mUISpriteVertexs.Clear();

            mMarkHasFrame = false;
        }

        public void SetAlpha(float value)
        {
            // Expects 0 to 1, e.g. 0.5 gives 127 after truncation; like SetColor it only stores
            // the color, which reaches the mesh on the next rebuild.
            mSpriteColor.a = (byte)(value / 1f * 255f);
        }

        public void SetColor(Color32 value)
        {
            mSpriteColor = value;
        }

        //传入六个顶点的坐标，返回一张图片
        public void PopulateSpriteUIVertex(List<UIVertex> list, int startIndex, Vector3 offset, string spriteName)
        {
            // The six entries from startIndex must be ordered top-left, top-right, bottom-right,
            // bottom-right, bottom-left, top-left to match the UVs set in updateSpriteUV; the
            // caller's list is changed in place, with the offset added and uv0 zeroed.
            int needVertexNum = 6;
            VertexData[] vertexDatas = new VertexData[needVertexNum];
            for (int i = 0; i < needVertexNum; i++)
            {
                var uiVertex = list[startIndex + i];
                //该坐标为资源在图集的默认坐标，不可删除
                uiVertex.uv0 = Vector2.zero;

                uiVertex.position += offset;
                list[startIndex + i] = uiVertex;

                vertexDatas[i].position = uiVertex.position;
                //该坐标为资源在图集的默认坐标，不可删除
                vertexDatas[i].uv = Vector2.zero;
            }

            UISpriteVertexData spriteVertex = new UISpriteVertexData();
            spriteVertex.vertex = vertexDatas;
            spriteVertex.spriteName = spriteName;
            spriteVertex.tick = 1;
            spriteVertex.frame = 1;

            if (mUseSequenceFrame)
            {
                // Prefix is everything before the last underscore, so "icon_3" gives "icon"; a
                // name without an underscore gives index 0 and an empty prefix, which getSprite
                // treats as not animated.
                int index = Mathf.Max(spriteName.LastIndexOf('_'), 0);
                spriteVertex.prefix = spriteName.Substring(0, index);
            }
            else
            {
                spriteVertex.prefix = string.Empty;
            }

            mUISpriteVertexs.Add(spriteVertex);
        }

        /// <summary>
        /// 强制刷新本UISprite
        /// 当SpriteAsset的数据发生变化时，需要刷新UISprite设置
        /// </summary>
        public void MarkChange()
        {
            // Update turns this into a vertex and material rebuild on the next frame; setting
            // mMarkHasFrame also re-enables frame animation that getSprite may have switched off.
            mMarkChanged = true;
            mMarkHasFrame = true;
        }

        /// <summary>
        /// Left empty, along with OnTransformParentChanged, so resizing or reparenting does not
        /// schedule the rebuild Graphic would otherwise start; the mesh changes only through
        /// Update.
        /// </summary>
        protected override void OnRectTransformDimensionsChange()
        {
        }

        protected override void OnTransformParentChanged()
        {
        }

        void Update()
        {
            // A pending full refresh takes priority, and the animation step is skipped on that
            // frame.
            if (mMarkChanged)
            {
                SetVerticesDirty();
                SetMaterialDirty();
                mMarkChanged = false;
            }
            else
            {
                //帧动画
                if (mUseSequenceFrame && mMarkHasFrame && Time.frameCount % mSpeedPerFrame == 0)
                {
                    // Only vertices are rebuilt; OnPopulateMesh then advances each quad's tick
                    // through getSprite.
                    SetVerticesDirty();
                }
            }
        }

        /// <summary>
        /// Frame names are prefix followed by tick with no separator, so prefix "icon" and tick 2
        /// look up "icon2". Trace with frames icon1 to icon3: ticks 1, 2 and 3 return those frames;
        /// tick 4 finds nothing, so tick resets to 1, spriteName is returned and tick ends at 2. If
        /// tick 2 already finds nothing, animation is switched off for every quad.
        /// </summary>
        private Sprite getSprite(string spriteName, string prefix, ref int tick)
        {
            Sprite result = null;

            //第一次取图片，此时tick必然为1
            if (!mMarkHasFrame || (!mUseSequenceFrame || string.IsNullOrEmpty(prefix)))
            {
                result = UIManager.Instance.GetSprite(spriteName);
            }
            else
            {
                string newName = prefix + tick;
                result = UIManager.Instance.GetSprite(newName);
                if (result == null)
                {
                    if (tick == 2)
                    {
                        mMarkHasFrame = false;
                    }

                    tick = 1;
                    result = UIManager.Instance.GetSprite(spriteName);
                }

                tick++;
            }

            return result;
        }

        void updateSpriteUV()
        {
            for (int i = 0; i < mUISpriteVertexs.Count; ++i)
            {
                var spriteVertex = mUISpriteVertexs[i];
                // spriteVertex is a copy of the list element, so the tick advanced through ref
                // lives only in this copy until it is written back below.
                var spriteUV = getSprite(spriteVertex.spriteName, spriteVertex.prefix, ref spriteVertex.tick);

                if (spriteUV != null)
                {
                    // Each found sprite overwrites the main texture, so the last quad's texture is
                    // used for the whole mesh.
                    mTmpMainTexture = spriteUV.texture;
                }
                else
                {
                    //移除UISpriteVertexData元素
                    mUISpriteVertexs.RemoveAt(i);
                    //计数器递减，修正for循环的遍历次数
                    i--;

                    //找不到图片，不处理
                    continue;
                }

                //GetOuterUV返回的是贴图大小
                var uv = spriteUV == null ? Vector4.zero : DataUtility.GetOuterUV(spriteUV);
                // GetOuterUV gives the sprite's rectangle in its texture as (xMin, yMin, xMax,
                // yMax); vertices 0 to 5 get top-left, top-right, bottom-right, bottom-right,
                // bottom-left, top-left.
                spriteVertex.vertex[0].uv = new Vector2(uv.x, uv.w);
                spriteVertex.vertex[1].uv = new Vector2(uv.z, uv.w);
                spriteVertex.vertex[2].uv = new Vector2(uv.z, uv.y);
                spriteVertex.vertex[3].uv = new Vector2(uv.z, uv.y);
                spriteVertex.vertex[4].uv = new Vector2(uv.x, uv.y);
                spriteVertex.vertex[5].uv = new Vector2(uv.x, uv.w);

                //修改数据要重新赋值到数组
                mUISpriteVertexs[i] = spriteVertex;
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Clearing first means a quad removed in updateSpriteUV also disappears from the mesh.
            vh.Clear();

            if (mUISpriteVertexs.Count > 0)
            {
                //检测是否需要更新数据
                updateSpriteUV();

                // index is the first vertex of the current quad in vh, so quad n uses vertices 6n
                // to 6n+5, e.g. the third quad uses 12 to 17.
                int index = 0;
                //每六个顶点形成两个三角形
                for (int i = 0; i < mUISpriteVertexs.Count; ++i)
                {
                    var vertex = mUISpriteVertexs[i].vertex;
                    vh.AddVert(vertex[0].position, mSpriteColor, vertex[0].uv);
                    vh.AddVert(vertex[1].position, mSpriteColor, vertex[1].uv);
                    vh.AddVert(vertex[2].position, mSpriteColor, vertex[2].uv);
                    vh.AddTriangle(index + 0, index + 1, index + 2);
                    vh.AddVert(vertex[3].position, mSpriteColor, vertex[3].uv);
                    vh.AddVert(vertex[4].position, mSpriteColor, vertex[4].uv);
                    vh.AddVert(vertex[5].position, mSpriteColor, vertex[5].uv);
                    vh.AddTriangle(index + 3, index + 4, index + 5);
                    index += 6;
                }
            }
            else
            {
                mTmpMainTexture = null;
            }
        }

        public void OnReset()
        {
            // Clears quads, flags, texture and color, but keeps the sequence-frame switch and the
            // speed.
            mTmpMainTexture = null;
            mMarkHasFrame = false;
            mMarkChanged = false;
            mUISpriteVertexs.Clear();
            mSpriteColor = new Color32(255, 255, 255, 255);
        }

        void OnDestory()
        {
            mTmpMainTexture = null;
        }

        public void Dispose()
        {
            // Only drops the texture reference; registered quads stay in the list.
            mTmpMainTexture = null;
        }
    }
}
