/*
 * Paints pointer strokes onto a runtime texture sized to the rect and shown as this RawImage.
 * While pressed, each frame turns the pointer into a local point and stamps filled circles of the
 * pen color. Between frames it adds extra stamps along the line so fast strokes stay continuous,
 * then uploads the texture once. Pen size can grow from a minimum to full over PenPressure seconds
 * of holding. The texture is rebuilt when the rect's size changes and destroyed with the
 * component.
 */
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
namespace ValsaTor
{
    public class UIDrawingBoard : RawImage, IUIUpdatable,IPointerDownHandler, IPointerUpHandler ,IWrap
    {
        /// <summary>
        /// Seconds for the pen to grow from MiniPenSize to PenSize after a press; zero means full
        /// size at once.
        /// </summary>
        [UnityEngine.Range(0f,1f)]
        public float PenPressure = 0f;

        public string EventPenPressDown = string.Empty;
        public string EventPenPressUp = string.Empty;
        public string Param = string.Empty;
        /// <summary>
        /// Used as the stamp radius in pixels.
        /// </summary>
        public float PenSize = 10f;
        public float MiniPenSize = 1f;
        public float PenHard = 1f;
        private float mDrawingRate = 0f;
        public float DrawingRate { get { return mDrawingRate; } }
        [SerializeField]
        private string mUpdateKey;

        /// <summary>
        /// The painted texture, created here and owned by this component.
        /// </summary>
        Texture2D mPaper;
        /// <summary>
        /// The rect size the paper was last built for, compared in SetVerticesDirty to detect
        /// resizes.
        /// </summary>
        Vector2 mSizePaper;


        Vector2 mCurrentPoint;
        Vector2 mLastPoint;
        bool mBeginDraw = false;
        /// <summary>
        /// Set on each press so the first frame takes its point as the stroke start, not the
        /// previous stroke's end.
        /// </summary>
        bool mNewBegin = false;

        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }

