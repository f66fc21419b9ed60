/*
 * Shows a paged grid whose many pages of data are displayed through a small fixed set of cell
 * pages (three, or two when maxPage is 2), moving this RectTransform and rebinding the cells as
 * pages change. Start derives the cell counts and checks the configuration. Update then creates
 * one cell per frame from itemName through AssetMgr, lays out all cells and reports each to the
 * refresh callback until every cell exists, after which it tweens the content toward m_targetPos.
 * A page change from PrevPage, NextPage, GotoPage or a finished drag picks a data window, rekeys
 * every cell to its data index through the refresh callback, then positions the content and fires
 * the page-change callback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// Grid
    /// 为了性能优化，分页是由多个表格组成
    /// </summary>
    public class UIPagingGrid : UIUpdateGroup, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        #region 配置
        /// <summary>
        /// 最多翻页数
        /// </summary>
        public byte maxPage = 255;
        /// <summary>
        /// Page间隔距离
        /// </summary>
        public byte pageInterval = 30;
        /// <summary>
        /// 是否可已拖拽
        /// </summary>
        public bool canDrag;
        /// <summary>
        /// Only checked in Start, where it requires drag2PagePer above 0.
        /// </summary>
        public bool canDrag2Page = false;
        /// <summary>
        /// Fraction of one page's size the pointer must travel for a drag to change page; with a
        /// page size of 360, 0.4 means 144.
        /// </summary>
        public float drag2PagePer = 0.4f;
        /// <summary>
        /// 移动速度
        /// </summary>
        public float moveSpeed = 10f;
        /// <summary>
        /// 添加到表格实体和大小
        /// </summary>
        public Vector2 cellSize = new Vector2(100, 100);
        /// <summary>
        /// cell之间的间距
        /// </summary>
        public Vector2 space = Vector2.zero;
        /// <summary>
        /// 表格大小（行*列）
        /// </summary>
        public Vector2 gridSize = Vector2.zero;
        /// <summary>
        /// cell偏移位置
        /// </summary>
        private Vector2 minAnchor = new Vector2(0, 1);
        /// <summary>
        /// cell偏移位置
        /// </summary>
        private Vector2 maxAnchor = new Vector2(0, 1);
        /// <summary>
        /// cell偏移位置
        /// </summary>
        private Vector2 pivotAnchor = new Vector2(0, 1);
        /// <summary>
        /// Asset name loaded through AssetMgr for every cell; Start rejects an empty one.
        /// </summary>
        public string itemName;
        //GridLayoutGroup 行 cell的摆放方式
        public GridLayoutGroup.Axis layoutAxis = GridLayoutGroup.Axis.Horizontal;

        /// <summary>
        /// Called with a data index and its cell whenever a cell is created or rebound.
        /// </summary>
        private DelegateRefreshBagGrid refreshHandle;
        /// <summary>
        /// Called with the page index each time ShowPage positions a page.
        /// </summary>
        private DeletePagingGridPageChange pageChangeHandle;

        #endregion

        #region 内部参数
        /// <summary>
        /// 初始位置
        /// </summary>
        private Vector3 orgPos = Vector3.zero;
        /// <summary>
        /// grid的RectTransform
        /// </summary>
        private RectTransform m_rectTf;
        /// <summary>
        /// 分页表格数量，默认3页
        /// </summary>
        private int m_splitPageCount = 3;
        /// <summary>
        /// Taken from gridSize.x (rows) and gridSize.y (columns) in Start; both must be above 0.
        /// </summary>
        private ushort row = 0;
        private ushort column = 0;
        private int onePageItemCount = 0;
        /// <summary>
        /// 当前数据页
        /// </summary>
        private int m_dataPageIndex = 0; 
        /// <summary>
        /// The page shown, from 0 to maxPage - 1; ClearItem resets it to 0.
        /// </summary>
        public int m_currentPage = 0;
        public int Page 
        { 
            get 
            { 
                return m_currentPage; 
            } 
            private set 
            {
                m_currentPage = value;
            }
        }
        /// <summary>
        /// Where Update tweens the content to; set by RrefreshPagePos.
        /// </summary>
        private Vector3 m_targetPos = Vector3.zero;
        private Vector2 m_beginDragPos = Vector2.zero;
        private Vector3 m_orgDragPos = Vector3.zero;
        private int totalCount = 0;
        /// <summary>
        /// True while a tween toward m_targetPos runs; Update clears it on arrival.
        /// </summary>
        private bool m_canMove = false;
        /// <summary>
        /// Set by OnDrag so Update leaves the position to the pointer until the drag ends.
        /// </summary>
        private bool isDragging = false;

        public ushort ChildCount 
        { 
            get 
            { 
                return (ushort)transform.childCount; 
            } 
        }
        #endregion

        private void Awake()
        {
            m_rectTf = transform.GetComponent<RectTransform>();
        }

        private void Start()
        {
            // Only m_splitPageCount pages of cells ever exist (3, or 2 when maxPage is 2);
            // paging rekeys them instead of creating more. Example: 2 rows by 3 columns over 3
            // pages gives totalCount 18.
            row = (ushort)gridSize.x;
            column = (ushort)gridSize.y;
            // maxPage above 2 uses three cell pages and maxPage 2 uses two; smaller values fail
            // the check below.
            if(maxPage > 2)
            {
                m_splitPageCount = 3;
            }
            else if(maxPage == 2)
            {
                m_splitPageCount = 2;
            }

            if (string.IsNullOrEmpty(itemName) || row <= 0 || column <= 0 || maxPage < 2 || (canDrag2Page && drag2PagePer <= 0))
            {
                throw new Exception("Error OnInit Bag grid ------------>");
            }

            onePageItemCount = column * row;
            // orgPos is the first page's resting position, and each page target is an offset from
            // it, so the grid must rest at page 0 when Start runs.
            orgPos = transform.localPosition;
            totalCount = m_splitPageCount * row * column;
        }

        private void Update()
        {
            if(!HasInit)
            {
                // Builds one cell per frame: the grid's own size, anchors and pivot are reset to
                // the cell values, the next cell is created with its child index as key, and every
                // cell is laid out again.
                ResetCellSize(m_rectTf);

                int index = transform.childCount;
                UIItem item = CreateItem(index);
                RefreshGridPos();
                if(refreshHandle != null)
                {
                    refreshHandle(index, item);
                }

                // Becomes true only once the child count equals totalCount; if loading a cell
                // fails nothing is added and the next frame tries again.
                HasInit = transform.childCount == totalCount;
                // Snaps to the current page without a tween.
                RrefreshPagePos(m_currentPage, false);
            }
            else
            {
                if (m_canMove && !isDragging)
                {
                    // Each frame covers Time.deltaTime * moveSpeed of the remaining distance, then
                    // snaps once within 0.5 units so the tween ends.
                    m_rectTf.localPosition = Vector3.Lerp(m_rectTf.localPosition, m_targetPos, Time.deltaTime * moveSpeed);
                    if (Vector2.Distance(m_rectTf.localPosition, m_targetPos) < 0.5f)
                    {
                        m_rectTf.localPosition = m_targetPos;
                        m_canMove = false;
                    }
                }
            }
        }

        public void SetOnItemResposListner(DelegateRefreshBagGrid method)
        {
            this.refreshHandle = method;
        }

        public void SetOnPageChangeListner(DeletePagingGridPageChange method)
        {
            this.pageChangeHandle = method;
        }

        public bool HasInit
        {
            get; private set;
        }

        private UIItem CreateItem(int index)
        {
            // The prefab must carry UIUpdateGroup; otherwise null is returned and nothing is
            // added.
            GameObject itemObj = AssetMgr.Instance.LoadUI(itemName, ABUnLoadType.UN_LOAD_IN_NO_REF);
            if(itemObj != null)
            {
                UIUpdateGroup uiUpdate = itemObj.GetComponent<UIUpdateGroup>();
                if(uiUpdate != null)
                {
                    // The first key is the child index, so the cells start mapped to data indices
                    // 0, 1, 2 and onward.
                    uiUpdate.UpdateKey = string.Format("{0}", index);
                    UIItem uiItem = uiUpdate.GetComponent<UIItem>();
                    AddItem(itemObj.transform as RectTransform, uiUpdate);

                    // Null when the prefab has no UIItem component, and refreshHandle then
                    // receives null.
                    return uiItem;
                }
            }

            return null;
        }

        private void AddItem(Transform trans, UnityEngine.Object item)
        {
            if(item != null)
            {
                AddUI(item as IUIUpdatable);

                RectTransform conRectTf = trans as RectTransform;
                // Size, anchors and pivot are set before parenting; RefreshGridPos later replaces
                // the zero local position.
                ResetCellSize(conRectTf);

                trans.SetParent(this.transform);
                trans.localPosition = Vector2.zero;
                trans .localScale = Vector3.one;
                trans. localRotation = Quaternion.identity;
            }
        }

        private void ResetCellSize(RectTransform grid)
        {
            grid.sizeDelta = cellSize;
            grid.anchorMin = minAnchor;
            grid.anchorMax = maxAnchor;
            grid.pivot = pivotAnchor;
        }

        public UIItem GetItem(string itemUpdateKey)
        {
            // Matches the data-index key, so only cells of the current window are found, e.g. with
            // 6 cells per page and window 1 the keys run from 6 to 23.
            var n = ChildCount;
            for(int i = 0; i < n; i++)
            {
                Transform child = this.transform.GetChild(i);
                if(child != null)
                {
                    UIItem uiItem = child.GetComponent<UIItem>();
                    if (uiItem != null && uiItem.UpdateKey == itemUpdateKey)
                    {
                        return uiItem;
                    }
                }
            }

            return null;
        }

        public void ClearItem()
        {
            // Resets to page 0 and its data page, firing the page-change callback, and lets
            // Update build the cells again. The count is read once and child 0 is taken on each
            // pass.
            HasInit = false;
            m_currentPage = 0;
            m_dataPageIndex = 0;
            ShowPage(m_currentPage, false);

            transform.localPosition = m_targetPos;
            var n = ChildCount;
            for (int i = 0; i < n; i++)
            {
                AssetMgr.Instance.Recover(this.transform.GetChild(0).gameObject);
            }
        }

        public void PrevPage()
        {
            var prevPage = m_currentPage - 1;
            if(prevPage >= 0)
            {
                GotoPage(prevPage);
            }
            else
            {
                // At page 0 the grid re-shows page 0 with a tween, which moves it back after a
                // drag.
                ShowPage(0, true);
            }
        }

        public void NextPage()
        {
            var nextPage = m_currentPage + 1;
            if (nextPage < maxPage)
            {
                GotoPage(nextPage);
            }
            else
            {
                // At the last page, re-shows that page so a drag past the end moves back.
                ShowPage(maxPage - 1, true);
            }
        }

        public void GotoPage(int pageIndx, bool isLerp = true)
        {
            // Out-of-range pages are ignored and no callback fires.
            if (pageIndx < 0 || pageIndx >= maxPage)
            {
                return;
            }

            // Chooses the first page of the data window the cells will hold. With maxPage 10:
            // pages 0 and 1 use window 0; pages 8 and 9 use 7; a page already in the window's
            // middle keeps the window; any other page p uses p - 1 so it sits in the middle, e.g.
            // page 5 from window 2 gives 4.
            int tempDataPageIndx = 0;
            if (maxPage >= 3 && pageIndx > maxPage - 3)
            {
                tempDataPageIndx = maxPage - 3;
            }
            else if (pageIndx < 2)
            {
                //前两页的数据页索引都应该取0，这里做特殊处理
                tempDataPageIndx = 0;
            }
            else if (pageIndx == m_dataPageIndex + 1)
            {
                //如果翻下一页，只需更改当前数据页索引，不重刷新数据
                tempDataPageIndx = m_dataPageIndex;
            }
            else
            {
                tempDataPageIndx = pageIndx - 1;
            }
            
            m_dataPageIndex = tempDataPageIndx;
            // Cells are rebound even when the window is unchanged.
            RefreshItemKey(m_dataPageIndex);
            ShowPage(pageIndx, isLerp);
            // Updated only after ShowPage, because the jump before the tween compares the new page
            // with this old value.
            m_currentPage = pageIndx;
        }

        public void RefreshCurPage()
        {
            if (HasInit)
            {
                // Rebinds the current window in place, e.g. after the data changes; before
                // initialisation it does nothing.
                RefreshItemKey(m_dataPageIndex);
            }
        }

        /// <summary>
        /// 逻辑：
        /// 当翻页到 最后一页 时，以表格右边缘靠右，
        /// 当翻页到 第一页 时，以表格左边缘靠左
        /// 其他情况以中间的数据页为参照
        /// </summary>
        /// <param name="pageIndx"></param>
        /// <param name="isLerp"></param>
        private void ShowPage(int pageIndx, bool isLerp)
        {
            RrefreshPagePos(pageIndx, isLerp);

            ///页位置刷新完成，触发页刷新完成的事件委托
            if (pageChangeHandle != null)
            {
                pageChangeHandle(pageIndx);
            }
        }

        private void RrefreshPagePos(int pageIndx, bool isLerp = true)
        {
            /// 不管翻多少页，一定要等表格中俩页的位置切换到 相对 原始位置，再去正式翻页

            float pageSize = GetPageWidthOrHeight();

            // moveOffset picks the cell page to show: 0 for the first page, m_splitPageCount - 1
            // for the last, and 1 (the middle) for every other page.
            int moveOffset = 0;
            if (pageIndx == 0)
            {
                /// 当翻页到 第一页 时，以表格左边缘靠左
                moveOffset = 0;
            }
            else if (pageIndx == maxPage - 1)
            {
                /// 当翻页到 最后一页 时，以表格右边缘靠右
                moveOffset = m_splitPageCount - 1;
            }
            else
            {
                /// 其他情况以中间的数据页为参照
                moveOffset = 1;
            }

            if (moveOffset == 1)
            {
                // For a middle page the content first jumps to where the previously shown page
                // sits after rebinding, so the tween looks like a single page turn.
                if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
                {
                    SetHorizontalPosBeforeTween(pageIndx);
                }
                else
                {
                    SetVerticalPosBeforeTween(pageIndx);
                }
            }

            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                // Horizontal cell pages lie left to right, so showing cell page n moves the
                // content left by n pages; with a page size of 360 the last of three sits at
                // orgPos.x - 720.
                float targetPos = orgPos.x - pageSize * moveOffset;
                m_targetPos = new Vector3(targetPos, m_rectTf.localPosition.y, m_rectTf.localPosition.z);
            }
            else
            {
                // Vertical cell pages stack downward, so showing cell page n moves the content up
                // by n pages.
                float targetPos = orgPos.y + pageSize * moveOffset;
                m_targetPos = new Vector3(m_rectTf.localPosition.x, targetPos, m_rectTf.localPosition.z);
            }

            m_canMove = isLerp;
            if (!isLerp)
            {
                //不走差值过渡直接赋值
                m_rectTf.localPosition = m_targetPos;
            }
        }

        private void SetVerticalPosBeforeTween(int pageIndx)
        {
            float pageSize = GetPageWidthOrHeight();
            // Same jump as SetHorizontalPosBeforeTween, on the y axis: going back jumps to the
            // last cell page, going forward to orgPos.
            if (pageIndx < m_currentPage)
            {
                float posY = orgPos.y + pageSize * (m_splitPageCount - 1);
                m_rectTf.localPosition = new Vector3(m_rectTf.localPosition.x, posY, m_rectTf.localPosition.z);
            }
            else if(pageIndx > m_currentPage)
            {
                m_rectTf.localPosition = orgPos;
            }
        }

        private void SetHorizontalPosBeforeTween(int pageIndx)
        {
            float pageSize = GetPageWidthOrHeight();
            // Going forward from page 4 to 5 moves the window from 3 to 4, so page 4's data now
            // fills cell page 0; the content jumps to orgPos and then tweens one page to page 5 in
            // the middle. Going back, the old page fills the last cell page instead, and the same
            // page means no jump.
            if (pageIndx < m_currentPage)
            {
                float posX = orgPos.x - pageSize * (m_splitPageCount - 1);
                m_rectTf.localPosition = new Vector3(posX, m_rectTf.localPosition.y, m_rectTf.localPosition.z);
            }
            else if(pageIndx > m_currentPage)
            {
                m_rectTf.localPosition = orgPos;
            }
        }

        /// 
        /// 分页翻页，归属于Page的偏移位置
        /// 
        private float GetPageWidthOrHeight()
        {
            //一页显示的是一个表格
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                // One page spans all columns with their spacing plus pageInterval: 3 columns of
                // 100 with spacing 10 and interval 30 give 360.
                return column * (cellSize.x + space.x) + pageInterval;
            }
            else
            {
                return row * (cellSize.y + space.y) + pageInterval;
            }
        }

        private void RefreshItemKey(int page)
        {
            for(int i=0; i < ChildCount; i++)
            {
                UIItem uiItem = transform.GetChild(i).GetComponent<UIItem>();

                // Cell i shows data item page * row * column + i, e.g. window 2 of a 2 by 3 grid
                // gives keys 12 to 29.
                int dataIndex = (page) * row * column + i;
                uiItem.UpdateKey = string.Format("{0}", dataIndex);
                if (refreshHandle != null)
                {
                    refreshHandle(dataIndex, uiItem);
                }
            }
        }

        private void RefreshGridPos()
        {
            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                RefreshHorizontal();
            }
            else
            {
                RefreshVertical();
            }
        }

        /// <summary>
        /// 横排重练表格
        /// </summary>
        private void RefreshHorizontal()
        {
            float pageSize = GetPageWidthOrHeight();
            /*
             * |--cell--|cell|cell|--Page--||--cell--|cell|cell|--Page--||--cell--|cell|cell|
             * */

            //计算本容器的大小，这里只能按照单位大小自行计算
            Vector2 contentSize = Vector2.zero;
            //纵向大小
            contentSize.y = cellSize.y * gridSize.x + space.y * (gridSize.x - 1);

            //遍历容器中的Cell
            for (int i = 0; i < ChildCount; i++)
            {
                // Within each cell page, cells fill rows left to right; with 2 rows, 3 columns,
                // cells of 100, spacing 10 and page size 360, child 8 is on cell page 1 at row 0,
                // column 2, so x = 2 * 110 + 360 = 580 and y = 0.
                RectTransform child = this.transform.GetChild(i) as RectTransform;

                //当前索引位置属于第几行
                int row = (i % onePageItemCount) / column;
                //当前索引位置属于第几列
                int col = (i % onePageItemCount) % column;
                //当前属于哪一页,编号从0开始
                int pageIndx = i / onePageItemCount;

                //cell大小
                ResetCellSize(child);
                Vector3 contentPos = Vector3.zero;
                //跳到下一分页时要加一页的宽度
                contentPos.x = col * (cellSize.x + space.x) + pageIndx * pageSize;
                // Rows go down from the top-left pivot, hence the negative y.
                contentPos.y = -1 * (row) * (cellSize.y + space.y);
                child.localPosition = contentPos;

                if (child.gameObject.activeSelf)
                {
                    // The width comes from the last active child in order, reaching its right
                    // edge; inactive cells don't extend the content.
                    contentSize.x = Mathf.Abs(contentPos.x) + cellSize.x;
                }
            }
            //一定要设置好
            m_rectTf.sizeDelta = contentSize;
        }

        /// <summary>
        /// 竖排重练表格
        /// </summary>
        private void RefreshVertical()
        {
            float pageSize = GetPageWidthOrHeight();
            /*
             * |--cell--|cell|
             * |--cell--|cell|
             * |--cell--|cell|
             * |---Page---|
             * |--cell--|cell|
             * |--cell--|cell|
             * |--cell--|cell|
             * */
            Vector2 contentSize = Vector2.zero;
            // Width is fixed by the column count; height follows the last active child.
            contentSize.x = cellSize.x * gridSize.y + space.x * (gridSize.y - 1);

            //遍历容器中的Cell
            for (int i = 0; i < ChildCount; i++)
            {
                RectTransform child = this.transform.GetChild(i) as RectTransform;

                //当前索引位置属于第几行
                int row = (i % onePageItemCount) / column;
                //当前索引位置属于第几列
                int col = (i % onePageItemCount) % column;
                //当前属于哪一页
                int pageIndx = i / onePageItemCount;

                ResetCellSize(child);
                Vector3 contentPos = Vector3.zero;
                contentPos.x = col * (cellSize.x + space.x);
                // Each vertical cell page starts a whole page height below the previous one; with
                // 2 rows of 110 and a page height of 250, row 1 of cell page 1 is at y = -360.
                contentPos.y = -1 * (row * (cellSize.y + space.y) + pageIndx * pageSize);
                child.localPosition = contentPos;

                if (child.gameObject.activeSelf)
                {
                    contentSize.y = Mathf.Abs(contentPos.y) + cellSize.y;
                }
            }

            m_rectTf.sizeDelta = contentSize;
        }

        #region Drag
        public void OnBeginDrag(PointerEventData eventData)
        {
            isDragging = false;
            if(!canDrag)
            {
                return;
            }

            // The pointer's start in screen coordinates and the content's start position; OnDrag
            // offsets from both.
            m_beginDragPos = eventData.position;
            m_orgDragPos = m_rectTf.transform.localPosition;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            isDragging = false;
            if (!canDrag)
            {
                return;
            }

            float pageSize = GetPageWidthOrHeight();
            float distance = 0f;
            bool toNextPage = false;
            if(layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                // Absolute pointer travel along the layout axis; a leftward drag (horizontal) or
                // an upward one (vertical) means the next page.
                distance = Mathf.Max(eventData.position.x, m_beginDragPos.x) - Mathf.Min(eventData.position.x, m_beginDragPos.x);
                toNextPage = eventData.position.x < m_beginDragPos.x;
            }
            else
            {
                distance = Mathf.Max(eventData.position.y, m_beginDragPos.y) - Mathf.Min(eventData.position.y, m_beginDragPos.y);
                toNextPage = eventData.position.y > m_beginDragPos.y;
            }

            // With a page size of 360 and drag2PagePer 0.4, 144 of travel is needed; shorter drags
            // tween back to the current page.
            if (distance >= pageSize * drag2PagePer)
            {
                if (toNextPage)
                {
                    NextPage();
                }
                else
                {
                    PrevPage();
                }
            }
            else
            {
                ShowPage(m_currentPage, true);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if(!canDrag)
            {
                return;
            }

            // Pauses Update's tween while the content follows the pointer.
            isDragging = true;
            var dragpos = eventData.position - m_beginDragPos;

            if (layoutAxis == GridLayoutGroup.Axis.Horizontal)
            {
                // Only the layout axis follows the pointer; the other stays at its start position.
                m_rectTf.localPosition = m_orgDragPos + new Vector3(dragpos.x, 0, 0);
                return;
            }

            m_rectTf.localPosition = m_orgDragPos + new Vector3(0, dragpos.y, 0);
        }
        #endregion
    }
}
