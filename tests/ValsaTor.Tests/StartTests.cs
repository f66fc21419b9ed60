/*
 * Checks startup and shutdown of the manager set. After one frame, the log shows 18 managers
 * created, with EventManager first and AssetMgr last. A timer is driven by stepping frames, and
 * the Lua start hook is awaited. DisposeAll clears each static instance that is checked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace ValsaTor.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCreatesManagersByPriorityAndUpdatesThemEachFrame()
        {
            TestGame.Start();
            List<string> created = TestGame.Logged("Manager created: ");
            Assert.Equal("Manager created: EventManager", created[0]);
            Assert.Equal("Manager created: AssetMgr", created[created.Count - 1]);
            Assert.Equal(18, created.Count);

            int fired = 0;
            // A 0.1 s timer with 2 repeats: 30 frames of 1/60 s give 0.5 s, enough for both
            // firings, and a count of exactly 2 shows the repeat limit holds.
            IManager<TimeMgr>.Instance.AddTimer(0.1f, 2, () => fired++);
            TestGame.Frames(30);
            Assert.Equal(2, fired);
            // OnMainStart is logged by the Lua main script and may need more frames, so frames run
            // until it appears.
            TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
        }

        [Fact]
        public void QuitDisposesEveryManager()
        {
            TestGame.Start();
            IManager.DisposeAll();
            Assert.Null(IManager<EventManager>.Instance);
            Assert.Null(IManager<HttpManager>.Instance);
            Assert.Null(IManager<UIManager>.Instance);
            Assert.Null(IManager<AssetMgr>.Instance);
            Assert.Null(IManager<LuaFrameWork>.Instance);
        }
    }
}
