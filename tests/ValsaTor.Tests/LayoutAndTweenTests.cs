/*
 * Exercises the grid widgets and the tweens inside a started game, using the panel, widget and
 * assertion helpers imported statically from WidgetTests. Each grid test builds a widget under the
 * panel from Ready, drives it through TestGame frames and checks child counts, sizes, positions
 * and the listener's "new<-old" records, with Cleanup in finally so a failed assert still tears
 * the panel down. The tween tests create every tween on a fresh inactive object through Tween,
 * step time in 0.125 s frames, and compare sampled values with expected ones at chosen times.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ValsaTor.Tests.WidgetTests;

namespace ValsaTor.Tests
{
    /// <summary>
    /// The grids (layout, recycling, paging and their listeners) and the tweens (reaching their
    /// targets over their duration in each mode), in a started game.
    /// </summary>
    public class LayoutAndTweenTests
    {
        [Fact]
        public void GridLaysItemsOutRowByRowAndRenumbersThemOnRemove()
        {
            Transform panel = Ready();
            try
            {
                UIGrid grid = Grid(panel, GridLayoutGroup.Axis.Vertical, false);
                for (int i = 0; i < 5; i++) grid.GenItem();
                Assert.Equal(5, grid.ChildCount);
                // Three columns take 3 × 70 = 210 px and five items need two rows, 2 × 70 = 140
                // px, so the size counts one spacing with each 60 px cell.
                Near(new Vector2(210, 140), grid.rectTransform.sizeDelta);
                AtTheirCells(grid, GridLayoutGroup.Axis.Vertical);
                List<string> moved = Listen(grid);
                // Removing index 1 shifts every item behind it down by one, and the listener
                // reports only those shifted, each as its new index against its old one.
                grid.RemoveItem(1);
                Assert.Equal(4, grid.ChildCount);
                // Four items still fill two rows of three, so the size is unchanged.
                Near(new Vector2(210, 140), grid.rectTransform.sizeDelta);
                AtTheirCells(grid, GridLayoutGroup.Axis.Vertical);
                Assert.Equal(new[] { "1<-2", "2<-3", "3<-4" }, moved);
            }
            finally { Cleanup(); }
        }

        [Theory]
        [InlineData(GridLayoutGroup.Axis.Vertical)]
        [InlineData(GridLayoutGroup.Axis.Horizontal)]
        public void DynamicGridRecyclesALineOfCellsEachWayAsItScrolls(GridLayoutGroup.Axis axis)
        {
            Transform panel = Ready();
            try
            {
                UIGrid grid = Grid(panel, axis, true);
                // With recycling only MaxShowItemCount cells, six, exist for twelve items, yet the
                // size spans all twelve: four lines of 70 px along the scroll axis, three cells of
                // 70 px across it.
                for (int i = 0; i < 12; i++) grid.GenItem();
                Assert.Equal(6, grid.ChildCount);
                Assert.Equal(12, grid.ItemCount);
                Near(axis == GridLayoutGroup.Axis.Vertical ? new Vector2(210, 280) : new Vector2(280, 210), grid.rectTransform.sizeDelta);
                List<string> moved = Listen(grid);
                Vector2 start = grid.GetAnchoredPosition();
                // 75 px is just over one 70 px line, so the line holding items 0 to 2 leaves view
                // and its cells are reused for 6 to 8; vertical content scrolls by moving up,
                // horizontal content by moving left.
                Vector2 stride = axis == GridLayoutGroup.Axis.Vertical ? new Vector2(0, 75) : new Vector2(-75, 0);
                grid.SetAnchoredPosition(start + stride);
                // One frame lets the grid see the new position and rebind its cells.
                TestGame.Frames(1);
                Assert.Equal(new[] { "6<-0", "7<-1", "8<-2" }, moved);
                AtTheirCells(grid, axis);
                // The reused cell for item 8 is expected to be the last child, so sibling order
                // follows item order after recycling.
                Assert.Same(grid.transform.GetChild(5), ((UIItem)grid.GetUI("8")).transform);
                moved.Clear();
                grid.SetAnchoredPosition(start + stride * 0.4f);    // scrolled back as a drag does, on the way
                TestGame.Frames(1);
                grid.SetAnchoredPosition(start);
                TestGame.Frames(1);
                Assert.Equal(new[] { "2<-8", "1<-7", "0<-6" }, moved);
                AtTheirCells(grid, axis);
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void FixedGridKeepsTheNewestItemsStackedAndFollowsTheBottom()
        {
            Transform panel = Ready();
            try
            {
                // Configured while inactive and switched on only after every setting is in place.
                UIFixedGrid chat = Widget<UIFixedGrid>(panel, Vector2.zero, new Vector2(200, 100), "chat", false);
                chat.layoutAxis = GridLayoutGroup.Axis.Vertical;
                chat.Dir = UIFixedGrid.FixGridShowType.Bottom;
                chat.space = new Vector2(0, 5);
                // At most three lines are kept, so the fourth add drops the oldest.
                chat.maxItemCount = 3;
                chat.gameObject.SetActive(true);
                List<UIItem> lines = new List<UIItem>();
                for (int i = 0; i < 4; i++)
                {
                    UIItem line = IManager<AssetMgr>.Instance.LoadUI("ui_wgtcell").GetComponent<UIItem>();
                    line.UpdateKey = "line" + i;
                    line.rectTransform.sizeDelta = new Vector2(200, 40);
                    chat.AddItem(line);
                    lines.Add(line);
                    // A frame after each add lets the grid lay out and start following the bottom.
                    TestGame.Frames(1);
                }
                Assert.Equal(3, chat.ChildCount);
                // The dropped first line no longer hangs under the grid.
                Assert.NotSame(chat.transform, lines[0].transform.parent);
                for (int i = 0; i < 3; i++)
                {
                    Assert.Same(lines[i + 1].transform, chat.transform.GetChild(i));
                    // Each 40 px line follows 5 px of spacing, giving y = -5, -50 and -95 for the
                    // three kept lines.
                    Near(new Vector3(0, -5 - 45 * i, 0), lines[i + 1].transform.localPosition);
                }
                // 3 × (40 + 5) = 135.
                Assert.Equal(135, chat.rectTransform.sizeDelta.y, 3);
                TestGame.Frames(10);
                // Following the bottom in a 100 px view moves the 135 px content up by 135 − 100 =
                // 35.
                Assert.Equal(35, chat.transform.localPosition.y, 3);

                // In a row the spacing counts in the width: Right puts the newest last, Left first.
                foreach (UIFixedGrid.FixGridShowType dir in new[] { UIFixedGrid.FixGridShowType.Right, UIFixedGrid.FixGridShowType.Left })
                {
                    UIFixedGrid row = Widget<UIFixedGrid>(panel, new Vector2(0, 200), new Vector2(100, 40), "row", false);
                    row.layoutAxis = GridLayoutGroup.Axis.Horizontal;
                    row.Dir = dir;
                    row.space = new Vector2(10, 0);
                    row.maxItemCount = 3;
                    row.gameObject.SetActive(true);
                    for (int i = 0; i < 2; i++)
                    {
                        UIItem cell = IManager<AssetMgr>.Instance.LoadUI("ui_wgtcell").GetComponent<UIItem>();
                        // Widths 50 and 60, each with 10 px of spacing, give a row of 60 + 70 =
                        // 130.
                        cell.rectTransform.sizeDelta = new Vector2(50 + 10 * i, 40);
                        row.AddItem(cell);
                        TestGame.Frames(1);
                    }
                    Assert.Equal(130, row.rectTransform.sizeDelta.x, 3);
                    // Right puts the first cell at 10, after the spacing, and the 60 px newest at
                    // 10 + 50 + 10 = 70; Left puts the newest at 0 and the older 50 px cell at 80.
                    float[] xs = dir == UIFixedGrid.FixGridShowType.Right ? new[] { 10f, 70f } : new[] { 80f, 0f };
                    for (int i = 0; i < 2; i++) Assert.Equal(xs[i], row.transform.GetChild(i).localPosition.x, 3);
                    // Left is checked for placement only; no scroll position is asserted for it.
                    if (dir == UIFixedGrid.FixGridShowType.Left) continue;
                    // Sixty frames let the scroll settle; 130 − 100 = 30 px of the row lie outside
                    // the view, hence -30.
                    TestGame.Frames(60);
                    Assert.Equal(-30, row.transform.localPosition.x, 3);       // scrolled to show the newest whole
                }
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void PagingGridBuildsThreePagesOfCellsAndPagesByCallAndByDrag()
        {
            Transform panel = Ready();
            try
            {
                UIPagingGrid bag = Widget<UIPagingGrid>(panel, new Vector2(-300, 200), Vector2.zero, "bag");
                bag.gameObject.AddComponent<Image>();
                bag.itemName = "ui_wgtcell";
                // Six cells a page; three pages of cells, 18, are expected to be built and filled
                // at start.
                bag.gridSize = new Vector2(2, 3);
                bag.maxPage = 5;
                bag.canDrag = true;
                List<int> refreshed = new List<int>(), pages = new List<int>();
                // The refresh listener gets the item index, the page listener the new page number.
                bag.SetOnItemResposListner((i, item) => refreshed.Add(i));
                bag.SetOnPageChangeListner(pages.Add);
                // The cells are built over frames, so the test waits for HasInit.
                TestGame.Until(() => bag.HasInit);
                Assert.Equal(18, bag.ChildCount);
                Assert.Equal(18, refreshed.Count);
                Near(new Vector3(430, -100, 0), bag.transform.GetChild(10).localPosition);  // page 1, row 1, column 1
                Vector3 origin = bag.transform.localPosition;

                refreshed.Clear();
                // With false the move is immediate, as no frames pass before the position check;
                // page 2 is held in the middle block of six children, so refreshing starts at item
                // 6 (page 1) and the content sits one 330 px page left of its start.
                bag.GotoPage(2, false);
                Assert.Equal(2, bag.Page);
                Assert.Equal(6, refreshed[0]);
                Assert.Equal(origin.x - 330, bag.transform.localPosition.x, 3);
                // Child 6, first cell of the middle block, now shows item 12, the first of page 2.
                Assert.Same(bag.transform.GetChild(6), bag.GetItem("12").transform);

                // A point inside the grid, turned into screen coordinates so the touches land on
                // it.
                Vector2 at = ScreenOf(bag, new Vector2(400, -50));
                Touch(at, TouchPhase.Began);
                Touch(at + new Vector2(-12, 0), TouchPhase.Moved);          // the drag begins past 10 px
                // A 200 px drag to the left is expected to turn one page forward.
                Touch(at + new Vector2(-200, 0), TouchPhase.Moved);
                Touch(at + new Vector2(-200, 0), TouchPhase.Ended);
                // Clears the touch list so the following frames see no held touch.
                Input.touches = new Touch[0];
                TestGame.Frames(60);
                Assert.Equal(3, bag.Page);
                // After the drag the cells are rebound rather than the content moved: the middle
                // block shows item 18, page 3's first, and the position is again one page left.
                Assert.Same(bag.transform.GetChild(6), bag.GetItem("18").transform);
                Assert.Equal(origin.x - 330, bag.transform.localPosition.x, 3);
                bag.NextPage();
                TestGame.Frames(60);
                // Page 4 is the last of maxPage 5, so the built pages stay 2 to 4 and the content
                // itself moves a further page, to −660, with child 12, first of the last block,
                // holding item 24.
                Assert.Equal(origin.x - 660, bag.transform.localPosition.x, 3);
                Assert.Same(bag.transform.GetChild(12), bag.GetItem("24").transform);
                // Each page change, by GotoPage, by the drag and by NextPage, reached the listener
                // once.
                Assert.Equal(new[] { 2, 3, 4 }, pages);

                // Cleared, the cells are built again for page 0 and keep its data.
                bag.ClearItem();
                TestGame.Until(() => bag.HasInit);
                bag.RefreshCurPage();
                Assert.Same(bag.transform.GetChild(0), bag.GetItem("0").transform);
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void EachTweenReachesItsTargetOverItsDurationAndCallsBackOnce()
        {
            TestGame.Start();
            List<object> finished = new List<object>();
            List<Func<Vector3>> read = new List<Func<Vector3>>();
            List<Vector3> half = new List<Vector3>(), end = new List<Vector3>();
            // Each tween lasts one second, set in Tween; half values are read after 0.5 s and end
            // values after 1.5 s.
            TweenPosition move = Tween<TweenPosition>(t => { t.target = new Vector3(100, 0, 0); });
            Expect(read, half, end, () => move.transform.localPosition, new Vector3(50, 0, 0), new Vector3(100, 0, 0));
            TweenEuler turn = Tween<TweenEuler>(t => { t.target = new Vector3(0, 0, 90); });
            Expect(read, half, end, () => turn.transform.localEulerAngles, new Vector3(0, 0, 45), new Vector3(0, 0, 90));
            TweenScale grow = Tween<TweenScale>(t => { t.source = Vector3.one; t.target = new Vector3(3, 3, 3); });
            Expect(read, half, end, () => grow.transform.localScale, new Vector3(2, 2, 2), new Vector3(3, 3, 3));
            // The three points act as a quadratic curve: at t = 0.5 it gives 0.25·(0,0) +
            // 0.5·(100,200) + 0.25·(200,0) = (100,100), and it ends on the last point.
            TweenPath path = Tween<TweenPath>(t => t.mListTweenPathPoint.AddRange(new[] { Vector3.zero, new Vector3(100, 200, 0), new Vector3(200, 0, 0) }));
            Expect(read, half, end, () => path.transform.localPosition, new Vector3(100, 100, 0), new Vector3(200, 0, 0));
            UITweenAlpha fade = Tween<UITweenAlpha>(t => t.gameObject.AddComponent<UISprite>());
            // With no source or target given, alpha is expected to run from 0 to 1 while green and
            // blue stay 1.
            Expect(read, half, end, () => GBA(fade.GetComponent<UISprite>().color), new Vector3(1, 1, 0.5f), new Vector3(1, 1, 1));
            UITweenColor tint = Tween<UITweenColor>(t => { t.gameObject.AddComponent<UISprite>(); t.target = Color.red; });
            // From the sprite's colour to red: green and blue fall to 0.5 at mid-time and to 0 at
            // the end while alpha stays 1.
            Expect(read, half, end, () => GBA(tint.GetComponent<UISprite>().color), new Vector3(0.5f, 0.5f, 1), new Vector3(0, 0, 1));
            // The radius bends the way: at mid-time the straight line gives y = 25 and the 20 px
            // radius lifts it to 45, while both ends stay on the line.
            UITweenPosition slide = Tween<UITweenPosition>(t => { t.target = new Vector3(100, 50, 0); t.radius = new Vector3(0, 20, 0); });
            Expect(read, half, end, () => slide.rectTransform.anchoredPosition, new Vector2(50, 45), new Vector2(100, 50));
            UITweenEuler spin = Tween<UITweenEuler>(t => { t.target = new Vector3(0, 0, 90); });
            Expect(read, half, end, () => spin.transform.localEulerAngles, new Vector3(0, 0, 45), new Vector3(0, 0, 90));
            UITweenScale pop = Tween<UITweenScale>(t => { t.source = Vector3.zero; t.target = Vector3.one; });
            Expect(read, half, end, () => pop.transform.localScale, new Vector3(0.5f, 0.5f, 0.5f), Vector3.one);
            UITweenSize widen = Tween<UITweenSize>(t => { t.source = new Vector3(100, 50, 0); t.target = new Vector3(200, 150, 0); });
            Expect(read, half, end, () => widen.rectTransform.sizeDelta, new Vector2(150, 100), new Vector2(200, 150));

            // Init, then play with a callback that receives the finished tween itself.
            foreach (TweenBase t in new TweenBase[] { move, turn, grow, path, fade, tint, slide, spin, pop, widen })
            {
                t.Init();
                t.PlayWithCallback(finished.Add);
            }
            // 4 × 0.125 = 0.5 s, half of every duration.
            TestGame.Frames(4, 0.125f);
            for (int i = 0; i < read.Count; i++) Near(half[i], read[i]());
            // No tween reports before its duration is up.
            Assert.Empty(finished);
            // Eight more frames bring the time to 1.5 s; each tween is expected to stop on its
            // target and report once, in play order.
            TestGame.Frames(8, 0.125f);
            for (int i = 0; i < read.Count; i++) Near(end[i], read[i]());
            Assert.Equal(new object[] { move, turn, grow, path, fade, tint, slide, spin, pop, widen }, finished);
        }

        [Fact]
        public void TweenModesLoopPingPongReverseDelayPauseAndUnscaledTime()
        {
            TestGame.Start();
            // The time scale is set to zero near the end and put back in finally.
            float scale = Time.timeScale;
            try
            {
                TweenPosition loop = Tween<TweenPosition>(t => { t.target = new Vector3(100, 0, 0); t.modeType = TweenBase.TweenModeType.Loop; });
                TweenPosition pingPong = Tween<TweenPosition>(t => { t.target = new Vector3(100, 0, 0); t.modeType = TweenBase.TweenModeType.PingPong; });
                // Not played on activation; it moves only once reversed, from target back to
                // source.
                TweenPosition back = Tween<TweenPosition>(t => { t.target = new Vector3(100, 0, 0); t.IsPlayOnActive = false; });
                TweenPosition late = Tween<TweenPosition>(t => { t.target = new Vector3(100, 0, 0); t.delay = 0.25f; });
                TweenPosition paused = Tween<TweenPosition>(t => { t.target = new Vector3(100, 0, 0); });
                TweenPath returning = Tween<TweenPath>(t => { t.IsPlayOnActive = false; t.mListTweenPathPoint.AddRange(new[] { Vector3.zero, new Vector3(100, 200, 0), new Vector3(200, 0, 0) }); });
                int backDone = 0;
                // The callback counts completions of the reverse run.
                back.ReverseWithCallback(p => backDone++);
                returning.Reverse();
                // 0.25 s in: the delayed tween has not started yet.
                TestGame.Frames(2, 0.125f);
                Assert.Equal(0, late.transform.localPosition.x, 3);                 // still in its delay
                // Reversed, the path is at t = 0.75: 2·0.75·0.25·(100,200) + 0.75²·(200,0) =
                // (150,75).
                Near(new Vector3(150, 75, 0), returning.transform.localPosition);  // the path run backwards
                TestGame.Frames(2, 0.125f);
                // 0.5 s into the reverse, halfway from 100 to 0.
                Assert.Equal(50, back.transform.localPosition.x, 3);
                // Paused at 0.5 s, where it stands at 50.
                paused.Pause();
                TestGame.Frames(4, 0.125f);
                // At 1.0 s the reverse is done and its callback has run once.
                Assert.Equal(0, back.transform.localPosition.x, 3);
                Assert.Equal(1, backDone);
                // The delay shifts the run by 0.25 s, so 0.75 s of play gives 75.
                Assert.Equal(75, late.transform.localPosition.x, 3);
                // Paused, it stayed at 50 through four frames.
                Assert.Equal(50, paused.transform.localPosition.x, 3);
                Near(Vector3.zero, returning.transform.localPosition);
                paused.Continue();
                TestGame.Frames(2, 0.125f);
                // At 1.25 s the loop is 0.25 s into its second pass.
                Assert.Equal(25, loop.transform.localPosition.x, 3);               // started over
                // At 1.25 s the ping-pong is 0.25 s into its return, 100 → 75.
                Assert.Equal(75, pingPong.transform.localPosition.x, 3);           // on its way back
                // Continue resumes from 50, so two frames later it reads 75.
                Assert.Equal(75, paused.transform.localPosition.x, 3);
                TestGame.Frames(6, 0.125f);
                // At 2.0 s the ping-pong is back at 0; 0.25 s later it is heading out again at 25.
                Assert.Equal(0, pingPong.transform.localPosition.x, 3);
                TestGame.Frames(2, 0.125f);
                Assert.Equal(25, pingPong.transform.localPosition.x, 3);

                TweenPosition scaled = Tween<TweenPosition>(t => { t.target = new Vector3(100, 0, 0); });
                TweenPosition unscaled = Tween<TweenPosition>(t => { t.target = new Vector3(100, 0, 0); t.ingoreTimeScale = true; });
                // With a zero time scale only the tween that ignores it advances: four 0.125 s
                // frames take it halfway.
                Time.timeScale = 0;
                TestGame.Frames(4, 0.125f);
                Assert.Equal(0, scaled.transform.localPosition.x, 3);
                Assert.Equal(50, unscaled.transform.localPosition.x, 3);
            }
            finally { Time.timeScale = scale; }
        }

        /// <summary>A tween of one second on a fresh object, set up before it is switched on.</summary>
        static T Tween<T>(Action<T> setup) where T : TweenBase
        {
            // A RectTransform so the UI tweens have one to drive.
            GameObject go = new GameObject(typeof(T).Name, typeof(RectTransform));
            // Kept inactive during setup; tweens that play on activation start at the SetActive
            // below with every setting already applied.
            go.SetActive(false);
            T tween = go.AddComponent<T>();
            tween.duration = 1;
            setup(tween);
            go.SetActive(true);
            return tween;
        }

        /// <summary>
        /// Keeps the three lists index-aligned: read[i] is later compared with half[i] and then
        /// end[i].
        /// </summary>
        static void Expect(List<Func<Vector3>> read, List<Vector3> half, List<Vector3> end, Func<Vector3> probe, Vector3 h, Vector3 e)
        {
            read.Add(probe);
            half.Add(h);
            end.Add(e);
        }

        /// <summary>
        /// Green, blue and alpha as a vector so colours can go through Near; red stays 1 in both
        /// colour tweens and is left out.
        /// </summary>
        static Vector3 GBA(Color c) { return new Vector3(c.g, c.b, c.a); }

        /// <summary>
        /// Three cells per line, 60 px cells 10 px apart so a line or column takes 70 px, and six
        /// cells shown when recycling is on; switched on only after configuration.
        /// </summary>
        static UIGrid Grid(Transform panel, GridLayoutGroup.Axis axis, bool dynamic)
        {
            UIGrid grid = Widget<UIGrid>(panel, Vector2.zero, Vector2.zero, "grid", false);
            grid.layoutAxis = axis;
            grid.constraintCount = 3;
            grid.itemSize = new Vector2(60, 60);
            grid.space = new Vector2(10, 10);
            grid.itemName = "ui_wgtcell";
            grid.UseDynamicGrid = dynamic;
            grid.MaxShowItemCount = 6;
            grid.gameObject.SetActive(true);
            return grid;
        }

        static List<string> Listen(UIGrid grid)
        {
            List<string> moved = new List<string>();
            // Records "index<-old" for each rebound cell, in call order.
            grid.SetOnItemResposListner((index, item, old) => moved.Add(index + "<-" + old));
            return moved;
        }

        /// <summary>Every cell sits at the cell of the index it is keyed by: lines of three across the
        /// layout axis, 60 px cells 10 px apart, from the grid's top-left corner.</summary>
        static void AtTheirCells(UIGrid grid, GridLayoutGroup.Axis axis)
        {
            foreach (Transform cell in grid.transform)
            {
                int k = int.Parse(cell.GetComponent<UIItem>().UpdateKey);
                // The grid's lookup by key must return this very cell.
                Assert.Same(cell.GetComponent<UIItem>(), grid.GetUI(k.ToString()));
                // Vertical fills rows of three, horizontal columns of three: key 5 gives slot
                // (2,1) vertically, position (170,−100), and (1,2) horizontally, position
                // (100,−170).
                Vector2 slot = axis == GridLayoutGroup.Axis.Vertical ? new Vector2(k % 3, k / 3) : new Vector2(k / 3, k % 3);
                // 30 is half a 60 px cell, so these are cell centres; y is negative because lines
                // go down from the top.
                Near(new Vector2(slot.x * 70 + 30, -slot.y * 70 - 30), ((RectTransform)cell).anchoredPosition);
            }
        }
    }
}
