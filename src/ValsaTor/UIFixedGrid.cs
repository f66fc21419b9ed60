using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace ValsaTor
{
    /// <summary>
    /// Lays out child UIItems in one row or column by writing their local positions directly each
    /// frame. It grows its own size to fit them and slides itself toward the newest end when items
    /// arrive while auto-scroll is on.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class UIFixedGrid:UIUpdateGroup
    {
        public string itemName = "";
        /// <summary>
        /// Gap added before each child along the layout axis. The other component offsets children
        /// across the axis: space.x in vertical layouts, space.y for horizontal Left children and
        /// for both horizontal targets.
        /// </summary>
        public Vector2 space =  Vector2.zero;
        /// <summary>
        /// Used with Time.deltaTime as the Lerp factor, so at 30 and 60 fps each frame closes half
        /// the remaining distance.
        /// </summary>
        public float moveSpeed = 30;
        /// <summary>
        /// The horizontal axis only checks Left versus anything else, and the vertical axis only
        /// checks Bottom versus anything else. Changing it at runtime triggers ResetPos through
        /// CheckDirChange.
        /// </summary>
        public FixGridShowType Dir = FixGridShowType.Bottom;
        /// <summary>
        /// Sets the length of mItemWHs once in Awake. When the grid is full, AddItem evicts sibling
        /// 0, while AddItemAtFirst recycles the incoming item instead.
        /// </summary>
        public ushort maxItemCount = 10;
        public GridLayoutGroup.Axis layoutAxis = GridLayoutGroup.Axis.Horizontal;
        /// <summary>
        /// While true, UpdateLockState clears mCanAutoScroll every frame, so added items no longer
        /// move the view.
        /// </summary>
        public bool isLock = false;
        /// <summary>
        /// Kept in insert order by AddItemToGrid and pruned by RemoveItem. Layout reads sibling
        /// order and mItemWHs, not this list.
        /// </summary>
        List<RebuildableItem> mListRebuildableItem = new List<RebuildableItem>();

		//新版，坐标排序   添加设置固定锚点防止排版时候出问题
		private static readonly Vector2 ANCHORS_CONST = new Vector2(0f, 1f);
        public int ChildCount { 
			get{return this.transform.childCount;}
		}

		/// <summary>
		/// Width and height of each child by sibling index, refreshed every frame. Slots past the
		/// child count hold zero.
		/// </summary>
		private Vector2[] mItemWHs;
        private Vector3 targetPos = Vector3.zero;
        private bool hasTargetPos = false;
        /// <summary>
        /// Size captured in Awake. It serves as the visible length for the scroll math and as the
        /// minimum content size.
        /// </summary>
        private Vector2 mOrgSize = Vector2.zero;
		/// <summary>
		/// Zero after Awake; every target position is an offset from it.
		/// </summary>
		private Vector3 mOrgPos = Vector3.zero;
		/// <summary>
		/// Fraction of one original length the view may sit away from the newest end and still keep
		/// following it.
		/// </summary>
		private float mLockScrollValue = 0.5f;
        public float LockScrollValue{ get{return mLockScrollValue;} set{mLockScrollValue = value;} }
		private bool mCanAutoScroll = true;
        private Transform selfTf;

        #region state
        /// <summary>
        /// None idles, UpdateTargetPos makes the next Update compute a target, and Move2TargetPos
        /// lerps toward that target until it snaps.
        /// </summary>
        public enum State: int
        {
            None = 1,
            UpdateTargetPos = 4,
            Move2TargetPos = 5,
            Lock = 6,
        }

        private State updateState;
        #endregion

        #region unity_callback
        void Awake()
        {
            // Anchors are forced before sizeDelta is read, so mOrgSize is the rect's real size
            // under the anchoring every later calculation assumes.
            this.mRectTransform = this.GetComponent<RectTransform>();
            selfTf = mRectTransform;

			//新版
			this.rectTransform.anchorMin = ANCHORS_CONST;
			this.rectTransform.anchorMax = ANCHORS_CONST;
			this.rectTransform.pivot = ANCHORS_CONST;

			this.mItemWHs = new Vector2[maxItemCount];
			this.mRectTransform.anchoredPosition = Vector2.zero;
			this.mOrgPos = Vector3.zero;
			this.targetPos = this.mOrgPos;

			this.mOrgSize = this.mRectTransform.sizeDelta;
            curDir = Dir;

			this.mCanAutoScroll = true;
        }

        void Update()
        {
            // Order matters. The lock check reads last frame's size, then sizes and positions are
            // rebuilt so the target step sees the new content length before the move step lerps
            // toward it in the same frame.
            UpdateLockState();
            UpdateContentSize();
            UpdateTargetPosState();
            Move2TargetPosState();
            CheckDirChange();
        }

        private FixGridShowType curDir;
        private void CheckDirChange()
        {
            if (curDir != Dir)
            {
                curDir = Dir;
                // Snaps to the new direction's rest position without animation.
                ResetPos();
            }
        }


        void Move2TargetPosState()
        {
            if(updateState == State.Move2TargetPos)
            {
                var barget = targetPos;
                transform.localPosition = Vector3.Lerp(transform.localPosition, barget, Time.deltaTime * moveSpeed);
                // Lerp never lands exactly, so it snaps once within one unit and returns to None.
                if(Vector2.Distance(transform.localPosition, barget) < 1)
                {
                    transform.localPosition = barget;
                    updateState = State.None;
                }
            }
        }

        void UpdateTargetPosState()
        {
			if(this.mCanAutoScroll && updateState == State.UpdateTargetPos)
            {
                var target_pos = GetTargetPos();
                // A null target leaves the previous target in place and drops back to None.
                hasTargetPos = target_pos != null;
                targetPos = hasTargetPos ? target_pos.Value : targetPos;
                updateState = hasTargetPos ? State.Move2TargetPos : State.None;
            }
        }

        /// <summary>
        /// 重置位置。
        /// </summary>
		public void ResetPos()
		{
			// Size is refreshed first so the Right and Bottom offsets below use the current
			// content length. Any pending move is cancelled.
			this.UpdateContentSize();
			this.hasTargetPos = false;
			this.updateState = State.None;
			Vector3 temp_pos = Vector3.zero;

			if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
			{
				if (Dir == FixGridShowType.Left)
				{
					temp_pos = new Vector3(0, selfTf.localPosition.y, selfTf.localPosition.z);
				}
				else
				{
					// Shifts left by the extra width so the right end shows. An original width of
					// 300 with content 500 gives x = -200.
					temp_pos = new Vector3(mOrgPos.x - (this.mRectTransform.sizeDelta.x - this.mOrgSize.x), selfTf.localPosition.y, selfTf.localPosition.z);
				}
			}
			else
			{
				if (Dir == FixGridShowType.Top)
				{
					temp_pos = new Vector3(selfTf.localPosition.x, 0, selfTf.localPosition.z);
				}
				else
				{
					// Raises by the extra height so the bottom end shows. An original height of
					// 400 with content 600 gives y = 200.
					temp_pos = new Vector3(selfTf.localPosition.x, this.mRectTransform.sizeDelta.y - this.mOrgSize.y, selfTf.localPosition.z);
				}
			}
			selfTf.localPosition = temp_pos;
		}

		void UpdateLockState()
		{
			if (!this.isLock)
			{
				// Starts false, so content no larger than its original size never auto-scrolls.
				var canAutoScroll = false;
				var sizeDelta = rectTransform.sizeDelta;
				if (this.layoutAxis == GridLayoutGroup.Axis.Horizontal)
				{
					if (Dir == FixGridShowType.Left)
					{
						// With an original width of 300 and a value of 0.5, following continues
						// while x > -150, that is, until the view is dragged half a viewport away
						// from x = 0.
						canAutoScroll = sizeDelta.x > mOrgSize.x && selfTf.localPosition.x > -mOrgSize.x * LockScrollValue;
					}

					else
					{
						// Auto-scroll stays on only while the content is larger than its original
						// size and the view sits within LockScrollValue of one original length
						// from the newest end.
						canAutoScroll = sizeDelta.x > mOrgSize.x && selfTf.localPosition.x < -(sizeDelta.x - mOrgSize.x * (1 + LockScrollValue));
					}
				}
				else if (this.layoutAxis == GridLayoutGroup.Axis.Vertical)
				{
					if (this.Dir == FixGridShowType.Bottom)
					{
						// With an original height of 400, content 1000 and a value of 0.5, the
						// newest end is at y = 600 and following continues while y > 400.
						canAutoScroll = sizeDelta.y > mOrgSize.y && selfTf.localPosition.y > sizeDelta.y - mOrgSize.y * (1 + LockScrollValue);
					}
					else
					{
						// With an original height of 400 and a value of 0.5, following continues
						// while y < 200.
						canAutoScroll = sizeDelta.y > mOrgSize.y && selfTf.localPosition.y < mOrgSize.y * LockScrollValue;
					}
				}
				this.mCanAutoScroll = canAutoScroll;
			}
			else
			{
				this.mCanAutoScroll = false;
			}
		}

        void UpdateContentSize()
        {
			// Sizes must be cached before positions are computed from them.
			RefreshItemSize();
			RefreshContentSizeAndChildPos();
        }
		#endregion

		#region opt
		private void AddItemToGrid(UIItem item, bool isAddFirst = false)
		{
			this.AddUI(item, true);
			//新版
			item.rectTransform.anchorMin = ANCHORS_CONST;
			item.rectTransform.anchorMax = ANCHORS_CONST;
			item.rectTransform.pivot = ANCHORS_CONST;

			// Sibling order decides layout position, so inserting first also moves the transform
			// to sibling 0.
			if (isAddFirst)
			{
				this.mListRebuildableItem.Insert(0, new RebuildableItem(item));
				item.transform.SetAsFirstSibling();
			}
			else
			{
				this.mListRebuildableItem.Add(new RebuildableItem(item));
				item.transform.SetAsLastSibling();
			}
                
			// Rebuilds both layouts so the new item's sizeDelta is current when the next Update
			// caches it.
			UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(item.GetComponent<RectTransform>());
			UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(this.GetComponent<RectTransform>());
            // Uses the lock state from the previous frame's Update.
            if (this.mCanAutoScroll)
            {
                this.SetUpdateTargetPosState();
            }
		}

		/// <summary>
		/// 重置目标坐标，告知下帧需要进行位置刷新
		/// </summary>
        void SetUpdateTargetPosState()
		{
			this.updateState = State.UpdateTargetPos;
		}

        public void AddItemAtFirst(UIItem item)
        {
            if (item != null)
            {
                if (ChildCount >= maxItemCount)
                {
					// The grid is unchanged; the new item is handed back to AssetMgr instead of
					// evicting an existing one.
					IManager<AssetMgr>.Instance.Recover(item.gameObject);
                    return;
                }
                AddItemToGrid(item, true);
            }
        }
			
		public void AddItem(UIItem item)
		{
			if (item != null)
			{

				if (ChildCount >= this.maxItemCount)
				{
					// Removes the first sibling, so the child count stays at maxItemCount after
					// the add.
					RemoveItem(0);
				}

				AddItemToGrid(item);
			}
		}
        #region remove
        void RemoveItem(UIItem item)
        {
            // Removes every list entry matching the item, even a null one. Only a non-null item is
            // detached and recycled.
            mListRebuildableItem.RemoveAll((p) =>
            {
                return p.Item == item;
            });
            if (item != null)
            {
                this.RemoveUI(item);
                IManager<AssetMgr>.Instance.Recover(item.gameObject);  
            }

        }
        public void RemoveItem(int index)
        {
            // Indexes by sibling order; an out-of-range index does nothing.
            if(ChildCount <= 0 || index < 0 || index >= ChildCount)
            {
                return;
            }
            var child = transform.GetChild(index);
            var item = child.GetComponent<UIItem>();
            RemoveItem(item);
        }
        #endregion
		/// <summary>
		/// 刷新元素大小
		/// 这哪块最麻烦，把子元素大小提前保存出来
		/// 后面运算快，特别是  子元素缩放时。
		/// </summary>
		private void RefreshItemSize()
		{
			// Loops over the full capacity so the slots of removed children are reset to zero.
			for (int i = 0; i < this.maxItemCount; i++)
			{
				if (i < transform.childCount)
				{
					var tf = transform.GetChild(i) as RectTransform;
					if (tf != null)
					{
						mItemWHs[i] = new Vector2(tf.sizeDelta.x, tf.sizeDelta.y);
					}
					else
					{
						mItemWHs[i] = Vector2.zero;
					}
				}
				else
				{
					mItemWHs[i] = Vector2.zero;
				}
			}
		}

		/// <summary>
		/// 获得跳转位置
		/// </summary>
        Vector3? GetTargetPos()
        {
			// Each axis and direction pair maps to the same end that ResetPos and UpdateLockState
			// treat as newest.
			Vector3? pos = null;
			if (this.layoutAxis == GridLayoutGroup.Axis.Horizontal)
			{
				if (this.Dir == FixGridShowType.Left)
				{
					pos = H_TargetPos_Left();
				}
				else
				{
					pos = H_TargetPos_Right();
				}
			}
			else if (this.layoutAxis == GridLayoutGroup.Axis.Vertical)
			{
				if (this.Dir == FixGridShowType.Bottom)
				{
					pos = V_TargetPos_Bottom();
				}
				else
				{
					pos = V_TargetPos_Top();
				}
			}
            return pos;
        }

        //目标坐标 -- 水平右排序
        Vector3? H_TargetPos_Right()
		{
			var sizeDelta = rectTransform.sizeDelta;
            var target = mOrgPos;
			// Content 500 wide with an original width of 300 gives x = -200, showing the right
			// end.
			target.x -= sizeDelta.x - mOrgSize.x;
			target.y = mOrgPos.y - space.y;
			return target;
		}

        //目标坐标 -- 水平左排序
        Vector3? H_TargetPos_Left()
		{
            var target = mOrgPos;
			// x = 0 shows the left edge, where Size_Horizontal_Left places the last sibling.
			target.x = 0;
			target.y = mOrgPos.y - space.y;
			return target;
		}

        //目标坐标 -- 垂直上排序
        Vector3? V_TargetPos_Top()
		{
            var target = mOrgPos;
			// y = 0 shows the top, where Size_Vertical_Top places the last sibling.
			target.y = 0;
			return target;
		}

        //目标坐标 -- 垂直下排序
        Vector3? V_TargetPos_Bottom()
		{
			var sizeDelta = rectTransform.sizeDelta;
            var target = mOrgPos;
			// Content 600 high with an original height of 400 gives y = 200, lifting the content
			// so its bottom end shows.
			target.y += sizeDelta.y - mOrgSize.y; 
			return target;
		}

        /// <summary>
        /// 、重排并计算content的大小，注意：读取item大小（ item应调用LayoutRebuilder.ForceRebuildLayoutImmediate）
        /// </summary>
		public void RefreshContentSizeAndChildPos()
		{
			// Public so callers can lay out again right after item sizes change, without waiting
			// for Update. It relies on mItemWHs already being cached.
			if (this.layoutAxis == GridLayoutGroup.Axis.Horizontal)
			{
				if (this.Dir == FixGridShowType.Left)
				{
					Size_Horizontal_Left();
				}
				else
				{
					Size_Horizontal_Right() ;
				}
			}
			else if (this.layoutAxis == GridLayoutGroup.Axis.Vertical)
			{
				if (this.Dir == FixGridShowType.Bottom)
				{
					Size_Vertical_Bottom();
				}
				else
				{
					Size_Vertical_Top();
				}
			}
		}
        #region 重排大小
        //水平右排序
        void Size_Horizontal_Right()
		{
			var maxWH = new Vector2(0, mOrgSize.y); //横中最长宽 和 外围总宽      
			for (int i = 0, count = ChildCount; i < count; i++)
			{
				var ct = transform.GetChild(i) as RectTransform;
				// Child i sits at space.x*(i+1) plus the widths of earlier children. With space.x
				// 10 and widths 50 and 60, the children sit at 10 and 70, and the total width of
				// widths and spacing is 130.
				float needR = space.x * (i + 1);
				for (int j = 0; j < i; j++)
				{
					needR += mItemWHs[j].x;
				}
				maxWH.x += mItemWHs[i].x + space.x;
				ct.localPosition = new Vector3(needR, 0, 0);
			}
			// The width never drops below the original, so a few items leave the grid at its
			// original size.
			maxWH.x = mOrgSize.x > maxWH.x ? mOrgSize.x : maxWH.x;
            rectTransform.sizeDelta = maxWH;
		}

        //水平左排序
        void Size_Horizontal_Left()
		{
			var maxWH = new Vector2(0, mOrgSize.y); //横中最长宽 和 外围总宽
			for (int i = 0, count = ChildCount; i < count; i++)
			{
				var ct = transform.GetChild(i) as RectTransform;
				// Only child 0 gets a leading gap. With widths 50 and 60 and space.x 10, child 1
				// sits at 0 and child 0 at 10 + 60 + 10 = 80, for a total width of 130.
				float needR = i == 0 ? space.x : 0;
				// Every child after i adds its width plus space.x, so child 0 ends up rightmost
				// and the newest child leftmost, which matches the Left target of x = 0.
				for (int j = count - 1; j > i; j--)
				{
					needR += this.mItemWHs[j].x;
					needR += space.x;
				}
				maxWH.x += mItemWHs[i].x + space.x; ;
				ct.localPosition = new Vector3(needR, space.y, 0);
			}
			maxWH.x = mOrgSize.x > maxWH.x ? mOrgSize.x : maxWH.x;
            rectTransform.sizeDelta = maxWH;
		}

        //垂直上排序
        void Size_Vertical_Top()
		{
			// Height starts at one space.y per child, and each child's height is added in the
			// loop.
			var maxWH = new Vector2(mOrgSize.x, ChildCount * space.y); //横中最长宽 和 外围总宽
			for (int i = 0, count = ChildCount; i < count; i++)
			{
				var ct = transform.GetChild(i) as RectTransform;
				// Child i sits below the heights of all later siblings. With space.y 10 and
				// heights 40 and 30, child 1 is at -10 and child 0 at -(20 + 30) = -50, for a
				// height of 90.
				float needR = space.y * (count - i);    //竖直 得从下往上 收集宽度
				for (int j = this.mItemWHs.Length - 1; j > i; j--)
				{
					needR += this.mItemWHs[j].y;
				}
				maxWH.y += mItemWHs[i].y;
				ct.localPosition = new Vector3(space.x, -needR, 0);
			}
			maxWH.y = mOrgSize.y > maxWH.y ? mOrgSize.y : maxWH.y;
            rectTransform.sizeDelta = maxWH;
		}

        //垂直下排序
        void Size_Vertical_Bottom()
		{
			var maxWH = new Vector2(mOrgSize.x, ChildCount * space.y); //横中最长宽 和 外围总宽
			for (int i = 0, count = ChildCount; i < count; i++)
			{
				var ct = transform.GetChild(i) as RectTransform;
				// With heights 40 and 30 and space.y 10, the children sit at -10 and -(20 + 40) =
				// -60.
				float needR = space.y * (i + 1);    //竖直
				for (int j = 0; j < i; j++)
				{
					needR += this.mItemWHs[j].y;
				}
				// Overwritten on each pass, so it ends as the last child's bottom edge, 60 + 30 =
				// 90 in the example.
				maxWH.y = mItemWHs[i].y + needR;
				ct.localPosition = new Vector3(space.x, -needR, 0);
			}
			maxWH.y = mOrgSize.y > maxWH.y ? mOrgSize.y : maxWH.y;
            rectTransform.sizeDelta = maxWH;
        }
        #endregion

        protected void ClearItem()
        {
            // Cleared first, so the RemoveAll inside RemoveItem finds nothing to remove.
            mListRebuildableItem.Clear();
            // Each pass resets sibling 0 and then removes it, looping while any child remains.
            while (transform.childCount > 0)
            {
                var item = transform.GetChild(0).GetComponent<UIItem>();
                if(null != item)
                {
                    item.OnReset();
                }
                RemoveItem(0);

            }
        }
        public override void OnReset()
        {
            mListRebuildableItem.Clear();
            base.OnReset();
            // Children are only cleared in play mode; outside play mode only the list and the base
            // state are reset.
            if (Application.isPlaying)
            {
                ClearItem();
            }
        }

        /// <summary>
        /// 设置当前显示到哪个位置，超出范围无效
        /// （horizontal对应左，vertical对应上）
        /// </summary>
        /// <param name="index"></param>
        public void SetToIndex(int index)
        {
            var childCount = ChildCount;

            if (index >= childCount)
            {
                return;
            }

            var tframe = transform.GetChild(index);
            var localPos = tframe.localPosition;
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                // Content narrower than the original width snaps to x = 0.
                if (mOrgSize.x > mRectTransform.sizeDelta.x)
                {
                    selfTf.localPosition = new Vector3(0, selfTf.localPosition.y, selfTf.localPosition.z);
                    return;
                }

                // The limit is the most negative x that still keeps the right end in view. With an
                // original width of 300, content 500 and a child at 350, Max gives -200.
                var limit = mOrgSize.x - mRectTransform.sizeDelta.x;
                var clamped = Mathf.Max(localPos.x * -1, limit);
                selfTf.localPosition = new Vector3(clamped, selfTf.localPosition.y, selfTf.localPosition.z);
            }
            else
            {
                if (mOrgSize.y > mRectTransform.sizeDelta.y)
                {
                    selfTf.localPosition = new Vector3(selfTf.localPosition.x, 0, selfTf.localPosition.z);
                    return;
                }

                // With an original height of 400, content 600 and a child at y = -300, Min gives
                // 200.
                var limit = mRectTransform.sizeDelta.y - mOrgSize.y;
                var clamped = Mathf.Min(localPos.y * -1, limit);
                selfTf.localPosition = new Vector3(selfTf.localPosition.x, clamped, selfTf.localPosition.z);
            }
        }

        #endregion

        #region other
        //展开的方向
        public enum FixGridShowType:int {
			/// <summary>
			/// 垂直 子元素的顶端在上方 自底向上排序
			/// </summary>
			Top = 0,
			/// <summary>
			/// 垂直 子元素的顶端在下方 自顶向下排序
			/// </summary>
			Bottom = 1,
			/// <summary>
			/// 水平 子元素 左顶点位置保持不变 从右向左排序
			/// </summary>
			Left = 2,
			/// <summary>
			/// 水平 子元素 右顶点保持不变 从左向右排序
			/// </summary>
			Right = 3
		}

		//自定义锚点数据
		private struct RebuildableItem
		{
			public UIItem Item;
            public Vector2 size;

			public RebuildableItem(UIItem item)
			{
				Item = item;
				// The size is captured once at construction and not refreshed afterwards.
				size = item.rectTransform.sizeDelta;
			}
		}
        #endregion
    }
}
