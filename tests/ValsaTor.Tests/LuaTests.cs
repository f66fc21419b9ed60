/*
 * Checks the game's Lua integration end to end. The helpers reach the private Lua state of the
 * LuaFrameWork manager by reflection, run chunks by writing them to a temporary file for DoFile,
 * call global Lua functions with C# arguments, and read Lua print output back from the TestGame
 * log, where print joins its arguments with tabs. Tests that need modules write them under
 * PathSettings.LuaPath before the game starts and delete that folder in finally. Covered are
 * updates and reference counts, module order and threads, message delivery, wraps, overloads,
 * delegates and errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace ValsaTor.Tests
{
    /// <summary>The Lua framework (start, modules, updates, ref counts), messages to Lua and C#
    /// receivers, and scripts reaching C# through the wraps.</summary>
    public class LuaTests
    {
        static LuaState State
        {
            // Reads the private mLuastate field of the running LuaFrameWork instance on every use.
            get { return (LuaState)typeof(LuaFrameWork).GetField("mLuastate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(IManager<LuaFrameWork>.Instance); }
        }

        /// <summary>A started game whose Lua has run OnMainStart.</summary>
        static void StartLua()
        {
            TestGame.Start();
            // Waiting for the OnMainStart log means the Lua start, module loading included, has
            // finished.
            TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
        }

        /// <summary>Runs a Lua chunk in the game's Lua state, as a script file would.</summary>
        static void Run(string code)
        {
            // The chunk runs from a file under TestGame.Root; finally deletes it even when DoFile
            // throws, and the error still reaches the caller, which the uncaught-error case
            // depends on.
            string file = Path.Combine(TestGame.Root, "test-chunk.lua");
            File.WriteAllText(file, code);
            try { State.DoFile(file); }
            finally { File.Delete(file); }
        }

        /// <summary>Calls a global Lua function with C# arguments.</summary>
        static void Call(string name, params object[] args)
        {
            // The using releases the function reference once the call returns.
            using (LuaFunction f = State.GetFunction(name)) f.Call(args);
        }

        static object Global(string name)
        {
            // Saves the stack top, pushes the global, converts the value at -1 and resets the top,
            // so the stack ends as it began.
            int top = State.LuaGetTop();
            State.LuaGetGlobal(name);
            object value = ToLua.ToObject(State.LuaGetL(), -1);
            State.LuaSetTop(top);
            return value;
        }

        static string Printed(string prefix)
        {
            // Print joins arguments with tabs, so a line "updates\t3\t..." has prefix "updates";
            // exactly one such line must exist, and the text after prefix and tab is returned.
            List<string> lines = TestGame.Logged(prefix + "\t");
            Assert.True(lines.Count == 1, prefix + " printed " + lines.Count + " times");
            return lines[0].Substring(prefix.Length + 1);
        }

        static void WriteModule(string relative, string code)
        {
            string path = Path.Combine(PathSettings.LuaPath, relative);
            // Folders such as define/sub are created as needed.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, code);
        }

        [Fact]
        public void LuaStartsRunsUpdateAndCountsTheObjectsItHolds()
        {
            StartLua();
            LuaFrameWork lua = IManager<LuaFrameWork>.Instance;
            float scale = Time.timeScale;
            GameObject a = new GameObject("LuaHeldA"), b = new GameObject("LuaHeldB");
            try
            {
                // Update receives the scaled and unscaled frame time; frames counts the calls.
                Run("frames = 0 function Update(d, u) frames = frames + 1 last = string.format('%.4f %.4f', d, u) end");
                // The expected 0.0167 unscaled and 0.0083 scaled are one 1/60 s frame at full and
                // at half speed.
                Time.timeScale = 0.5f;
                TestGame.Frames(3);
                Run("print('updates', frames, last)");
                Assert.Equal("3\t0.0083 0.0167", Printed("updates"));

                // Hold appends to a Lua table, keeping each value referenced from Lua; Drop
                // discards the table.
                Run("held = {} function Hold(o) held[#held + 1] = o end function Drop() held = nil end");
                Call("Hold", a);
                Call("Hold", b);
                // The same GameObject handed in a second time.
                Call("Hold", a);
                Call("Hold", IManager<TimeMgr>.Instance);
                Call("Hold", Quaternion.identity);
                Call("Hold", Quaternion.identity);
                // Expected: one object gives one Lua value, different objects differ, a manager
                // prints as its type name, and each Quaternion arrives as its own value, equal by
                // == but not rawequal.
                Run("print('identity', rawequal(held[1], held[3]), held[1] == held[2], tostring(held[4]), rawequal(held[5], held[6]), held[5] == held[6])");
                Assert.Equal("true\tfalse\tValsaTor.TimeMgr\tfalse\ttrue", Printed("identity"));
                string info = lua.GetLuaRefInfo();
                // Counted per distinct object: a held twice plus b make 2 GameObjects, the two
                // quaternions make 2, and GameObject is listed first.
                Assert.Contains("UnityEngine.GameObject : 2\n", info);
                Assert.Contains("ValsaTor.TimeMgr : 1\n", info);
                Assert.Contains("UnityEngine.Quaternion : 2\n", info);
                Assert.StartsWith("UnityEngine.GameObject : 2\n", info);
                // With b destroyed, the Unity-object report lists a by name and the dead object in
                // red as UnDispose, each with count 1.
                UnityEngine.Object.DestroyImmediate(b);
                string unity = lua.GetLuaRefUnityObject();
                Assert.Contains("LuaHeldA(UnityEngine.GameObject)   |   1\n", unity);
                Assert.Contains("<color=#FF0000FF>UnDispose(UnityEngine.GameObject)</color>   |   1\n", unity);

                Call("Drop");
                // Once the table is dropped, neither report mentions the GameObjects.
                Assert.DoesNotContain("GameObject", lua.GetLuaRefInfo());
                Assert.Equal("", lua.GetLuaRefUnityObject());
            }
            finally
            {
                Time.timeScale = scale;
                UnityEngine.Object.DestroyImmediate(a);
            }
        }

        [Fact]
        public void ModulesLoadOnTheWorkerThreadInPackageOrderIntoTheLuaTables()
        {
            // Maps each "load ..." log text to the thread that logged it; the lock is there
            // because these logs come from the loading thread.
            var threads = new Dictionary<string, int>();
            Application.LogCallback record = (text, stack, type) => { if (text.StartsWith("load ")) lock (threads) threads[text] = Thread.CurrentThread.ManagedThreadId; };
            // works/b reads Lua.define.a while loading, so define must already be loaded.
            WriteModule("works/b.lua", "print('load works.b', Lua.define.a.value) return { twice = Lua.define.a.value * 2 }");
            WriteModule("define/a.lua", "print('load define.a') return { value = 7 }");
            WriteModule("define/sub/d.lua", "print('load define.sub.d') return 'd'");
            // Only sets a global and returns nothing.
            WriteModule("define/globals.lua", "shared = 3");
            // A module in a folder outside define and works.
            WriteModule("other/c.lua", "print('load other.c') return 'c'");
            Application.logMessageReceived += record;
            try
            {
                StartLua();
                List<string> loads = TestGame.Logged("load ");
                // define/a loads before define/sub/d, then works/b with 7 from define.a;
                // other/c.lua never loads.
                Assert.Equal(new[] { "load define.a", "load define.sub.d", "load works.b\t7" }, loads);
                // Start is reported only after the last module.
                Assert.True(TestGame.Log.IndexOf("OnMainStart") > TestGame.Log.IndexOf("load works.b\t7"));
                Assert.Single(TestGame.Logged("OnMainStart"));
                // No module ran on the test's own thread.
                Assert.All(threads.Values, id => Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, id));
                Run("print('tables', Lua.define.a.value, lm_package['Lua.define'] == Lua.define, lm_package.Lua == Lua, " +
                    "Lua.works.b.twice, Lua.define.sub.d, lm_package['Lua.define.sub'] == Lua.define.sub, type(Lua.other), Lua.other.c, shared, lm_package.globals)");
                // Each loaded module's return value sits at Lua.<folder>.<name> and in lm_package
                // under its dotted path; Lua.other is a table with no c in it; globals.lua sets
                // shared = 3 but leaves no package entry.
                Assert.Equal("7\ttrue\ttrue\t14\td\ttrue\ttable\tnil\t3\tnil", Printed("tables"));
            }
            finally
            {
                Application.logMessageReceived -= record;
                Directory.Delete(PathSettings.LuaPath, true);
            }
        }

        [Fact]
        public void AModuleThatFailsToLoadStopsTheLoadingButNotTheStart()
        {
            // "return {" does not parse.
            WriteModule("define/broken.lua", "return {");
            WriteModule("works/after.lua", "print('load works.after')");
            try
            {
                StartLua();
                // The parse error is logged with the file name.
                Assert.Contains(TestGame.Log, l => l.Contains("broken.lua") && l.Contains("expected"));
                // Loading stops at the failure, so works/after never runs, yet OnMainStart is
                // still reached.
                Assert.Empty(TestGame.Logged("load works.after"));
                Run("print('after', Lua.define.broken, Lua.works.after, type(lm_package['Lua.works']))");
                // The works table is in lm_package even though none of its modules loaded.
                Assert.Equal("nil\tnil\ttable", Printed("after"));
            }
            finally
            {
                Directory.Delete(PathSettings.LuaPath, true);
            }
        }

        [Fact]
        public void MessagesToLuaWaitForTheModulesToLoad()
        {
            // Busy-waits half a second, keeping the load going while the first message is sent.
            WriteModule("define/slow.lua", "print('load slow') local t = os.clock() while os.clock() - t < 0.5 do end return {}");
            try
            {
                TestGame.Start();
                TestGame.Until(() => TestGame.Logged("load slow").Count > 0);
                // Sent mid-load; it is expected never to reach Lua.
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "during", 1);
                TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "after", 2);
                // Nothing ran on the state, and nothing broke, while the module loaded.
                Assert.Equal("OnMainStart", TestGame.Log[TestGame.Log.IndexOf("load slow") + 1]);
                // Only the message sent after the start is handled.
                Assert.Equal(new[] { "OnHandleEventMsg\tafter\t2" }, TestGame.Logged("OnHandleEventMsg"));
            }
            finally
            {
                Directory.Delete(PathSettings.LuaPath, true);
            }
        }

        [Fact]
        public void MessagesToLuaReachOnHandleEventMsgWithTheirArgumentsUnpacked()
        {
            StartLua();
            MessageMgr msg = IManager<MessageMgr>.Instance;
            int top = State.LuaGetTop();
            // OnClick sends its key with the ExtendParam strings, which Lua receives unpacked
            // after the key.
            new UIMsgClickable { EnvetPressClickKey = "click", ExtendParam = new[] { "a", "b" }, TriggerSound = "" }.OnClick();
            msg.Send(EventMsgType.LUA, "noextra", new UIMsgClickable { ExtendParam = new string[0] });
            // An object array is spread into separate Lua arguments.
            msg.Send(EventMsgType.LUA, "array", new object[] { 1, "x", true, 2.5 });
            msg.SendArgs(EventMsgType.LUA, "args", 3, "y");
            // A numeric key reaches Lua as a number.
            msg.Send(EventMsgType.LUA, 12, 7);
            // A null payload logs one null reference error and no handler line.
            msg.Send(EventMsgType.LUA, "null", null);
            // A string array is not spread: Lua sees one value printed as its type name.
            msg.Send(EventMsgType.LUA, "strings", new[] { "s1", "s2" });
            // Lua sends through the same manager with SendArgs.
            Run("ValsaTor.MessageMgr.Instance:SendArgs(1, 'K', 1, 'two')");
            Assert.Equal(new[]
            {
                "OnHandleEventMsg\tclick\ta\tb",
                "OnHandleEventMsg\tnoextra",
                "OnHandleEventMsg\tarray\t1\tx\ttrue\t2.5",
                "OnHandleEventMsg\targs\t3\ty",
                "OnHandleEventMsg\t12\t7",
                "OnHandleEventMsg\tstrings\tSystem.String[]",
                "OnHandleEventMsg\tK\t1\ttwo",
            }, TestGame.Logged("OnHandleEventMsg"));
            Assert.Single(TestGame.Logged("Object reference not set"));
            // Delivering all these leaves the Lua stack balanced.
            Assert.Equal(top, State.LuaGetTop());
        }

        [Fact]
        public void MessagesAndEventsReachTheirCSharpReceivers()
        {
            StartLua();
            MessageMgr msg = IManager<MessageMgr>.Instance;
            var got = new List<string>();
            // Two receivers on the C# channel, called in the order they were added.
            msg.AddReceicer(EventMsgType.CSHARP, (k, p) => got.Add("first " + k + " " + p));
            msg.AddReceicer(EventMsgType.CSHARP, (k, p) => got.Add("second " + k + " " + p));
            msg.Send(EventMsgType.CSHARP, "key", 5);
            // SendArgs hands the receivers its arguments as one object array.
            msg.SendArgs(EventMsgType.CSHARP, "args", 1, 2);
            // A message on the Lua channel reaches no C# receiver.
            msg.Send(EventMsgType.LUA, "lua only", 0);
            Assert.Equal(new[] { "first key 5", "second key 5", "first args System.Object[]", "second args System.Object[]" }, got);

            got.Clear();
            EventCallback one = a => got.Add("one " + a);
            EventCallback late = a => got.Add("late " + a);
            EventCallback adder = a => { got.Add("adder " + a); EventManager.RegisterEvent("LuaTests.evt", late); };
            try
            {
                // Triggering an event nobody listens to does nothing.
                EventManager.TriggerEvent("LuaTests.nobody", 1);
                EventManager.RegisterEvent("LuaTests.evt", one);
                // Registered twice, the callback runs twice per trigger.
                EventManager.RegisterEvent("LuaTests.evt", one);
                // adder registers late while the event is firing, and "late 1" shows late runs
                // within that same trigger.
                EventManager.RegisterEvent("LuaTests.evt", adder);
                EventManager.TriggerEvent("LuaTests.evt", 1);
                // One Remove takes out one of the two registrations, so "one 2" still appears
                // once.
                EventManager.Remove("LuaTests.evt", one);
                EventManager.Remove("LuaTests.evt", adder);
                EventManager.Remove("LuaTests.evt", late);
                EventManager.TriggerEvent("LuaTests.evt", 2);
                Assert.Equal(new[] { "one 1", "one 1", "adder 1", "late 1", "one 2" }, got);

                got.Clear();
                EventListeners listeners = new EventListeners();
                DelegateMsgMethod once = null;
                // Removing itself during Dispatch neither skips the next listener for "a" nor
                // leaves it running for "b".
                once = (k, p) => { got.Add("once " + k); listeners.Remove(once); };
                listeners.Add(once);
                listeners.Add((k, p) => got.Add("stays " + k));
                listeners.Dispatch("a", null);
                listeners.Dispatch("b", null);
                Assert.Equal(new[] { "once a", "stays a", "stays b" }, got);
            }
            finally
            {
                // EventManager is static, so the remaining registration of one is removed even
                // when an assert fails.
                EventManager.Remove("LuaTests.evt", one);
            }
        }

        [Fact]
        public void ScriptsReadAndWriteSettingsCallStaticsAndManagersThroughTheWraps()
        {
            StartLua();
            try
            {
                int fired = 0;
                // A one-shot timer of 1 ms, fired by the OnUpdate call in the script.
                IManager<TimeMgr>.Instance.AddTimer(0.001f, 1, () => fired++);
                Run(@"local game = ValsaTor.GlobalSettings.Instance.Game
                    print('before', game.Name, game.Diamond, game.devType)
                    game.Name = 'Lua 玩家'
                    game.Diamond = 42
                    game.devType = 2
                    ValsaTor.GlobalSettings.Save()
                    print('after', game.Name, ValsaTor.GlobalSettings.Instance.Game.Diamond, game.devType)
                    ValsaTor.IManager_ValsaTor_TimeMgr.Instance:OnUpdate()
                    ValsaTor.RayCastMgr.Instance.Distance = 12.5
                    print('managers', tostring(ValsaTor.IManager_ValsaTor_UIManager.Instance), ValsaTor.RayCastMgr.Instance.Distance)");
                // Before the writes: empty name, 0 diamonds, devType 1.
                Assert.Equal("\t0\t1", Printed("before"));
                Assert.Equal("Lua 玩家\t42\t2", Printed("after"));
                Assert.Equal("ValsaTor.UIManager\t12.5", Printed("managers"));
                GlobalSettings.GameSettings game = GlobalSettings.Instance.Game;
                // The writes reach the C# object: devType 2 reads back as DevType.Release and
                // Diamond as the unsigned 42.
                Assert.Equal(("Lua 玩家", 42u, DevType.Release), (game.Name, game.Diamond, game.devType));
                // Save wrote the settings to the save file as JSON.
                Assert.Matches("\"Diamond\"\\s*:\\s*42", File.ReadAllText(PathSettings.GlobalSettingsSavePath));
                Assert.Equal(1, fired);
                Assert.Equal(12.5f, IManager<RayCastMgr>.Instance.Distance);
            }
            finally
            {
                File.Delete(PathSettings.GlobalSettingsSavePath);
                // Deletes the save file and clears the static instance so the changed settings do
                // not carry over.
                GlobalSettings.Instance = null;
            }
        }

        [Fact]
        public void CSharpErrorsComeBackAsCatchableLuaErrors()
        {
            StartLua();
            int top = State.LuaGetTop();
            // try prints the name and the values pcall returns after its status, here the error
            // message.
            Run(@"local function try(name, f, ...) print(name, select(2, pcall(f, ...))) end
                local game = ValsaTor.GlobalSettings.Instance.Game
                try('count', function() ValsaTor.GlobalSettings:Save() end)
                try('type', function() game.Diamond = 'many' end)
                try('throw', function() return ValsaTor.GlobalSettings.New(1) end)
                try('exception', function() ValsaTor.IManager_ValsaTor_TimeMgr.Instance.OnUpdate(nil) end)
                try('readonly', function() ValsaTor.GlobalSettings.Instance.UnSerialize = 1 end)
                try('missing', function() game.NoSuchField = 1 end)");
            // Save called with ':' passes the class table as an extra argument.
            Assert.EndsWith(": no overload for method takes '1' arguments", Printed("count"));
            Assert.EndsWith(": bad argument #2 (number expected, got string)", Printed("type"));
            // New with a number matches no constructor.
            Assert.EndsWith("invalid arguments to ctor method: ValsaTor.GlobalSettings.New", Printed("throw"));
            // OnUpdate called with '.' and nil as the instance hits a null reference inside C#.
            Assert.EndsWith(": Object reference not set to an instance of an object.", Printed("exception"));
            Assert.EndsWith(": property 'UnSerialize' is read-only", Printed("readonly"));
            Assert.EndsWith(": field or property 'NoSuchField' does not exist", Printed("missing"));
            // Without pcall the same error leaves DoFile as a LuaException.
            LuaException uncaught = Assert.Throws<LuaException>(() => Run("ValsaTor.GlobalSettings.Save(1)"));
            Assert.EndsWith("no overload for method takes '1' arguments", uncaught.Message);
            // Caught or not, the errors leave the stack at its old top.
            Assert.Equal(top, State.LuaGetTop());
        }

        [Fact]
        public void BindRegistersEveryWrapWhereScriptsLookForIt()
        {
            StartLua();
            // Every type named ...Wrap that has a static Register(LuaState) counts as a registered
            // class.
            List<string> paths = typeof(LuaFrameWork).Assembly.GetTypes()
                .Where(t => t.Name.EndsWith("Wrap") && t.GetMethod("Register", new[] { typeof(LuaState) }) != null)
                .Select(t => t.Name.Substring(0, t.Name.Length - 4))
                .Select(n => n.StartsWith("ValsaTor_IManager_") ? "ValsaTor." + n.Substring(9) : n.Replace('_', '.'))
                .ToList();
            Assert.Equal(52, paths.Count);
            // Find walks _G one dotted part at a time with rawget, so no metatable lookup can
            // supply a part, and reports whether it ends on a table with a metatable.
            Run("function Find(path) local t = _G for part in path:gmatch('[^.]+') do t = type(t) == 'table' and rawget(t, part) or nil end " +
                "print('class', path, type(t) == 'table' and getmetatable(t) ~= nil) end");
            foreach (string path in paths) Call("Find", path);
            // Each path, in order, must print true.
            Assert.Equal(paths.Select(p => "class\t" + p + "\ttrue"), TestGame.Logged("class\t"));
        }

        [Fact]
        public void ObjectsWithoutTheirOwnWrapFallBackToTheNearestRegisteredBase()
        {
            StartLua();
            GameObject go = new GameObject("LuaGrid", typeof(RectTransform));
            try
            {
                UIGrid grid = go.AddComponent<UIGrid>();
                Run(@"function Poke(grid, go)
                    print('grid', grid.IsAlreadyMapList, grid.NoSuchMember, tostring(go), go.name)
                    print('plain', pcall(function() go.name = 'x' end))
                    grid:SetActive(false)
                end");
                Call("Poke", grid, go);
                // The grid reads IsAlreadyMapList and gives nil for an unknown name; the
                // GameObject prints through tostring but its name reads as nil.
                Assert.Equal("false\tnil\tLuaGrid (UnityEngine.GameObject)\tnil", Printed("grid"));
                // Writing the name fails, so pcall returns false.
                Assert.StartsWith("false\t", Printed("plain"));
                // SetActive called on the grid switches off its GameObject.
                Assert.False(go.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }

        [Fact]
        public void OverloadsArePickedByTheLuaTypesOfTheArguments()
        {
            StartLua();
            GameObject go = new GameObject("LuaDropdown", typeof(RectTransform));
            try
            {
                UIDropdown dropdown = go.AddComponent<UIDropdown>();
                foreach (string option in new[] { "a", "b", "c", "1" }) dropdown.AddOption(option);
                Run(@"function Remove(d)
                    d:RemoveOption(0)
                    d:RemoveOption('1')
                    print('wrong', pcall(d.RemoveOption, d, true))
                end");
                Call("Remove", dropdown);
                Assert.Equal(new[] { "b", "c" }, dropdown.options.Select(o => o.text));
                Assert.EndsWith("invalid arguments to method: ValsaTor.UIDropdown.RemoveOption", Printed("wrong"));
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }

        [Fact]
        public void LuaFunctionsBecomeTheDelegatesTheWrapsAskFor()
        {
            StartLua();
            GameObject go = new GameObject("LuaSlider", typeof(RectTransform));
            string file = Path.Combine(TestGame.Root, "lua-download.txt");
            File.WriteAllText(file, "hello");
            try
            {
                Run(@"function Listen(mgr)
                    mgr:AddReceicer(2, function(key, param) print('receiver', key, param) end)
                    mgr:AddReceicer(2, function(key) if key == 'fail' then error('receiver failed') end end)
                    print('not a function', pcall(mgr.AddReceicer, mgr, 2, 5))
                end
                function Slide(slider) slider:SmoothToValue(0.5, 0, false, function(p) print('slid', p, slider.value) end) end
                function Fetch(url, name) _G[name] = ValsaTor.WWWTools.Instance:DowdLoad(url, function(b) print('bytes', b) end, function(ok) print(name, ok) end) end
                function Relay(mgr) print('relay', pcall(mgr.Send, mgr, 2, 'fail', 0)) end");
                MessageMgr msg = IManager<MessageMgr>.Instance;
                Call("Listen", msg);
                msg.Send(EventMsgType.CSHARP, "key", 5);
                // The C# Send reaches the first Lua receiver with key and payload.
                Assert.Equal("key\t5", Printed("receiver"));
                Assert.StartsWith("false\t", Printed("not a function"));
                Call("Relay", msg);
                // The Lua receiver's error comes back through Send into the calling pcall.
                Assert.Contains("receiver failed", Printed("relay"));

                // With duration 0 the callback is expected at once, with a nil argument and the
                // value already 0.5.
                Call("Slide", go.AddComponent<UISlider>());
                Assert.Equal("nil\t0.5", Printed("slid"));

                // The enumerator DowdLoad returns is kept in a Lua global named by the second
                // argument, then read back and run as a coroutine.
                Call("Fetch", file, "found");
                Call("Fetch", file + ".missing", "missing");
                IManager<CoroutineMgr>.Instance.AddCoroutine((IEnumerator)Global("found"));
                TestGame.Until(() => TestGame.Logged("found").Count > 0);
                IManager<CoroutineMgr>.Instance.AddCoroutine((IEnumerator)Global("missing"));
                TestGame.Until(() => TestGame.Logged("missing").Count > 0);
                // Only the existing file delivers bytes, its text arriving as "hello"; the
                // completion callback reports true for it and false for the missing one.
                Assert.Equal("hello", Printed("bytes"));
                Assert.Equal("true", Printed("found"));
                Assert.Equal("false", Printed("missing"));
            }
            finally
            {
                File.Delete(file);
                UnityEngine.Object.DestroyImmediate(go);
            }
        }
    }
}
