/*
 * Runs UIManager in a started game against view prefabs written as text bundles, then drives
 * ShowView, CloseView, content slots and keyed lookups and checks both the scene and the Lua log.
 * WithViews owns setup and teardown: it writes every entry of Bundles to the asset path, starts
 * the game, waits for Lua's OnMainStart line, adds the vt_panel canvas, and afterwards disposes
 * held bundles through the manager's private buffer and deletes the files. Show and Lua are the
 * shared shortcuts: one opens a view by its short name and returns the live instance, the other
 * counts Lua event lines with an exact key and argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ValsaTor.Tests
{
    /// <summary>UI views: UIManager panels, view stacking, atlas sprites, WorldToScreen,
    /// UIView/UIContent events and UIUpdateGroup's keyed values and update tree.</summary>
    public class ViewTests
    {
        /// <summary>
        /// Name of the canvas panel every view in these tests is shown on; WithViews creates it
        /// with sort order 10.
        /// </summary>
        private const string Panel = "vt_panel";

        /// <summary>A view prefab in the bundle text format: a UIView of the given type keyed "vt_&lt;name&gt;".</summary>
        private static string View(string name, string type, string more = "")
        {
            // Each two-space indent nests a child object or component; component lines carry
            // field=value pairs, and more appends extra pairs such as CloseDelay.
            return $"gameobject ui_vt_{name}\n  component UnityEngine.RectTransform\n  component ValsaTor.UIView ViewType={type} mUpdateKey=vt_{name} {more}\n";
        }

        /// <summary>
        /// Keys are paths under PathSettings.AssetPath: BundleAssets is the manifest file, and the
        /// other values are prefab texts for the views, the content screens, a list item and the vt
        /// atlas.
        /// </summary>
        private static readonly Dictionary<string, string> Bundles = new Dictionary<string, string>
        {
            { "BundleAssets", "manifest\n  bundle base/ui/ui_vt_main\n  bundle base/ui/ui_vt_page\n  bundle base/ui/ui_vt_sub\n  bundle base/ui/ui_vt_item\n  bundle base/ui/ui_atlas_vt\n" },
            { "base/ui/ui_vt_z", View("z", "FULL") },
            { "base/ui/ui_vt_a", View("a", "FULL") },
            { "base/ui/ui_vt_b", View("b", "FULL") },
            { "base/ui/ui_vt_w1", View("w1", "WINDOWS") },
            { "base/ui/ui_vt_w2", View("w2", "WINDOWS") },
            { "base/ui/ui_vt_al", View("al", "ALWAYS") },
            { "base/ui/ui_vt_delay", View("delay", "WINDOWS", "CloseDelay=0.5") },
            { "base/ui/ui_vt_tween", View("tween", "WINDOWS") + "  gameobject pop\n    component UnityEngine.RectTransform\n    component ValsaTor.UITweenScale target=2,2,2 duration=1\n" },
            // title and icon (under the unkeyed group "box") belong to the view; count belongs to
            // the keyed group "panel"; the UIContent slot loads ui_vt_page.
            { "base/ui/ui_vt_main", View("main", "WINDOWS") +
                "  gameobject title\n    component ValsaTor.UILabel mUpdateKey=title\n" +
                "  gameobject box\n    component ValsaTor.UIUpdateGroup\n    gameobject icon\n      component ValsaTor.UISprite mUpdateKey=icon\n" +
                "  gameobject panel\n    component ValsaTor.UIUpdateGroup mUpdateKey=panel\n    gameobject count\n      component ValsaTor.UILabel mUpdateKey=count\n" +
                "  gameobject slot\n    component ValsaTor.UIContent mUpdateKey=ui_vt_page\n" },
            { "base/ui/ui_vt_page", "gameobject ui_vt_page\n  component ValsaTor.UIUpdateGroup mUpdateKey=page\n  gameobject sub\n    component ValsaTor.UIContent mUpdateKey=ui_vt_sub\n" },
            { "base/ui/ui_vt_sub", "gameobject ui_vt_sub\n  component ValsaTor.UIUpdateGroup mUpdateKey=sub\n" },
            { "base/ui/ui_vt_item", "gameobject ui_vt_item\n  component ValsaTor.UIItem mUpdateKey=item\n  gameobject name\n    component ValsaTor.UILabel mUpdateKey=name\n" },
            { "base/ui/ui_atlas_vt", "gameobject ui_atlas_vt\n  component ValsaTor.UIAtlas Sprites=vt@star,vt@run1,vt@run2,vt@run3,vt@jump2\n" },
        };

        /// <summary>Writes the bundles, starts the game (which loads the manifest) and waits for Lua, adds the panel, runs the
        /// test, then unloads every bundle still held and removes the files.</summary>
        private static void WithViews(Action<UIManager> test)
        {
            foreach (KeyValuePair<string, string> b in Bundles)
            {
                // Keys contain folders such as base/ui, which must exist before a file can be
                // written there.
                Directory.CreateDirectory(Path.GetDirectoryName(PathSettings.AssetPath + b.Key));
                File.WriteAllText(PathSettings.AssetPath + b.Key, b.Value);
            }
            try
            {
                TestGame.Start();
                // UIManager is touched only after the Lua start message appears in the log.
                TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
                IManager<UIManager>.Instance.AddCanvasPanel(Panel, 10);
                test(IManager<UIManager>.Instance);
            }
            finally
            {
                // The manager can be absent if startup failed, and the files must still be
                // deleted.
                if (IManager<AssetBundleMgr>.Instance != null)
                {
                    // The bundle buffer is a private field, read by reflection; disposing every
                    // entry keeps bundles loaded in one test from staying held into the next.
                    var buffer = (Dictionary<string, BundleInfo>)typeof(AssetBundleMgr).GetField("assetBundleBuffer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(IManager<AssetBundleMgr>.Instance);
                    foreach (BundleInfo info in buffer.Values) info.Dispose();
                }
                foreach (string name in Bundles.Keys) File.Delete(PathSettings.AssetPath + name);
            }
        }

        private static UIView Show(UIManager ui, string name)
        {
            // The view is looked up right after ShowView with no frame in between, so the tests
            // rely on the load completing within the call.
            ui.ShowView("ui_vt_" + name, Panel, null);
            return ui.GetView("ui_vt_" + name);
        }

        private static int Lua(string eventKey, string arg)
        {
            // The Lua side logs the handler name, the event key and the argument separated by
            // tabs; only exact lines are counted.
            return TestGame.Logged("OnHandleEventMsg\t" + eventKey + "\t" + arg).Count;
        }

        private static void Near(Vector3 expected, Vector3 actual)
        {
            // A tolerance of 0.001 absorbs float error from camera and rotation math.
            Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + " got " + actual);
        }

        [Fact]
        public void PanelsAreAddedUnderUIRootAndWorldSpaceOnesStandApart()
        {
            WithViews(ui =>
            {
                Canvas panel = GameObject.Find(Panel).GetComponent<Canvas>();
                RectTransform rect = panel.GetComponent<RectTransform>();
                // The panel hangs under UIRoot, sorts on its own, takes raycasts and stretches
                // over its parent.
                Assert.Same(ui.UIRoot.transform, rect.parent);
                Assert.True(panel.overrideSorting);
                Assert.NotNull(panel.GetComponent<GraphicRaycaster>());
                Assert.Equal(Vector2.zero, rect.anchorMin);
                Assert.Equal(Vector2.one, rect.anchorMax);
                // Adding an existing panel name again keeps the first sort order, 10, not 99.
                ui.AddCanvasPanel(Panel, 99);
                Assert.Equal(10, panel.sortingOrder);

                // The main camera's orthographic size is set before the world-space panel is
                // added; two frames later its scale, mirrored on x, and a -20 degree tilt about x
                // are checked.
                Camera.main.orthographicSize = 10;
                ui.AddtWorldSpaceCanvasPanel("vt_world", 5);
                TestGame.Frames(2);
                Canvas world = GameObject.Find("vt_world").GetComponent<Canvas>();
                Assert.Null(world.transform.parent);
                Assert.Equal(RenderMode.WorldSpace, world.renderMode);
                Assert.Equal(5, world.sortingOrder);
                Near(new Vector3(-2, 2, 2), world.transform.localScale);
                // Rotations are compared through the up vector they produce, since two quaternions
                // of opposite sign stand for the same rotation.
                Near(Quaternion.Euler(-20, 0, 0) * Vector3.up, world.transform.localRotation * Vector3.up);
            });
        }

        [Fact]
        public void ShowViewStretchesItOnItsPanelTellsLuaAndCloseViewPoolsIt()
        {
            WithViews(ui =>
            {
                UIView shown = null;
                // The callback receives the same instance that GetView then returns.
                ui.ShowView("ui_vt_w1", Panel, v => shown = (UIView)v);
                UIView view = ui.GetView("ui_vt_w1");
                Assert.Same(view, shown);
                Assert.True(view.gameObject.activeInHierarchy);
                Assert.Same(GameObject.Find(Panel).transform, view.transform.parent);
                // The shown view is stretched over the panel with zero offsets.
                RectTransform rect = view.rectTransform;
                Assert.Equal(Vector2.zero, rect.anchorMin);
                Assert.Equal(Vector2.one, rect.anchorMax);
                Assert.Equal(Vector2.zero, rect.offsetMin);
                Assert.Equal(Vector2.zero, rect.offsetMax);
                // The top view name is the view's update key vt_w1, not its object name, and the
                // show event's argument is the view object's text form.
                Assert.Equal("vt_w1", ui.GetTopViewName());
                Assert.Equal(1, Lua("E_VIEW_ON_SHOW", "ui_vt_w1 (ValsaTor.UIView)"));

                // Closing unregisters the view at once, deactivates it, parks it under
                // AutoReleasePool and sends its name to Lua; showing it again returns the same
                // pooled instance.
                ui.CloseView("ui_vt_w1");
                Assert.Null(ui.GetView("ui_vt_w1"));
                Assert.Equal("", ui.GetTopViewName());
                Assert.False(view.gameObject.activeSelf);
                Assert.Equal("AutoReleasePool", view.transform.parent.name);
                Assert.Equal(1, Lua("E_VIEW_ON_CLOSE", "ui_vt_w1"));
                Assert.Same(view, Show(ui, "w1"));

                // With CloseDelay 0.5 the view is unregistered at once but stays active, and its
                // close event waits, until the delay runs out during the second batch of frames.
                UIView delayed = Show(ui, "delay");
                ui.CloseView("ui_vt_delay");
                Assert.Null(ui.GetView("ui_vt_delay"));
                TestGame.Frames(20);
                Assert.True(delayed.gameObject.activeSelf);
                Assert.Equal(0, Lua("E_VIEW_ON_CLOSE", "ui_vt_delay"));
                TestGame.Frames(20);
                Assert.False(delayed.gameObject.activeSelf);
                Assert.Equal("AutoReleasePool", delayed.transform.parent.name);
                Assert.Equal(1, Lua("E_VIEW_ON_CLOSE", "ui_vt_delay"));
            });
        }

        [Fact]
        public void AViewHoldingATweenAnimatesWhenShownAndAgainWhenReshownFromThePool()
        {
            WithViews(ui =>
            {
                // Shown twice, the second time from the pool, so each show must restart the tween
                // from scale zero.
                for (int shown = 0; shown < 2; shown++)
                {
                    Transform pop = Show(ui, "tween").transform.Find("pop");
                    Assert.Equal(Vector3.zero, pop.localScale);
                    // The prefab's tween runs from zero to target 2 over duration 1: after 0.5 s
                    // the scale is 1 and after 1 s it is 2, a linear path.
                    TestGame.Frames(2, 0.25f);
                    Near(Vector3.one, pop.localScale);
                    TestGame.Frames(2, 0.25f);
                    Near(new Vector3(2, 2, 2), pop.localScale);
                    ui.CloseView("ui_vt_tween");
                }
            });
        }

        [Fact]
        public void AtlasSpritesComeFromTheAtlasBundleAndWorldToScreenGoesThroughBothCameras()
        {
            WithViews(ui =>
            {
                // Names read atlas@sprite: the vt prefix selects ui_atlas_vt, the same Sprite
                // object comes back on each call, and a name missing from that atlas gives null.
                Sprite star = ui.GetSprite("vt@star");
                Assert.Equal("vt@star", star.name);
                Assert.Same(star, ui.GetSprite("vt@star"));
                Assert.Null(ui.GetSprite("vt@missing"));
                // The sequence lookup collects the numbered frames run1 to run3 in order; jump2
                // with no jump1 gives an empty list, while a name without a prefix or an unknown
                // atlas gives null.
                Assert.Equal(new[] { "vt@run1", "vt@run2", "vt@run3" }, ui.GetAnimateSqueueSprites("vt@run").ConvertAll(s => s.name));
                Assert.Empty(ui.GetAnimateSqueueSprites("vt@jump"));
                Assert.Null(ui.GetSprite("star"));
                Assert.Null(ui.GetAnimateSqueueSprites("none@run"));

                // Main camera at the origin looking along z (60° view); UI camera orthographic, size 5.
                UIManager.UiCamera.transform.position = new Vector3(100, 50, -10);
                // At depth 10 the 60 degree view reaches 10·tan 30° ≈ 5.77 above centre, and the
                // UI camera's size is 5, so k ≈ 0.866: the point (2, 1) lands at about (101.73,
                // 50.87) around the UI camera's position, with z 0.
                Vector3 ui2 = UIManager.WorldToScreen(new Vector3(2, 1, 10));
                float k = (float)(5 / (10 * Math.Tan(Math.PI / 6)));
                Near(new Vector3(100 + 2 * k, 50 + k, 0), ui2);
            });
        }

        /// <summary>The editor's "Build UI Update List" on the prefab in the bundle, saved with it.</summary>
        private static void BuildPrefabList(string name)
        {
            // The list is built on the prefab object the bundle holds, so it must run before Show
            // for the new instance to carry it.
            AssetBundleMgr bundles = IManager<AssetBundleMgr>.Instance;
            ((GameObject)bundles.LoadObject(bundles.GetBundleName(name), ABUnLoadType.UN_LOAD_IN_NO_REF)).GetComponent<UIUpdateGroup>().BuildUIUpdateList();
        }

        [Fact]
        public void UpdateGroupReachesKeyedChildrenPrintsItsTreeAndContentsLoadSubScreens()
        {
            WithViews(ui =>
            {
                BuildPrefabList("ui_vt_main");
                UIView view = Show(ui, "main");
                // Title and the icon under the unkeyed box group answer through the view, but
                // count sits under the keyed group panel: setting it through the view leaves the
                // label empty, and only panel's own group reaches it.
                view.SetKValue("title", "Hello");
                Assert.Equal("Hello", view.transform.Find("title").GetComponent<UILabel>().text);
                view.SetKActive("icon", false);
                Assert.False(view.transform.Find("box/icon").gameObject.activeSelf);
                view.SetKValue("count", 3);
                Assert.Equal("", view.transform.Find("panel/count").GetComponent<UILabel>().text);
                ((UIUpdateGroup)view.GetUI("panel")).SetKValue("count", 3);
                Assert.Equal("3", view.transform.Find("panel/count").GetComponent<UILabel>().text);

                // PrintGroup logs the view's own keys; BuildUpdateTree renders each group as
                // key<object name> with one tab per nesting level, with count nested under panel.
                view.PrintGroup();
                Assert.Single(TestGame.Logged("[title]<ValsaTor.UILabel>\n[icon]<ValsaTor.UISprite>\n[panel]<ValsaTor.UIUpdateGroup>\n[ui_vt_page]<ValsaTor.UIContent>\n"));
                Assert.Equal("[UIUpdateTree]\nvt_main<ui_vt_main>\n\tui_vt_page<slot>\n\tpanel<panel>\n\t\tcount<count>\n\ticon<icon>\n\ttitle<title>\n",
                    UIUpdateTools.BuildUpdateTree(view).ToString());

                // Contents: what a script does after E_VIEW_ON_SHOW.
                view.ListContents = view.GetComponentsInChildren<UIContent>(true);
                // ListContents is filled by hand from the view's content slots; slot is the first
                // and only one.
                UIContent slot = view.ListContents[0];
                // ShowContent loads the page prefab into the slot, makes the slot its parent, and
                // sends E_CONTENT_ON_SHOW with the page object.
                view.ShowContent("ui_vt_page");
                UIUpdateGroup page = slot.Content;
                Assert.Same(slot.transform, page.transform.parent);
                Assert.Same(page, slot.GetUI("ui_vt_page"));
                Assert.Equal(1, Lua("E_CONTENT_ON_SHOW", "ui_vt_page (ValsaTor.UIUpdateGroup)"));
                // The page's own slots are assigned the same way before ShowSubContent can fill
                // them.
                page.SubListContents = page.GetComponentsInChildren<UIContent>(true);
                page.ShowSubContent("ui_vt_sub");
                UIUpdateGroup sub = page.SubListContents[0].Content;
                Assert.True(sub.gameObject.activeInHierarchy);

                // Closing the page pools it and the sub screen inside it, and Lua hears the inner
                // close first.
                view.CloseContent("ui_vt_page");
                Assert.Null(slot.Content);
                Assert.False(page.gameObject.activeSelf);
                Assert.Equal("AutoReleasePool", page.transform.parent.name);
                Assert.Equal("AutoReleasePool", sub.transform.parent.name);
                List<string> closes = TestGame.Logged("OnHandleEventMsg\tE_CONTENT_ON_CLOSE");
                Assert.Equal(new[] { "OnHandleEventMsg\tE_CONTENT_ON_CLOSE\tui_vt_sub", "OnHandleEventMsg\tE_CONTENT_ON_CLOSE\tui_vt_page" }, closes);

                // Reopening reuses the pooled page, and calling Show on the slot while it already
                // holds the page still sends a third show event.
                view.ShowContent("ui_vt_page");
                Assert.Same(page, slot.Content);
                slot.Show("ui_vt_page");
                Assert.Equal(3, Lua("E_CONTENT_ON_SHOW", "ui_vt_page (ValsaTor.UIUpdateGroup)"));
                // An unknown content name only logs an error.
                view.ShowContent("ui_vt_none");
                Assert.Single(TestGame.Logged("No Content[ui_vt_none] in View on ShowContent"));

                // Closing the view also closes its content: the slot empties, and the page, the
                // only open content, sends the third close event.
                ui.CloseView("ui_vt_main");
                Assert.Null(slot.Content);
                Assert.Equal(3, TestGame.Logged("OnHandleEventMsg\tE_CONTENT_ON_CLOSE").Count);
            });
        }

        [Fact]
        public void FullViewsHideAllButAlwaysViewsAndClosingOneRestoresDownToTheNearestFull()
        {
            WithViews(ui =>
            {
                // A FULL view hides the views below it, so z goes inactive once a is shown.
                UIView z = Show(ui, "z"), a = Show(ui, "a");
                Assert.False(z.gameObject.activeSelf);
                // b, also FULL, hides a and the WINDOWS view w1 but not the ALWAYS view al, and
                // hiding w1 sends its close event; w2, a WINDOWS view, leaves b showing.
                UIView w1 = Show(ui, "w1"), al = Show(ui, "al"), b = Show(ui, "b");
                Assert.False(a.gameObject.activeSelf);
                Assert.False(w1.gameObject.activeSelf);
                Assert.True(al.gameObject.activeSelf);
                Assert.Equal(1, Lua("E_VIEW_ON_CLOSE", "ui_vt_w1"));
                UIView w2 = Show(ui, "w2");
                Assert.True(b.gameObject.activeSelf);

                // Showing a shown view again moves it to the top, listed once.
                Show(ui, "al");
                Assert.Equal("vt_al", ui.GetTopViewName());
                // viewList holds z, a, w1, b, w2 and al: six entries.
                Assert.Equal(6, ui.viewList.Count);

                // Closing b reactivates views down to the nearest FULL one, a, so a, w1 and w2
                // return while z stays hidden; w1 gets a second show event.
                ui.CloseView("ui_vt_b");
                Assert.True(a.gameObject.activeSelf && w1.gameObject.activeSelf && w2.gameObject.activeSelf);
                Assert.False(z.gameObject.activeSelf);
                Assert.Equal(2, Lua("E_VIEW_ON_SHOW", "ui_vt_w1 (ValsaTor.UIView)"));

                ui.CloseView("ui_vt_w1");
                Assert.False(z.gameObject.activeSelf);
                // Only once a, the nearest FULL view above it, closes does z come back.
                ui.CloseView("ui_vt_a");
                Assert.True(z.gameObject.activeSelf);
                Assert.Equal("vt_al", ui.GetTopViewName());
                ui.CloseView("ui_vt_al");
                Assert.Equal("vt_w2", ui.GetTopViewName());
                // Closing an unknown name changes nothing, leaving z and w2.
                ui.CloseView("ui_vt_none");
                Assert.Equal(2, ui.viewList.Count);
            });
        }

        [Fact]
        public void DynamicKeysAreAddedRenamedAndRemovedBesideTheBuiltOnes()
        {
            WithViews(ui =>
            {
                BuildPrefabList("ui_vt_main");
                UIView view = Show(ui, "main");
                // The built list holds title but not count, which belongs to the keyed group
                // panel.
                Assert.True(view.CheckUI("title"));
                Assert.False(view.CheckUI("count"));

                // CreateUI instantiates the item under the view without registering it; AddUI then
                // registers it under its own key, item.
                UIItem item = view.CreateUI("ui_vt_item");
                Assert.Same(view.transform, item.transform.parent);
                Assert.False(view.CheckUI("item"));
                view.AddUI(item);
                Assert.Same(item, view.GetUI("item"));
                view.SetKActive("item", false);
                Assert.False(item.gameObject.activeSelf);
                // MapDynamicUIUpdateKey moves the item from key item to key row1.
                view.MapDynamicUIUpdateKey("row1", "item", item);
                Assert.Null(view.GetUI("item"));
                Assert.Same(item, view.GetUI("row1"));
                // Removing a dynamic key also sends its object to the pool.
                view.RemoveUI("row1");
                Assert.False(view.CheckUI("row1"));
                Assert.Equal("AutoReleasePool", item.transform.parent.name);

                // A built key removed without recovery stays in the scene.
                UILabel title = (UILabel)view.GetUI("title");
                view.RemoveUI(title);
                Assert.Null(view.GetUI("title"));
                Assert.Same(view.transform, title.transform.parent);

                // A dynamic child comes back to the pool on OnReset, and its key goes with it.
                UIItem child = view.CreateUI("ui_vt_item");
                child.UpdateKey = "row2";
                // The second argument marks the child as dynamic, which lets OnReset drop its key
                // and pool it.
                view.AddUI(child, true);
                view.OnReset();
                Assert.False(view.CheckUI("row2"));
                Assert.False(child.gameObject.activeSelf);
                Assert.Equal("AutoReleasePool", child.transform.parent.name);

                ui.CloseView("ui_vt_main");
            });
        }
    }
}
