/*
 * Lays out UI items as a grid anchored at its parent's top-left corner, sizes itself from the item
 * count, and can scroll to an item index at once or over time. Items are loaded through AssetMgr,
 * registered with the base update group under their index as key, and placed by cell index. In
 * dynamic mode only MaxShowItemCount children are created. After that, new items only raise the
 * count and the grid size, and each Update moves children from one end of the grid to the other as
 * it scrolls, rekeys them and tells the listener their new and old indices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// 热更Grid容器
    /// 支持Grid 容器,支持自动布局,支持虚化列表
    /// 布局容器的话直接调用GenItem函数,会将创建好的UI item加入容器,并且Grid将跟随Item的变化而改变宽高
    /// 虚化列表需要开启UseDynamicGrid,并正确设置MaxShowItemCount(能虚化展示的最大Item数目),不然会产生布局错乱的问题
    /// 平滑定位到指定索引前需要先设置限制区域LimitSize
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class UIGrid : UIUpdateGroup
    {
        /// <summary>
        /// Pairs the data index an item now shows with the one it showed before; queued until
        /// updateRePosItem flushes the buffer.
        /// </summary>
        private struct ItemIdxChange
        {
            public int newIdx;
            public int oldIdx;
            public ItemIdxChange(int _newIdx, int _oldIdx)
            {
                newIdx = _newIdx;
                oldIdx = _oldIdx;
            }
        }
        /// <summary>
        /// Top-left anchor used for the grid and for every cell, so cell positions are measured
        /// right and down from the grid's top-left corner.
        /// </summary>
        private static readonly Vector2 ANCHORS_CONST = new Vector2(0.0f, 1f);
        public string itemName = "";
        public Vector2 itemSize = new Vector2(60, 60);
        public Vector2 space = Vector2.zero;
        /// <summary>
        /// In the code, horizontal layout uses this as the number of cells per column (row index is
        /// index % constraintCount), and vertical layout as the number of cells per row (column
        /// index is index % constraintCount).
        /// </summary>
        public int constraintCount = 3;//如果是水平布局,这个代表列总数 --- 如果是垂直布局:这个参数指代行总数
        public GridLayoutGroup.Axis layoutAxis;
        //能虚化展示的最大Item数目
        public int MaxShowItemCount = 10;
        //聊天功能的grid需要限制grid尺寸,所以需要限制区域 
        //Vector2(minX,maxX) ||Vector2(minY,maxY)
        public Vector2 LimitSize = Vector2.zero;
        /// <summary>
        /// Maps every registered child transform to the component passed to AddItem; removal and
        /// the batch setters find items only through it.
        /// </summary>
        private Dictionary<Transform, UnityEngine.Object> mDicTransToUpdatable = new Dictionary<Transform, UnityEngine.Object>();
        /// <summary>
        /// Pending key changes from recycling, at most one per item: if the same item moves again
        /// in one pass, the later entry overwrites the earlier one.
        /// </summary>
        private Dictionary<UIItem, ItemIdxChange> mDicItemChangeBuffer = new Dictionary<UIItem, ItemIdxChange>();
        /// <summary>
        /// Last grid position seen by updateRePosItem; while the current position equals it, no
        /// recycling check runs. Writing -1 forces the next check.
        /// </summary>
        private Vector2 mGirdAnchoredPosBuf = Vector2.zero;
        /// <summary>
        /// Children actually under the grid; in dynamic mode this stops growing at MaxShowItemCount
        /// while ItemCount keeps rising.
        /// </summary>
        public int ChildCount
        {
            get
            {
                return this.transform.childCount;
            }
        }
        public int ItemCount
        {
            get
            {
                return mItemCount;
            }
        }
        /// <summary>
        /// Logical item count; RefreshGridSize overwrites it with its argument, and it can exceed
        /// the number of children.
        /// </summary>
        private int mItemCount = 0;
        /// <summary>
        /// In dynamic mode, the data index shown by child 0; the visible window runs from here to
        /// here plus the child count minus one.
        /// </summary>
        private int ItemRePosIdx = 0;
        /// <summary>
        /// Grid position from which the next recycle distance is measured; it moves by one row or
        /// column (item plus spacing) each time a row or column is recycled.
        /// </summary>
        private Vector2 mSourceAPos;
        /// <summary>
        /// True only in dynamic mode once the count reaches MaxShowItemCount, which is when GenItem
        /// stops creating children and Update starts recycling them.
        /// </summary>
        private bool NeedReposItem
        {
            get
            {
                return UseDynamicGrid && mItemCount >= MaxShowItemCount;
            }
        }
        public bool UseDynamicGrid = false;
        private Coroutine mSetToIndexCoroutine;
        /// <summary>
        /// Position set in Awake and restored by OnReset.
        /// </summary>
        private Vector2 mInitPos;

        private DelegateUIItemChange mDUIItemChange;
        /// <summary>
        /// Holds a single listener and replaces any earlier one; removal and recycling call it with
        /// the new index, the item and the old index. OnReset clears it.
        /// </summary>
        public void SetOnItemResposListner(DelegateUIItemChange method)
        {
            mDUIItemChange = method;
        }

        public void ClearItemResposListner()
        {
            mDUIItemChange = null;
        }

        private void Awake()
        {
            //物品容器邦定从现在开始
            mRectTransform = gameObject.GetComponent<RectTransform>();
            // Anchoring at the parent's top-left and offsetting by half the fixed side puts the
            // grid's top-left corner on the anchor: with 60-pixel items, no spacing and
            // constraintCount 3, a horizontal grid is 180 tall with a vertically centred pivot, so
            // y = -90.
            rectTransform.anchorMin = ANCHORS_CONST;
            rectTransform.anchorMax = ANCHORS_CONST;
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                rectTransform.pivot = new Vector2(0f, 0.5f);
                rectTransform.anchoredPosition = new Vector2(0f, -(itemSize.y + space.y) * constraintCount / 2);
            }
            else if (layoutAxis == GridLayoutGroup.Axis.Vertical)
            {
                rectTransform.pivot = new Vector2(0.5f, 1f);
                rectTransform.anchoredPosition = new Vector2((itemSize.x + space.x) * constraintCount / 2, 0f);
            }
            // mSourceAPos starts here and moves as rows are recycled; mInitPos keeps this start
            // point for OnReset.
            mSourceAPos = rectTransform.anchoredPosition;
            mInitPos = mSourceAPos;
        }

        //NOTICE:暂时只能小于0 不能大于0
        private Vector2 GetLimitRect()
        {
            // Returns the scroll range as (min, max) along the layout axis. It uses only
            // LimitSize.x as the visible width, or LimitSize.y as the visible height. Horizontal:
            // a 500-wide grid with LimitSize.x 300 gives (-200, 0). Vertical: an 800-tall grid
            // with LimitSize.y 300 gives (0, 500). A grid no larger than the limit gives (0, 0).
            Vector2 size = mRectTransform.rect.size;
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                float miniX = LimitSize.x - Mathf.Max(size.x, LimitSize.x);
                size.x = miniX;
                size.y = 0f;
            }
            else
            {
                float maxY = Mathf.Max(size.y, LimitSize.y) - LimitSize.y;
                size.x = 0;
                size.y = maxY;
            }
            return size;
        }

        private IEnumerator SmoothSetToIndexPos(Vector3 source, Vector3 target, float duration)
        {
            // Each frame sets the grid to the lerp between source and target at elapsed/duration.
            // Vector3.Lerp clamps past 1, so once time runs out the point is the target. The loop
            // snaps to the target and ends as soon as the grid is within 0.01 of the new point.
            // Recycling is left to Update.
            float _tempTime = 0f;
            while (true)
            {
                yield return null;
                _tempTime += Time.deltaTime;
                float lerp = _tempTime / duration;
                Vector3 pos = Vector3.Lerp(source, target, lerp);
                if (Vector3.Distance(mRectTransform.anchoredPosition, pos) < 0.01f)
                {
                    mRectTransform.anchoredPosition = target;
                    yield break;
                }
                mRectTransform.anchoredPosition = pos;
            }
        }

        /// <summary>
        /// Stops a running smooth move so a new move or a reset does not compete with it.
        /// </summary>
        private void ResetCoroutine()
        {
            if (mSetToIndexCoroutine != null)
            {
                StopCoroutine(mSetToIndexCoroutine);
                mSetToIndexCoroutine = null;
            }
        }

        public void SetToIndexSmooth(int idx, float duration)
        {
            ResetCoroutine();
            // The clamp allows mItemCount itself, one past the last index.
            idx = Mathf.Clamp(idx, 0, mItemCount);
            // With headOrTail true, CalcIdxPos gives the centre of cell idx, and removing half an
            // item gives the cell's edge. Horizontal, 60-wide items, spacing 10, constraintCount
            // 3, idx 7: column 2 has centre x 170, so the grid goes to x -140 and column 2 starts
            // at its left edge. Vertical with the same sizes: row 2, grid y 140.
            Vector2 TargetPos = CalcIdxPos(idx, true);
            Vector2 Source = mRectTransform.anchoredPosition;
            Vector2 finalPos = Source;
            Vector2 LimitBuffer = GetLimitRect();
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                // -1 makes the buffered position differ, so updateRePosItem recycles for the new
                // position.
                mGirdAnchoredPosBuf.x = -1f;
                finalPos.x = -TargetPos.x + itemSize.x / 2f;
                // Clamped to the GetLimitRect range so the grid stays within the visible area at
                // both ends.
                finalPos.x = Mathf.Clamp(finalPos.x, LimitBuffer.x, LimitBuffer.y);
            }
            else
            {
                mGirdAnchoredPosBuf.y = -1f;
                finalPos.y = Mathf.Abs((TargetPos.y + itemSize.y / 2f));
                finalPos.y = Mathf.Clamp(finalPos.y, LimitBuffer.x, LimitBuffer.y);
            }
            // With no LimitSize the move happens at once rather than animated, and the range above
            // spans the whole grid size.
            if (LimitSize == Vector2.zero)
            {
                LogHelper.Log("SetToIndexSmooth Failed,LimitSize is Zero");
                mRectTransform.anchoredPosition = finalPos;
                updateRePosItem();
                return;
            }
            // StartCoroutine needs an active object; on an inactive grid this call leaves the
            // position unchanged.
            if (gameObject.activeInHierarchy)
            {
                mSetToIndexCoroutine = StartCoroutine(SmoothSetToIndexPos(Source, finalPos, duration));
            }
        }
        /// <summary>
        /// Same target as SetToIndexSmooth, but applied at once and not clamped to LimitSize;
        /// recycling runs right away so the shown children match the new position.
        /// </summary>
        public void SetToIndex(int idx)
        {
            idx = Mathf.Clamp(idx, 0, mItemCount);
            Vector2 TargetPos = CalcIdxPos(idx, true);
            Vector2 Source = mRectTransform.anchoredPosition;
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                mGirdAnchoredPosBuf.x = -1f;
                Source.x = -TargetPos.x + itemSize.x / 2f;
            }
            else
            {
                mGirdAnchoredPosBuf.y = -1f;
                Source.y = Mathf.Abs((TargetPos.y + itemSize.y / 2f));
            }
            mRectTransform.anchoredPosition = Source;
            updateRePosItem();
        }
        public void SetToTop()
        {
            SetToIndex(1);
        }
        public void SetToBottom()
        {
            // Targets index mItemCount, the slot just after the last item.
            SetToIndex(mItemCount);
        }
        /// <summary>
        /// Only registered items that are UIUpdateGroups receive the value; the rest are skipped.
        /// </summary>
        public void BatchSetItemKValue(string key, object value)
        {
            UIUpdateGroup ug = null;
            foreach(UnityEngine.Object item in mDicTransToUpdatable.Values)
            {
                ug = item as UIUpdateGroup;
                if (ug == null)
                    continue;
                ug.SetKValue(key, value);
            }
        }
        public void BatchSetItemKActive(string key, bool value)
        {
            UIUpdateGroup ug = null;
            foreach (UnityEngine.Object item in mDicTransToUpdatable.Values)
            {
                ug = item as UIUpdateGroup;
                if (ug == null)
                    continue;
                ug.SetKActive(key, value);
            }
        }
        //默认的添加item
        public UIUpdateGroup GenItem()
        {
            // The default key is the current count, which is the index the new item will get and
            // the key RemoveItem looks items up by.
            return GenItem(string.Format("{0}", mItemCount));
        }
        //添加带kv的UI Item
        public UIUpdateGroup GenItem(string key)
        {
            // Below MaxShowItemCount, or when not dynamic, a real child is loaded and added. At or
            // above it, only the count and grid size grow and null is returned; updateRePosItem
            // later shows the extra indices by rekeying existing children.
            if (!NeedReposItem)
            {
                if (!string.IsNullOrEmpty(itemName))
                {
                    // Returns null without counting when itemName is empty, the load fails or the
                    // loaded object has no UIUpdateGroup.
                    GameObject child = IManager<AssetMgr>.Instance.LoadUI(itemName, ABUnLoadType.UN_LOAD_IN_NO_REF);
                    if (child != null)
                    {
                        UIUpdateGroup ut = child.GetComponent<UIUpdateGroup>();
                        if (ut != null)
                        {
                            ut.UpdateKey = key;
                            // The count is raised before AddItem so that AddChild finds it equal
                            // to the child count and resizes the grid to include the new cell.
                            mItemCount++;
                            AddItem(child.transform as RectTransform, ut);
                            return ut;
                        }
                    }
                }
                return null;
            }
            else
            {
                mItemCount++;
                RefreshGridSize(mItemCount);
                return null;
            }
        }
        protected void AddItem(Transform trans, UnityEngine.Object item)
        {
            // A transform that is already registered is ignored. A null item is still registered,
            // but its transform is not parented or placed.
            if (!mDicTransToUpdatable.ContainsKey(trans))
            {
                mDicTransToUpdatable.Add(trans, item);
                if (item != null)
                {
                    AddUI(item as IUIUpdatable);
                    //默认Grid的方向上下左右
                    AddChild(trans as RectTransform);
                }
            }
        }
        protected void RemoveItem(Transform trans)
        {
            if (trans == null)
                return;
            // Uses the sibling index as the item index, which matches only while child 0 shows
            // index 0 and children are ordered by index.
            int index = trans.GetSiblingIndex();
            RemoveItem(index);
        }
        //删除指定idx位置下的item
        public void RemoveItem(int index)
        {
            RemoveItem(index, true, true);
        }

        public void RemoveItem(int index,bool resetUKey,bool needRepos)
        {
            // An index past the last item is rejected. Otherwise the count drops and the grid is
            // resized before the item is looked up.
            if (index >= mItemCount)
                return;
            mItemCount--;
            RefreshGridSize(mItemCount);

            // Looks the item up by its key, the index as text, so items must be keyed by index. If
            // no child holds that key, only the count and size change.
            UIItem item = GetUI(index.ToString())as UIItem;
            if (item)
            {
                Transform trans = item.transform;
                int idx = trans.GetSiblingIndex();
                if (trans != null && mDicTransToUpdatable.ContainsKey(trans))
                {
                    // Child count before anything is removed; the recycling branch uses it to find
                    // the last child.
                    int source_childCount = ChildCount;

                    int callbackIndex = index;
                    //判空后还是child >item 说明container里的item大于 物品数目
                    if (ChildCount > ItemCount)
                    {
                        //子元素比当前容器总数还多
                        Transform child = transform.GetChild(index);
                        // More children than items means every item had its own child. The child
                        // at index is recovered, and starting from its position, each later child
                        // takes the position of the one before it and passes its own on, so with
                        // needRepos the gap closes by one slot.
                        Vector3 newIdxPos = child.position;
                        RemoveUI(mDicTransToUpdatable[child] as IUIUpdatable);
                        mDicTransToUpdatable.Remove(child);
                        IManager<AssetMgr>.Instance.Recover(child.gameObject);
                        // Child i is treated as the item that sat at i + 1 before removal: it is
                        // rekeyed to i and the listener gets old index i + 1.
                        for (int i = index; i < ChildCount; i++)
                        {
                            UIItem uItem = mDicTransToUpdatable[this.transform.GetChild(i)] as UIItem;
                            //设置id标示的时候 讲物品id值传入作为kv值,设置给Item,刷新的时候在根据这kv值提取资源
                            if (resetUKey)
                            {
                                string oldKeyValue = uItem.UpdateKey;
                                uItem.UpdateKey = i.ToString();
                                MapDynamicUIUpdateKey(uItem.UpdateKey, oldKeyValue, uItem);
                            }
                            if (needRepos)
                            {
                                Vector3 tempPos = uItem.transform.position;
                                uItem.transform.position = newIdxPos;
                                newIdxPos = tempPos;
                            }
                            DispatchItemRespos(i, uItem, i + 1);
                        }
                    }
                    else
                    {
                        //ItemRePosIdx == 0 表示没有向下偏移的拖动
                        //ItemRePosIdx == ItemCount - MaxShowItemCount 如果物品偏移量等于你物品保存的总数-物品最大显示数:表示物品下拉最底部
                        if (ItemRePosIdx != 0 && ItemRePosIdx == ItemCount - MaxShowItemCount + 1)
                        {
                            // The window was showing the last items. With count 20, 10 children
                            // and ItemRePosIdx 10, removing one gives count 19, and 10 == 19 - 10
                            // + 1. The window then steps back one index: mSourceAPos.y moves back
                            // a row, the last child moves to the head at cell 9, and the children
                            // are rekeyed 9 to 18.
                            ItemRePosIdx--;
                            mSourceAPos.y -= (itemSize.y + space.y);
                            RectTransform lastChild = transform.GetChild(source_childCount - 1) as RectTransform;
                            AddChild(lastChild, mItemCount - source_childCount, true);
                            for (int i = 0; i < source_childCount; i++)
                            {
                                UIItem uItem = mDicTransToUpdatable[this.transform.GetChild(i)] as UIItem;
                                int tempIdxShow = mItemCount - source_childCount + i;
                                //设置id标示的时候 讲物品id值传入作为kv值,设置给Item,刷新的时候在根据这kv值提取资源
                                if (resetUKey)
                                {
                                    string oldKeyValue = uItem.UpdateKey;
                                    uItem.UpdateKey = (tempIdxShow).ToString();
                                    MapDynamicUIUpdateKey(uItem.UpdateKey, oldKeyValue, uItem);
                                }
                                DispatchItemRespos(tempIdxShow, uItem, tempIdxShow);
                            }
                        }
                        else
                        {
                            // Otherwise nothing is moved or destroyed. The children from the
                            // removed one up to the second last get consecutive keys starting at
                            // index, and the listener is told each now shows the data one index
                            // later. The last child is left as it is.
                            for (int i = idx; i < (source_childCount - 1); i++)
                            {
                                UIItem uITem = mDicTransToUpdatable[this.transform.GetChild(i)] as UIItem;
                                //设置id标示的时候 讲物品id值传入作为kv值,设置给Item,刷新的时候在根据这kv值提取资源
                                if (resetUKey)
                                {
                                    string oldKeyValue = uITem.UpdateKey;
                                    uITem.UpdateKey = callbackIndex.ToString();
                                    MapDynamicUIUpdateKey(uITem.UpdateKey, oldKeyValue, uITem);
                                }
                                DispatchItemRespos(callbackIndex, uITem, callbackIndex + 1);
                                callbackIndex++;
                            }
                        }
                    }
                }
            }
        }
        //清理Item含资源回收
        protected void ClearItem()
        {
            // The count is read once and child 0 is recovered that many times. The grid is then
            // sized, and the count set, from whatever children remain.
            int childCount = ChildCount;
            for (int i = 0; i < childCount; i++)
            {
                IManager<AssetMgr>.Instance.Recover(transform.GetChild(0).gameObject);
            }
            mDicTransToUpdatable.Clear();
            RefreshGridSize(ChildCount);
        }
        //UI完全删除的时候,一些个性初始化,
        public override void OnReset()
        {
            base.OnReset();
            // Acts only in play mode: items are recovered, the position, window and listener are
            // reset, and any smooth move is stopped.
            if (Application.isPlaying)
            {
                ClearItem();
                rectTransform.anchoredPosition = mInitPos;
                mSourceAPos = mInitPos;
                mGirdAnchoredPosBuf = Vector2.zero;
                ItemRePosIdx = 0;
                mItemCount = 0;
                mDUIItemChange = null;
                ResetCoroutine();
            }
        }

        public UnityEngine.Object GetUpdatableItem(Transform trans)
        {
            if (mDicTransToUpdatable.ContainsKey(trans))
                return mDicTransToUpdatable[trans];
            return null;
        }
        /// <summary>添加节点到Grid容器的处理逻辑
        /// </summary>
        /// <param name="cell">增加的节点</param>
        protected void AddChild(RectTransform cell, int startIdx = 0, bool headOrTail = false)
        {
            if (cell == null)
                return;
            // Every cell is given itemSize whatever the prefab's size, to match the spacing
            // CalcIdxPos assumes.
            cell.sizeDelta = itemSize;
            cell.SetParent(transform);
            // Grows the grid only while every item has a child; when the count is larger, the size
            // comes from the RefreshGridSize calls in GenItem and RemoveItem.
            if (mItemCount <= rectTransform.childCount)
            {
                RefreshGridSize(rectTransform.childCount);
            }

            cell.localScale = Vector3.one;
            cell.localPosition = Vector3.zero;
            cell.anchorMax = ANCHORS_CONST;
            cell.anchorMin = ANCHORS_CONST;
            FixChildPos(cell, startIdx, headOrTail);
        }
        protected void FixChildPos(RectTransform cell, int startIdx, bool headOrTail)
        {
            // Sibling order mirrors cell order: tail placements go last and head placements go
            // first, because recycling always takes child 0 from the head and the last child from
            // the tail.
            cell.anchoredPosition = CalcIdxPos(startIdx, headOrTail);
            if (!headOrTail)
            {
                cell.SetAsLastSibling();
            }
            else
            {
                cell.SetAsFirstSibling();
            }
        }
        protected Vector2 CalcIdxPos(int startIdx, bool headOrTail)
        {
            int columnIdx = 0;
            int rowIdx = 0;
            // With headOrTail false, the cell is startIdx past the last child, counting the cell
            // just added: 6 children and startIdx 0 give cell 5. With true, startIdx is the cell
            // itself.
            int tailIdx = startIdx + ChildCount - 1;
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                if (!headOrTail)
                {
                    // Horizontal fills each column top to bottom: cell 5 with constraintCount 3 is
                    // column 1, row 2.
                    columnIdx = tailIdx / constraintCount;
                    rowIdx = tailIdx % constraintCount;
                }
                else
                {
                    columnIdx = startIdx / constraintCount;
                    rowIdx = startIdx % constraintCount;
                }
            }
            else
            {
                if (!headOrTail)
                {
                    // Vertical fills each row left to right: cell 5 with constraintCount 3 is row
                    // 1, column 2.
                    columnIdx = tailIdx % constraintCount;
                    rowIdx = tailIdx / constraintCount;
                }
                else
                {
                    columnIdx = startIdx % constraintCount;
                    rowIdx = startIdx / constraintCount;
                }
            }
            // Returns the cell centre: with 60-pixel items and spacing 10, column 1, row 2 gives
            // (100, -170).
            return new Vector2(columnIdx * (space.x + itemSize.x) + itemSize.x / 2, -rowIdx * (space.y + itemSize.y) - itemSize.y / 2);
        }
        protected void RefreshGridSize(int count)
        {
            // Stores the count, made positive, and sizes the grid in whole lines. 7 items with
            // constraintCount 3 need 7/3 + 1 = 3 lines, so a horizontal grid with 60-pixel items
            // and spacing 10 is 210 wide and 210 tall.
            count = Mathf.Abs(count);
            mItemCount = count;
            //水平方向动态物品布局
            Vector2 resultSize = Vector2.zero;
            int addRow = 0;
            if (mItemCount % constraintCount > 0)
            {
                addRow = 1;
            }
            //水平布局
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                //总物品数目/行内总item数目
                resultSize.x = (space.x + itemSize.x) * ((mItemCount / constraintCount) + addRow);
                //调整后纯item的宽度
                resultSize.y = (itemSize.y + space.y) * constraintCount;
            }
            else if (layoutAxis == GridLayoutGroup.Axis.Vertical)
            {
                resultSize.y = (space.y + itemSize.y) * ((mItemCount / constraintCount) + addRow);
                resultSize.x = (space.x + itemSize.x) * constraintCount;
            }
            rectTransform.sizeDelta = resultSize;
        }

        private void DispatchItemRespos(int newIdx, UIItem item, int oldIdx)
        {
            if (mDUIItemChange != null)
                mDUIItemChange(newIdx, item, oldIdx);
        }
        private void Update()
        {
            // Runs every frame, so any change to the grid's position, however it is made, triggers
            // recycling.
            updateRePosItem();
        }

        private void pushAtIdxChangeBuffer(UIItem target, int newIdx, int oldIdx)
        {
            if (mDicItemChangeBuffer.ContainsKey(target))
            {
                mDicItemChangeBuffer[target] = new ItemIdxChange(newIdx, oldIdx);
            }
            else
            {
                mDicItemChangeBuffer.Add(target, new ItemIdxChange(newIdx, oldIdx));
            }
        }

        private void updateRePosItem()
        {
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                // The buffer is written only in the else branch. Once the position has moved, the
                // check therefore repeats on later calls for as long as the position differs from
                // the last buffered value.
                if (mGirdAnchoredPosBuf.x != mRectTransform.anchoredPosition.x && NeedReposItem)
                {
                    // Distance moved since the last recycle, truncated to whole pixels; a negative
                    // value means the grid slid left to show later columns.
                    int moveDis = (int)(mRectTransform.anchoredPosition.x - mSourceAPos.x);
                    if (moveDis < 0)
                    {
                        // Leftward: after a move of more than one column width, at most one column
                        // is recycled per call. Up to constraintCount head children go to the
                        // cells after the window, stopping once the window reaches the last item.
                        if (Mathf.Abs(moveDis) > itemSize.x + space.x)
                        {
                            //没有更多可以刷新的物品,搜索结束
                            if (ItemRePosIdx + MaxShowItemCount < mItemCount)
                            {
                                mSourceAPos.x -= (itemSize.x + space.x);
                                for (int i = 0; i < constraintCount; i++)
                                {
                                    RectTransform firstChild = transform.GetChild(0) as RectTransform;
                                    //在末尾重新排列布局
                                    FixChildPos(firstChild, ItemRePosIdx + 1, false);
                                    UIItem ui = GetUpdatableItem(firstChild) as UIItem;
                                    // New keys use MaxShowItemCount while positions use the child
                                    // count, so the two agree only when the grid holds exactly
                                    // MaxShowItemCount children, as GenItem leaves it.
                                    pushAtIdxChangeBuffer(ui, ItemRePosIdx + MaxShowItemCount, ItemRePosIdx);
                                    //单个格子index
                                    ItemRePosIdx++;
                                    //没有更多可以刷新的物品,搜索结束
                                    if (ItemRePosIdx + MaxShowItemCount == mItemCount)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Rightward: a move of more than just the spacing, less than a full
                        // column, brings one column back from the tail to the head, until index 0
                        // is shown again.
                        if (moveDis > space.x)
                        {
                            //没有更多数据刷新了,搜索结束
                            if (ItemRePosIdx > 0)
                            {
                                mSourceAPos.x += (itemSize.x + space.x);

                                //开始从尾部取物品
                                for (int i = 1; i <= constraintCount; i++)
                                {
                                    RectTransform lastChild = transform.GetChild(ChildCount - 1) as RectTransform;
                                    ItemRePosIdx--;
                                    FixChildPos(lastChild, ItemRePosIdx, true);
                                    UIItem ui = GetUpdatableItem(lastChild) as UIItem;
                                    pushAtIdxChangeBuffer(ui, ItemRePosIdx, ItemRePosIdx + MaxShowItemCount);
                                    //搜索结束   Grid头部格子已经经过ui回归了
                                    if (ItemRePosIdx == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    mGirdAnchoredPosBuf.x = mRectTransform.anchoredPosition.x;
                }
            }
            else
            {
                if (mGirdAnchoredPosBuf.y != mRectTransform.anchoredPosition.y && NeedReposItem)
                {
                    int moveDis = (int)(mRectTransform.anchoredPosition.y - mSourceAPos.y);
                    // Upward: rows recycle in a loop, one per row height past the reference. With
                    // 60-pixel items and spacing 10, a 150-pixel move recycles one row (moveDis
                    // becomes 80), then a second (10), then stops.
                    if (moveDis > 0)
                    {
                        //没有更多可以刷新的物品,搜索结束
                        while (moveDis > 0 && moveDis > (itemSize.y + space.y) && ItemRePosIdx + MaxShowItemCount < mItemCount)
                        {
                            mSourceAPos.y += (itemSize.y + space.y);
                            for (int i = 0; i < constraintCount; i++)
                            {
                                RectTransform firstChild = transform.GetChild(0) as RectTransform;

                                //在末尾重新排列布局
                                FixChildPos(firstChild, ItemRePosIdx + 1, false);
                                UIItem ui = GetUpdatableItem(firstChild) as UIItem;
                                pushAtIdxChangeBuffer(ui, ItemRePosIdx + MaxShowItemCount, ItemRePosIdx);
                                //单个格子index
                                ItemRePosIdx++;
                                //没有更多可以刷新的物品,搜索结束
                                if (ItemRePosIdx + MaxShowItemCount == mItemCount)
                                {
                                    break;
                                }
                            }
                            moveDis = (int)(mRectTransform.anchoredPosition.y - mSourceAPos.y);
                        }
                    }
                    else
                    {
                        //没有更多数据刷新了,搜索结束
                        while (moveDis < 0 && (Mathf.Abs(moveDis)) > space.y && ItemRePosIdx > 0)
                        {
                            // Downward: each pass past the spacing brings one row back from the
                            // tail to the head, until index 0 is shown.
                            mSourceAPos.y -= (itemSize.y + space.y);

                            //开始从尾部取物品
                            for (int i = 1; i <= constraintCount; i++)
                            {
                                RectTransform lastChild = transform.GetChild(ChildCount - 1) as RectTransform;
                                ItemRePosIdx--;

                                FixChildPos(lastChild, ItemRePosIdx, true);
                                UIItem ui = GetUpdatableItem(lastChild) as UIItem;
                                pushAtIdxChangeBuffer(ui, ItemRePosIdx, ItemRePosIdx + MaxShowItemCount);
                                //搜索结束   Grid头部格子已经经过ui回归了
                                if (ItemRePosIdx == 0)
                                {
                                    break;
                                }
                            }
                            moveDis = (int)(mRectTransform.anchoredPosition.y - mSourceAPos.y);
                        }
                    }
                }
                else
                {
                    mGirdAnchoredPosBuf.y = mRectTransform.anchoredPosition.y;
                }
            }

            // Runs after all moves: each item is re-registered under its new key, then the
            // listener gets the new and old indices so it can refresh the content.
            if (mDicItemChangeBuffer.Count > 0)
            {
                //key == UI  Value.newIdx 新索引 Value.oldIdx 旧索引
                foreach (KeyValuePair<UIItem, ItemIdxChange> item in mDicItemChangeBuffer)
                {
                    RemoveUI(item.Key, false);
                    item.Key.UpdateKey = item.Value.newIdx.ToString();
                    AddUI(item.Key, false);
                    DispatchItemRespos(item.Value.newIdx, item.Key, item.Value.oldIdx);
                }
                mDicItemChangeBuffer.Clear();
            }
        }
    }
}