        public Color PenColor = Color.white;
        public Color BackGroundColor = Color.black;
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
        }
        protected override void Start()
        {
            base.Start();
            InitPaper();
            // Fills the new paper with the background color before any drawing.
            Clear(BackGroundColor);
        }

        protected void DrawCircle(int x,int y,float radius,Color col,bool apply)
        {
            if (mPaper == null)
            {
                return;
            }
            // Local points are measured from the rect's pivot; adding half the paper size moves
            // (0,0) to the middle pixel, e.g. 200x100 paper puts it at (100,50).
            x += (int)mSizePaper.x / 2;
            y += (int)mSizePaper.y / 2;
            int wid = mPaper.width;
            int hei = mPaper.height;
            int drawRadius = (int)radius;
            int halfHeight = 0;
            int radiusSq = drawRadius * drawRadius;
            // For each column offset a the disc's half-height is sqrt(r² - a²); with r = 10 and a
            // = 6 that is 8, so rows -8 to 7 are filled.
            for (int a = -drawRadius; a < drawRadius; a++)
            {
                int at = Mathf.Abs(a);
                halfHeight = (int)Mathf.Sqrt(radiusSq - at * at);
                for (int b = -halfHeight; b < halfHeight; b++)
                {
                    // Clamping keeps indices on the paper. Parts of a disc past an edge are
                    // pressed onto that edge's row or column.
                    mPaper.SetPixel(Mathf.Clamp(a + x, 0, wid - 1), Mathf.Clamp(b + y, 0, hei - 1), col);
                }
            }
            // Callers drawing many stamps pass false and upload once with Apply.
            if (apply)
            {
                mPaper.Apply();
            }
        }

        protected void Apply()
        {
            if (mPaper)
            {
                mPaper.Apply();
            }
        }

        public void Clear(Color col)
        {
            if (mPaper != null)
            {
                // Every pixel is set one by one, then uploaded once.
                for (int a = 0; a < mPaper.width; a++)
                {
                    for (int b = 0; b < mPaper.height; b++)
                    {
                        mPaper.SetPixel(a, b, col);
                    }
                }
                mPaper.Apply();
            }
        }

        [ContextMenu("Clear")]
        public void Clear()
        {
            Clear(BackGroundColor);
        }

        protected void InitPaper()
        {
            
            // The size is truncated to whole pixels; a 100.7 wide rect gives 100 columns.
            mSizePaper = rectTransform.sizeDelta;
            if(mPaper == null)
            mPaper = new Texture2D((int)mSizePaper.x, (int)mSizePaper.y, TextureFormat.RGBA32, false, false);
            else
            {
                // The existing texture object is reused, so the assignment below points at the
                // same object; its resized pixels are cleared to the background.
                mPaper.Resize((int)mSizePaper.x, (int)mSizePaper.y);
                Clear();
            }
            texture = mPaper;
        }

        public override void SetVerticesDirty()
        {
            base.SetVerticesDirty();
            // Rebuilds the paper only when the rect size has changed since it was built.
            if (mSizePaper != rectTransform.sizeDelta)
            {
                InitPaper();
            }
        }

        

        public void OnPointerDown(PointerEventData eventData)
        {
            mBeginDraw = true;
            mNewBegin = true;
            // Each press restarts the pen growth from MiniPenSize.
            mCurrentPenPressureBuf = 0f;
            if (!string.IsNullOrEmpty(EventPenPressDown))
            {
                IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, EventPenPressDown, Param, null);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            mBeginDraw = false;
            mNewBegin = false;
            if (!string.IsNullOrEmpty(EventPenPressUp))
            {
                IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, EventPenPressUp, Param, null);
            }
        }

        float mCurrentPenSize;
        float mCurrentPenPressureBuf = 0f;

        void updatePenPressure()
        {
            if (PenPressure <= 0f)
            {
                mCurrentPenSize = PenSize;
                return;
            }
            // Growth example: PenPressure 0.5, PenSize 10, MiniPenSize 1; after 0.25 s held the
            // rate is 0.5 and the size is 5.5.
            mCurrentPenPressureBuf += Time.deltaTime;

            float rate = Mathf.Clamp01(mCurrentPenPressureBuf / PenPressure);

            mCurrentPenSize = PenSize * rate + MiniPenSize * (1f - rate);
        }
        void Update()
        {
            if (!mBeginDraw)
            {
                return;
            }

            updatePenPressure();

            Vector3 v = DeviceInput.PressPosition(0);
            Vector2 localPos;
            // Drawing happens only when the pointer maps onto the board's plane.
            bool result = RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, v, canvas.worldCamera, out localPos);
            if (result)
            {
                mCurrentPoint = localPos;
                // On a new stroke the start equals the current point, so nothing is drawn until
                // the pointer moves.
                if (mNewBegin)
                {
                    mLastPoint = mCurrentPoint;
                    mNewBegin = false;
                }
                if (mCurrentPoint != mLastPoint)
                {
                    DrawCircle((int)localPos.x, (int)localPos.y, mCurrentPenSize, PenColor, false);

                    float dis = Vector2.Distance(mCurrentPoint, mLastPoint);
                    // Extra stamps are spaced by half the pen size, filling gaps between frames.
                    float szDraw = mCurrentPenSize / 2;
                    //越大繪畫越快，越小繪畫越充實
                    if ((int)dis > szDraw)
                    {
                        // Example: size 10 (step 5), distance 23 gives 5 stamps at fractions 0,
                        // 0.2, 0.4, 0.6, 0.8 from the current point toward the last, which was
                        // stamped on the earlier frame.
                        int times = (int)(dis / szDraw + 1);
                        Vector2 tmpPoint = Vector2.zero;
                        float val = 0;
                        for (int a = 0; a < times; a++)
                        {
                            val = (float)a / times;
                            tmpPoint.x = mLastPoint.x * val + mCurrentPoint.x * (1f - val);
                            tmpPoint.y = mLastPoint.y * val + mCurrentPoint.y * (1f - val);
                            DrawCircle((int)tmpPoint.x, (int)tmpPoint.y, mCurrentPenSize, PenColor, false);
                        }
                    }
                    // One texture upload per frame, after all stamps.
                    Apply();
                    mLastPoint = mCurrentPoint;
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (mPaper != null)
            {
                // A texture made at runtime is not freed with the component, so it is destroyed
                // here.
                DestroyImmediate(mPaper);
            }
            mPaper = null;
        }
    }
}
