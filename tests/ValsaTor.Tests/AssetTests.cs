/*
 * Checks the game's asset loading, bundle reference counts, audio, effects, camera, input, pools
 * and caches through xunit facts. Most facts write fixed text bundles under
 * PathSettings.AssetPath, start the game through TestGame and step it frame by frame with fixed
 * time steps. Bundle reference counts are read through reflection from the bundle manager's
 * private buffer, keyed by bundle path. The pool and cache facts find internal generic types by
 * name and call their members by name. Written files are deleted in finally blocks, and bundles
 * still loaded are disposed there too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

namespace ValsaTor.Tests
{
    /// <summary>Assets, audio, effects, camera and input, the pools and caches.</summary>
    public class AssetTests
    {
        // Bundles as the build names them ("<folder>/<folder>_<asset>" under base/), in the
        // stand-in's text format; the manifest chains ava_hero -> tex_skin -> tex_base.
        private static readonly Dictionary<string, string> Bundles = new Dictionary<string, string>
        {
            { "BundleAssets", "manifest\n  bundle base/ava/ava_hero base/tex/tex_skin\n  bundle base/tex/tex_skin base/tex/tex_base\n  bundle base/tex/tex_base\n  bundle base/efx/efx_boom base/tex/tex_skin\n" },
            { "base/ava/ava_hero", "gameobject ava_hero\n  gameobject body\n" },
            { "base/tex/tex_skin", "texture tex_skin 8 4\n" },
            { "base/tex/tex_base", "texture tex_base 2 2\n" },
            { "base/efx/efx_boom", "gameobject efx_boom\n" },
            { "base/wav/wav_click", "gameobject wav_click\n  component UnityEngine.AudioSource\n  component ValsaTor.AudioController clip=click:0.5\n" },
            { "base/ui/ui_panel", "gameobject ui_panel\n  component UnityEngine.RectTransform\n" },
            { "base/sce/sce_hill", "gameobject sce_hill\n" },
            { "base/map/map_1", "text map_1\n  1,2,3\n  4,5,6\n" },
            { "base/atlas/atlas_icons", "gameobject atlas_icons\n  component ValsaTor.UIAtlas Sprites=coin,gem\n" },
        };

        /// <summary>Writes the bundles, starts the game (it loads the manifest), runs the test, then unloads and removes them.</summary>
        private static void WithBundles(Action test, Action<GlobalSettings> settings = null)
        {
            // Each key is a file path relative to PathSettings.AssetPath. For an asset entry, the
            // key is also the bundle path that GetBundleName is expected to give for that asset's
            // name.
            foreach (KeyValuePair<string, string> b in Bundles)
            {
                // Creates the folder levels such as base/ava first, because File.WriteAllText
                // throws when the directory does not exist.
                Directory.CreateDirectory(Path.GetDirectoryName(PathSettings.AssetPath + b.Key));
                File.WriteAllText(PathSettings.AssetPath + b.Key, b.Value);
            }
            try
            {
                // When settings is given, TestGame.Start gets it, so a fact can change
                // GlobalSettings, such as the dev type, for that start.
                TestGame.Start(settings);
                test();
            }
            finally
            {
                // Buffer reads the field from the current AssetBundleMgr instance, so disposal is
                // skipped when there is none, for example when Start threw.
                if (IManager<AssetBundleMgr>.Instance != null)
                    foreach (BundleInfo info in Buffer().Values) info.Dispose();
                // Only the files are removed; the folders stay. File.Delete does nothing for a
                // file a fact has already deleted, such as ava_hero in the async fact.
                foreach (string name in Bundles.Keys) File.Delete(PathSettings.AssetPath + name);
            }
        }

        private static Dictionary<string, BundleInfo> Buffer()
        {
            // The private assetBundleBuffer field maps bundle paths to BundleInfo, and the cast
            // expects exactly that dictionary type.
            return (Dictionary<string, BundleInfo>)typeof(AssetBundleMgr).GetField("assetBundleBuffer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(IManager<AssetBundleMgr>.Instance);
        }

        /// <summary>The reference count of the asset's bundle, or -1 when it is not loaded.</summary>
        private static int Refs(string asset)
        {
            BundleInfo info;
            // The asset name is mapped to its bundle path first, so Refs("tex_base") looks up
            // "base/tex/tex_base". RefCount is cast to int so the result compares with the int
            // arrays in the assertions.
            return Buffer().TryGetValue(IManager<AssetBundleMgr>.Instance.GetBundleName(asset), out info) ? (int)info.RefCount : -1;
        }

        [Fact]
        public void LoadsReturnNamedAssetsAndPoolThemUntilTheBundleUnloads()
        {
            WithBundles(() =>
            {
                AssetMgr mgr = IManager<AssetMgr>.Instance;
                GameObject hero = mgr.LoadEntity("ava_hero");
                Assert.NotNull(hero.transform.Find("body"));
                // One entity load counts one reference on ava_hero and one on each bundle down its
                // chain, tex_skin then tex_base.
                Assert.Equal(new[] { 1, 1, 1 }, new[] { Refs("ava_hero"), Refs("tex_skin"), Refs("tex_base") });
                Assert.Equal("efx_boom", mgr.LoadEffect("efx_boom").name);
                Assert.NotNull(mgr.LoadUI("ui_panel").GetComponent<RectTransform>());
                // The 0.5 length comes from the clip=click:0.5 field in wav_click's bundle text.
                Assert.Equal(0.5f, mgr.LoadSound("wav_click").GetComponent<AudioController>().clip.length);
                Assert.Equal("sce_hill", mgr.LoadScene("sce_hill").name);
                // The map's indented lines come back without their indentation, joined by "\n".
                Assert.Equal("1,2,3\n4,5,6", mgr.LoadMap("map_1").text);
                Assert.Equal("gem", mgr.LoadAtlas("atlas_icons").GetSprite("gem").name);
                // The width of 8 is the first size in "texture tex_skin 8 4".
                Assert.Equal(8, mgr.LoadTexture("tex_skin").width);

                // Recover deactivates the instance and keeps it. The next LoadEntity hands back
                // the same object, active again, and the bundle count stays at 1.
                mgr.Recover(hero);
                Assert.False(hero.activeSelf);
                Assert.Same(hero, mgr.LoadEntity("ava_hero"));
                Assert.True(hero.activeSelf);
                Assert.Equal(1, Refs("ava_hero"));

                mgr.Recover(hero);
                // After the second Recover, 60 one-second frames leave the pooled instance alive.
                // The 61st destroys it, so it compares equal to null, and its bundle drops to 0.
                // After 31 more seconds, -1 shows that the bundle has left the buffer.
                TestGame.Frames(60, 1f);
                Assert.False(hero == null);
                TestGame.Frames(1, 1f);
                Assert.True(hero == null);
                Assert.Equal(0, Refs("ava_hero"));
                TestGame.Frames(31, 1f);
                Assert.Equal(-1, Refs("ava_hero"));
            });
        }

        [Fact]
        public void AsyncBundleLoadReportsProgressAndFinishesWithTheAsset()
        {
            WithBundles(() =>
            {
                List<float> progress = new List<float>();
                object asset = null;
                // The arguments are a progress callback, a completion callback that receives the
                // loaded asset, and the unload type.
                IManager<AssetBundleMgr>.Instance.LoadBundleAsyn("base/efx/efx_boom", p => progress.Add(p), o => asset = o, ABUnLoadType.UN_LOAD_IN_NO_REF);
                // Frames are stepped until the completion callback has set asset.
                TestGame.Until(() => asset != null);
                Assert.Equal("efx_boom", ((GameObject)asset).name);
                Assert.Equal(0f, progress[0]);
                Assert.Contains(0.5f, progress);
                // After the first report of 0, every later report is strictly larger than the one
                // before and stays below 1.
                for (int i = 1; i < progress.Count; i++) Assert.True(progress[i] > progress[i - 1] && progress[i] < 1);
                // efx_boom depends on tex_skin, which depends on tex_base, so one async load
                // counts one on each.
                Assert.Equal(new[] { 1, 1, 1 }, new[] { Refs("efx_boom"), Refs("tex_skin"), Refs("tex_base") });

                // A bundle already held is not read again: its half of the progress is 0.5 at once.
                progress.Clear();
                asset = null;
                IManager<AssetBundleMgr>.Instance.LoadBundleAsyn("base/efx/efx_boom", p => progress.Add(p), o => asset = o, ABUnLoadType.UN_LOAD_IN_NO_REF);
                TestGame.Until(() => asset != null);
                Assert.Equal(0.5f, progress[0]);
                // Loading a bundle that is already held raises its count from 1 to 2 and does not
                // read the file again.
                Assert.Equal(2, Refs("efx_boom"));

                // A bundle whose file is gone finishes with nothing and holds no dependency.
                File.Delete(PathSettings.AssetPath + "base/ava/ava_hero");
                bool finished = false;
                IManager<AssetBundleMgr>.Instance.LoadBundleAsyn("base/ava/ava_hero", p => { }, o => { finished = true; asset = o; }, ABUnLoadType.UN_LOAD_IN_NO_REF);
                TestGame.Until(() => finished);
                Assert.Null(asset);
                // Both textures stay at 2, the count from the two efx_boom loads, so the failed
                // ava_hero load adds nothing to them.
                Assert.Equal(new[] { -1, 2, 2 }, new[] { Refs("ava_hero"), Refs("tex_skin"), Refs("tex_base") });
                // Assert.Single requires that the failure is logged exactly once.
                Assert.Single(TestGame.Logged("Bundle[base/ava/ava_hero] load failed!"));
            });
        }

        [Fact]
        public void ReferenceCountsFollowTheManifestDependencies()
        {
            WithBundles(() =>
            {
                AssetMgr mgr = IManager<AssetMgr>.Instance;
                AssetBundleMgr bundles = IManager<AssetBundleMgr>.Instance;
                mgr.LoadEntity("ava_hero");
                mgr.LoadEffect("efx_boom");
                mgr.LoadTexture("tex_skin");
                // Dependencies of dependencies count once per load.
                Assert.Equal(new[] { 1, 1, 3, 3 }, new[] { Refs("ava_hero"), Refs("efx_boom"), Refs("tex_skin"), Refs("tex_base") });
                // Releasing ava_hero also lowers its chain, from 3 to 2 on both textures.
                bundles.ReleaseRef("ava_hero");
                Assert.Equal(new[] { 0, 2, 2 }, new[] { Refs("ava_hero"), Refs("tex_skin"), Refs("tex_base") });

                // Atlases are kept when nothing refers to them; the others unload 30 s after their last
                // reference, a new reference restarting the wait.
                mgr.LoadAtlas("atlas_icons");
                bundles.ReleaseRef("atlas_icons");
                TestGame.Frames(20, 1f);
                mgr.LoadEntity("ava_hero");
                bundles.ReleaseRef("ava_hero");
                // The wait restarted at the ava_hero release after the 20 frames, so 30 frames
                // later the bundle is still held at 0, and one more frame unloads it. The atlas,
                // idle for 51 seconds, is still held at 0.
                TestGame.Frames(30, 1f);
                Assert.Equal(0, Refs("ava_hero"));
                TestGame.Frames(1, 1f);
                Assert.Equal(-1, Refs("ava_hero"));
                Assert.Equal(0, Refs("atlas_icons"));

                // An unloaded bundle is read again from its file.
                Assert.Equal("ava_hero", mgr.LoadEntity("ava_hero").name);
                // A bundle read again from its file starts counting afresh at 1.
                Assert.Equal(1, Refs("ava_hero"));

                // A missing bundle gives null and is logged.
                Assert.Null(mgr.LoadEntity("ava_ghost"));
                // The leading space is part of the logged text being matched.
                Assert.Single(TestGame.Logged(" Load Asset [ava_ghost] failed!"));
                // No buffer entry is created for a bundle whose file cannot be found.
                Assert.Equal(-1, Refs("ava_ghost"));
            });
        }

        [Fact]
        public void InLocalDevTypePooledInstancesAreReleasedAfterTenIdleSeconds()
        {
            WithBundles(() =>
            {
                AssetMgr mgr = IManager<AssetMgr>.Instance;
                GameObject hero = mgr.LoadEntity("ava_hero");
                mgr.Recover(hero);
                // Nine idle seconds are under the ten-second limit, so the recovered instance is
                // handed back.
                TestGame.Frames(9, 1f);
                Assert.Same(hero, mgr.LoadEntity("ava_hero"));
                // Each Recover starts the idle time again.
                mgr.Recover(hero);
                // Ten frames after the second Recover, the instance still exists, parented under
                // AutoReleasePool. The eleventh frame destroys it and releases its bundle
                // reference.
                TestGame.Frames(10, 1f);
                Assert.False(hero == null);
                Assert.Equal(hero.transform.parent, GameObject.Find("AutoReleasePool").transform);
                TestGame.Frames(1, 1f);
                Assert.True(hero == null);
                Assert.Equal(0, Refs("ava_hero"));
                // With the pooled instance destroyed, loading again creates a new one.
                Assert.NotSame(hero, mgr.LoadEntity("ava_hero"));
            }, s => s.Game.devType = DevType.LOCAL);
        }

        [Fact]
        public void BundleNamesComeFromTheTextBeforeTheFirstUnderscore()
        {
            // No bundle files are written, so the name mapping here depends only on the text of
            // the name.
            TestGame.Start();
            AssetBundleMgr bundles = IManager<AssetBundleMgr>.Instance;
            Assert.Equal("base/ava/ava_hero", bundles.GetBundleName("ava_hero"));
            // The split happens at the first underscore only: "ui_shop_item" gives folder "ui" and
            // keeps the whole name as the file.
            Assert.Equal("base/ui/ui_shop_item", bundles.GetBundleName("ui_shop_item"));
            // A name without an underscore throws an Exception carrying this exact message.
            Assert.Equal("GetBundleName Error :hero", Assert.Throws<Exception>(() => bundles.GetBundleName("hero")).Message);
            // LoadEntity lets that exception through, unlike an unknown bundle such as ava_ghost,
            // which gives null.
            Assert.Throws<Exception>(() => IManager<AssetMgr>.Instance.LoadEntity("hero"));
            // Without a BundleAssets manifest the start goes on to Lua.
            TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
        }

        [Fact]
        public void LocalTexturesRoundTripAsPng()
        {
            TestGame.Start();
            Texture2D tex = new Texture2D(3, 2);
            // Row 0 is the bottom row, so (2, 1) is the top-right pixel of the 3 by 2 texture.
            // EncodeToPNG writes rows top-down, so loading the file back must restore the row
            // order for the pixel to return at (2, 1).
            tex.SetPixel(2, 1, Color.red);
            try
            {
                IManager<AssetMgr>.Instance.SaveLocalTexture(tex.EncodeToPNG(), "head_7.png");
                Texture2D back = IManager<AssetMgr>.Instance.LoadLocalTexture("head_7.png");
                Assert.Equal(new[] { 3, 2 }, new[] { back.width, back.height });
                Assert.Equal(Color.red, back.GetPixel(2, 1));
                // The loaded texture is named after the file without its extension.
                Assert.Equal("head_7", back.name);
                // A file that does not exist gives null.
                Assert.Null(IManager<AssetMgr>.Instance.LoadLocalTexture("head_8.png"));
            }
            finally
            {
                File.Delete(PathSettings.LocalTexturePath + "head_7.png");
            }
        }

        [Fact]
        public void SoundsPlayUnderAudioRootAndReturnToThePoolWhenTheClipEnds()
        {
            WithBundles(() =>
            {
                // Play places the sound instance as the first child of AudioManager's Root.
                IManager<AudioManager>.Instance.Play("wav_click");
                Transform root = IManager<AudioManager>.Instance.Root.transform;
                GameObject sound = root.GetChild(0).gameObject;
                Assert.Equal("wav_click", sound.name);
                Assert.True(sound.GetComponent<AudioSource>().isPlaying);
                // After 0.25 s of a 0.5 s clip, the sound is still playing under the root.
                TestGame.Frames(1, 0.25f);
                Assert.Equal(root, sound.transform.parent);
                // After 0.5 s in total, the clip has ended, so the instance is deactivated,
                // stopped and taken out from under the root.
                TestGame.Frames(1, 0.25f);
                Assert.False(sound.activeSelf);
                Assert.False(sound.GetComponent<AudioSource>().isPlaying);
                Assert.Equal(0, root.childCount);

                IManager<AudioManager>.Instance.Play("wav_click");
                // Playing again reuses the same pooled instance and puts it back under the root.
                Assert.Same(sound, root.GetChild(0).gameObject);
                Assert.True(sound.GetComponent<AudioSource>().isPlaying);
            });
        }

        [Fact]
        public void EffectsPlayAtTheTargetOrUnderItsMarkPoint()
        {
            WithBundles(() =>
            {
                GameObject target = new GameObject("target");
                target.transform.position = new Vector3(3, 1, 2);
                // Facing along +x turns the target 90 degrees about y. That leaves the mark's
                // local (0, 2, 0) offset pointing straight up.
                target.transform.forward = Vector3.right;
                Transform mark = new GameObject("mark").transform;
                mark.SetParent(target.transform, false);
                mark.localPosition = new Vector3(0, 2, 0);

                // Without a mark name, the effect goes under RuntimeEfxRoot and takes the target's
                // position and facing.
                IManager<EfxManager>.Instance.Play("efx_boom", target.transform);
                Transform efx = GameObject.Find("RuntimeEfxRoot").transform.GetChild(0);
                Assert.Equal(new Vector3(3, 1, 2), efx.position);
                // The facing is compared within a tolerance because forward is computed from a
                // float rotation.
                Assert.True(Vector3.Distance(Vector3.right, efx.forward) < 1e-4f);

                // With "mark" and true, the effect becomes a child of the mark at zero local
                // offset. Its world position is therefore (3, 1, 2) + (0, 2, 0) = (3, 3, 2).
                IManager<EfxManager>.Instance.Play("efx_boom", target.transform, "mark", true);
                Assert.Equal("efx_boom", mark.GetChild(0).name);
                Assert.Equal(Vector3.zero, mark.GetChild(0).localPosition);
                Assert.Equal(new Vector3(3, 3, 2), mark.GetChild(0).position);
            });
        }

        [Fact]
        public void CameraFollowsItsTargetAndTheSceneLoopClimbsWithIt()
        {
            TestGame.Start();
            CameraMgr cameras = IManager<CameraMgr>.Instance;
            Camera main = Camera.main;
            main.transform.position = new Vector3(1, 2, 3);
            // GetCameraPos reports the main camera's position.
            Assert.Equal(new Vector3(1, 2, 3), cameras.GetCameraPos());

            GameObject[] pieces = { new GameObject("p0"), new GameObject("p1"), new GameObject("p2") };
            SceneLoopController loop = new GameObject("loop").AddComponent<SceneLoopController>();
            loop.LoopList = new List<GameObject>(pieces);
            loop.Interval = 10;
            loop.Reset();
            GameObject target = new GameObject("hero");
            cameras.SetFollow(target);
            // With the target at the origin, 120 frames let the camera settle within 0.05 of (0,
            // 5, -10), pitched 20 degrees.
            TestGame.Frames(120);
            Assert.True(Vector3.Distance(new Vector3(0, 5, -10), cameras.GetCameraPos()) < 0.05f);
            Assert.Equal(20f, main.transform.eulerAngles.x, 3);
            // Before any climb, piece 0 is still at the bottom, at height 0.
            Assert.Equal(0f, pieces[0].transform.position.y);

            // Once the camera passes the middle piece, the bottom one goes on top, one per climb.
            target.transform.position = new Vector3(0, 6, 0);
            TestGame.Frames(120);
            // Trace: the target at y 6 puts the camera at y 11, above the middle piece at 10.
            // Piece 0 moves from 0 to 20 + Interval = 30, and the list rotates so that piece 0 is
            // last.
            Assert.True(Vector3.Distance(new Vector3(0, 11, -10), cameras.GetCameraPos()) < 0.05f);
            Assert.Equal(new[] { 10f, 20f, 30f }, new[] { pieces[1].transform.position.y, pieces[2].transform.position.y, pieces[0].transform.position.y });
            Assert.Same(pieces[0], loop.LoopList[2]);
        }

        [Fact]
        public void SpaceHalvesAndRestoresTheTimeScale()
        {
            TestGame.Start();
            try
            {
                // Only one press is added. The unchanged 0.5 after the second frame shows that the
                // press acts once, not on every frame.
                Input.keysDown.Add(KeyCode.Space);
                TestGame.Frames(1);
                Assert.Equal(0.5f, Time.timeScale);
                TestGame.Frames(1);
                Assert.Equal(0.5f, Time.timeScale);
                Input.keysDown.Add(KeyCode.Space);
                TestGame.Frames(1);
                Assert.Equal(1f, Time.timeScale);
            }
            finally
            {
                // Time.timeScale is static, so it is put back to 1 for the facts that run after
                // this one.
                Time.timeScale = 1;
            }
        }

        [Fact]
        public void TouchesReachDeviceInputAndAPressRaycastsToLua()
        {
            TestGame.Start();
            // The fact waits for Lua to start, so that raycast messages have a receiver.
            TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
            Camera.main.transform.position = Vector3.zero;
            Camera.main.transform.rotation = Quaternion.identity;
            GameObject box = new GameObject("crate");
            box.transform.position = new Vector3(0, 0, 10);
            box.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
            try
            {
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(540, 960), deltaPosition = new Vector2(10, -60) } };
                Assert.True(DeviceInput.Down(0));
                Assert.Equal(new Vector3(540, 960, 0), DeviceInput.DownPosition(0));
                // The expected 0.5 and -1 come from the touch's delta of (10, -60).
                Assert.Equal(0.5f, DeviceInput.HorizontalDelta(0));
                Assert.Equal(-1f, DeviceInput.VerticalDelta(0));
                Assert.False(DeviceInput.Up());
                // Two moving touches: the right one's x move plus the upper one's y move.
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(100, 100), deltaPosition = new Vector2(-5, -3) },
                    new Touch { phase = TouchPhase.Moved, position = new Vector2(300, 400), deltaPosition = new Vector2(6, 4) } };
                // Trace: the touch further right, at x 300, moves 6 in x; the upper touch, at y
                // 400, moves 4 in y; 6 + 4 = 10.
                Assert.Equal(10f, DeviceInput.ScrollDelta());
                Input.touches[1].phase = TouchPhase.Ended;
                // Once one of the two touches has ended, ScrollDelta gives 0 and Up reports true.
                Assert.Equal(0f, DeviceInput.ScrollDelta());
                Assert.True(DeviceInput.Up());
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(540, 960) } };

                // One cast per PressInterval (0.2 s) while the press lasts.
                TestGame.Frames(1);
                // The message ends with the name of the collider hit, here "crate".
                Assert.Single(TestGame.Logged("OnHandleEventMsg\tE_RAYCAST_HIT\tcrate"));
                TestGame.Frames(6);
                Assert.Single(TestGame.Logged("OnHandleEventMsg\tE_RAYCAST_HIT"));
                TestGame.Frames(12);
                // Trace: the first frame casts once, 6 more frames add no cast, and after 12 more
                // frames there are two casts in total.
                Assert.Equal(2, TestGame.Logged("OnHandleEventMsg\tE_RAYCAST_HIT").Count);

                // A box past Distance is not hit.
                box.transform.position = new Vector3(0, 0, 200);
                TestGame.Frames(15);
                // With the box at z 200, 15 more frames add no hit, so the count stays at 2.
                Assert.Equal(2, TestGame.Logged("OnHandleEventMsg\tE_RAYCAST_HIT").Count);
            }
            finally
            {
                // Input.touches is static, so it is emptied to keep touches out of the facts that
                // run after this one.
                Input.touches = new Touch[0];
            }
        }

        // The pools and caches are internal to the game assembly: reached by name.
        private static Type Internal(string name, params Type[] args)
        {
            // Generic names carry their arity after a backtick, such as "ObjectPool`1".
            // MakeGenericType closes them over the given type arguments.
            Type t = typeof(AssetMgr).Assembly.GetType("ValsaTor." + name);
            return args.Length > 0 ? t.MakeGenericType(args) : t;
        }

        private static object Call(Type type, object target, string member, params object[] args)
        {
            PropertyInfo p = type.GetProperty(member);
            // A property is looked up first, so names such as countAll and Count are read as
            // properties; any other name is invoked as a method. A null target means a static
            // member.
            return p != null ? p.GetValue(target) : type.GetMethod(member).Invoke(target, args);
        }

        [Fact]
        public void PoolsHandBackReleasedObjectsCleared()
        {
            Type poolType = Internal("ObjectPool`1", typeof(StringBuilder));
            // The constructor argument 1 is the pool's maximum number of kept inactive objects.
            object pool = Activator.CreateInstance(poolType, 1);
            Func<string, object[], object> P = (m, args) => Call(poolType, pool, m, args);
            object a = P("Get", null), b = P("Get", null);
            Assert.NotSame(a, b);
            P("Release", new[] { a });
            P("Release", new[] { b });
            P("Release", new object[] { null });
            // Beyond its maximum a released object is dropped.
            Assert.Equal(new[] { 2, 1, 1 }, new[] { (int)P("countAll", null), (int)P("countActive", null), (int)P("countInactive", null) });
            Assert.Same(a, P("Get", null));
            // The second Get finds the pool empty and creates a new object, so countAll rises to
            // 3.
            Assert.NotSame(b, P("Get", null));
            Assert.Equal(3, (int)P("countAll", null));
            int errors = TestGame.Logged("Internal error. Trying to destroy object that is already released").Count;
            P("Release", new[] { a });
            P("Release", new[] { a });
            // Releasing a twice logs the already-released error exactly once, on the second
            // release.
            Assert.Equal(errors + 1, TestGame.Logged("Internal error. Trying to destroy object that is already released").Count);

            foreach (object[] kind in new[] {
                new object[] { Internal("ListPool`1", typeof(AssetTests)), new List<AssetTests> { this } },
                new object[] { Internal("QueuePool`1", typeof(AssetTests)), new Queue<AssetTests>(new[] { this }) },
                new object[] { Internal("DictionaryPool`2", typeof(AssetTests), typeof(int)), new Dictionary<AssetTests, int> { { this, 1 } } } })
            {
                Type t = (Type)kind[0];
                Call(t, null, "Release", kind[1]);
                Assert.Equal(1, (int)Call(t, null, "Count"));
                ICollection got = (ICollection)Call(t, null, "Get");
                // Get hands back the same instance that was released, emptied, and the pool's
                // Count goes back from 1 to 0.
                Assert.Same(kind[1], got);
                Assert.Empty(got);
                Assert.Equal(0, (int)Call(t, null, "Count"));
            }
        }

        [Fact]
        public void CachesLendOneClearedObjectPerThread()
        {
            foreach (Type t in new[] { Internal("ListCache`1", typeof(int)), Internal("DictionaryCache`2", typeof(int), typeof(int)), Internal("StrBuilderCache") })
            {
                // The generic caches' Acquire takes no arguments; StrBuilderCache's takes a
                // capacity, here 16.
                Func<object> acquire = () => t.GetMethod("Acquire").Invoke(null, t.IsGenericType ? new object[0] : new object[] { 16 });
                Action<object> release = o => t.GetMethod("Release").Invoke(null, new[] { o });
                // A second Acquire made before any release gets a different object.
                object first = acquire(), nested = acquire();
                Assert.NotSame(first, nested);
                // GetStringAndRelease returns the builder's text and releases the builder in the
                // same call.
                if (first is StringBuilder) Assert.Equal("abc", t.GetMethod("GetStringAndRelease").Invoke(null, new[] { ((StringBuilder)first).Append("abc") }));
                else if (first is IDictionary) { ((IDictionary)first)[1] = 1; release(first); }
                else { ((IList)first).Add(1); release(first); }
                Assert.Same(first, acquire());
                // The object lent again is the same first object, emptied: Length 0 for a builder,
                // Count 0 for a collection.
                Assert.Equal(0, first is StringBuilder ? ((StringBuilder)first).Length : ((ICollection)first).Count);
                // Another thread has a cache of its own.
                object other = null;
                System.Threading.Thread th = new System.Threading.Thread(() => { release(nested); other = acquire(); });
                th.Start();
                th.Join();
                // On its own thread, the released nested object is lent straight back.
                Assert.Same(nested, other);
                // Releasing nested on the other thread leaves the main thread's cache without it,
                // so the main thread gets a different object.
                Assert.NotSame(nested, acquire());
                // Releasing first here leaves this thread's cache holding it when the loop moves
                // on to the next type.
                release(first);
            }
        }
    }
}
