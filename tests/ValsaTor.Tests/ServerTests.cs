/*
 * Drives HttpManager, UpdateData and TimeMgr in a started game, partly from Lua, so that requests
 * take the same route a game script uses. StartLua can point the game at a TestServer and waits
 * for OnMainStart. Lua writes a chunk that defines http, C, G, url and done, runs it on the
 * LuaState that reflection reads from LuaFrameWork, and waits for a new answer line in the log.
 * Results are read from GlobalSettings, from the saved settings file through SavedFile, and from
 * OnHandleEventMsg lines through Sent. Tests that change Time.timeScale, Application.lastOpenedUrl
 * or long-running timers put them back in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using LitJson;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace ValsaTor.Tests
{
    /// <summary>Login and server data through HttpManager against the server stand-in, UpdateData's
    /// branches, TimeMgr's timers, server time and time conversions.</summary>
    public class ServerTests
    {
        /// <summary>
        /// These shorthands re-read the current instance on every use, so they follow the game that
        /// was most recently started.
        /// </summary>
        static GlobalSettings.ConnectionSettings Connection { get { return GlobalSettings.Instance.Connection; } }
        static GlobalSettings.GameSettings Game { get { return GlobalSettings.Instance.Game; } }
        static TimeMgr Timers { get { return IManager<TimeMgr>.Instance; } }

        /// <summary>A started game (pointed at the server when one is given) whose Lua has run OnMainStart.</summary>
        static void StartLua(TestServer server = null, Action<GlobalSettings> settings = null)
        {
            // server.Use runs inside the settings callback, before the caller's own settings
            // change is applied.
            TestGame.Start(s => { if (server != null) server.Use(); if (settings != null) settings(s); });
            TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
        }

        /// <summary>Runs a Lua chunk that calls HttpManager as a game script does, with done(ok) as the
        /// request's callback; waits for the callback and gives its result.</summary>
        static bool Lua(string call)
        {
            // Answer lines are counted first, so the result read at the end comes from this chunk
            // and not from an earlier call.
            int before = TestGame.Logged("answer\t").Count;
            // mLuastate is a non-public instance field, so reflection reads it; the chunk then
            // runs in the game's own Lua state.
            LuaState state = (LuaState)typeof(LuaFrameWork).GetField("mLuastate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(IManager<LuaFrameWork>.Instance);
            string file = Path.Combine(TestGame.Root, "server-chunk.lua");
            // The prelude defines what the calls need: url appends a route to SERVER_ADDR, and
            // done prints 'answer' and the result, which Lua's print separates with a tab, as in
            // answer<TAB>true.
            File.WriteAllText(file, "local http = ValsaTor.HttpManager.Instance local C = ValsaTor.GlobalSettings.Instance.Connection " +
                "local G = ValsaTor.GlobalSettings.Instance.Game local function url(r) return C.SERVER_ADDR .. r end " +
                "local function done(ok) print('answer', ok) end " + call);
            // The chunk file is deleted even when DoFile throws.
            try { state.DoFile(file); }
            finally { File.Delete(file); }
            TestGame.Until(() => TestGame.Logged("answer\t").Count > before);
            // The line at index before is the first answer logged after this chunk started.
            return TestGame.Logged("answer\t")[before] == "answer\ttrue";
        }

        /// <summary>The arguments of each E_... event Lua's OnHandleEventMsg printed.</summary>
        static List<string> Sent(string key)
        {
            // Strips the prefix. OnHandleEventMsg plus a tab is 17 characters, then come the key
            // and one more tab, so 18 plus the key's length is removed; a line of
            // OnHandleEventMsg, tab, E_WALLET_CHANGE, tab gives an empty string.
            return TestGame.Logged("OnHandleEventMsg\t" + key + "\t").ConvertAll(l => l.Substring(18 + key.Length));
        }

        static JsonData SavedFile()
        {
            // Parses the file that a save writes, so tests can check what was persisted and not
            // only what is in memory.
            return JsonMapper.ToObject(File.ReadAllText(PathSettings.GlobalSettingsSavePath));
        }

        /// <summary>
        /// Lower-case hex MD5 of the UTF-8 bytes, used to work out the user ids the tests expect.
        /// </summary>
        static string Md5(string s) { return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s))); }

        static Dictionary<string, object> Row(params object[] kv)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            // Takes alternating arguments: a string key followed by its value, in an even count.
            for (int i = 0; i < kv.Length; i += 2) row[(string)kv[i]] = kv[i + 1];
            return row;
        }

        // ---- jobs ----

        [Fact]
        public void GuestAndBoundLoginsApplyTheAnswerAndSaveIt()
        {
            using (TestServer server = new TestServer())
            {
                // Diamond starts at 7 so the test can see the login answer overwrite it with 0.
                StartLua(server, s => s.Game.Diamond = 7);
                Assert.True(Lua("http:PostLogin(done)"));
                // The expected guest id is g plus the first 12 hex characters of the MD5 of
                // device| followed by the device id; the token starts with that id and a dot.
                string guest = "g" + Md5("device|" + Connection.DeviceId).Substring(0, 12);
                Assert.Equal(guest, Connection.UserId);
                Assert.StartsWith(guest + ".", Connection.Token);
                Assert.True(Connection.IsGuest && Connection.IsNewUser);
                Assert.StartsWith("Guest", Game.Name);
                Assert.Equal(0u, Game.Diamond);
                JsonData saved = SavedFile();
                Assert.Equal(Connection.Token, (string)saved["Connection"]["Token"]);
                Assert.Equal(Game.Name, (string)saved["Game"]["Name"]);
                Assert.Equal(0, (int)saved["Game"]["Diamond"]);

                // With IsBind, Openid and Unionid set, login uses the union id: w plus the first
                // 12 hex characters of the MD5 of union|u-test.
                Assert.True(Lua("G.IsBind = true C.Openid = 'o-test' C.Unionid = 'u-test' http:PostLogin(done)"));
                string bound = "w" + Md5("union|u-test").Substring(0, 12);
                Assert.Equal(bound, Connection.UserId);
                Assert.False(Connection.IsGuest);
                saved = SavedFile();
                Assert.Equal(bound, (string)saved["Connection"]["UserId"]);
                Assert.StartsWith(bound + ".", (string)saved["Connection"]["Token"]);
            }
        }

        [Fact]
        public void ServerAnswersSendTheirEventsToLua()
        {
            using (TestServer server = new TestServer())
            {
                StartLua(server);
                // Logging in and setting IsLogined lets the later requests go through as logged
                // in.
                Assert.True(Lua("http:PostLogin(function(ok) G.IsLogined = ok done(ok) end)"));
                // Parameters are a flat key, value list; this coin answer sets Diamond to 400.
                Assert.True(Lua("http:PostStrings(url(C.SERVER_API_HTTPS_GET_GOLD), {'coin', '400', 'desc', 'quest'}, done, true)"));
                Assert.Equal(400u, Game.Diamond);
                // Between them, the sync-state and RMB requests yield two E_STATE_DATA_UPDATE
                // events, 1 and then 2, and withdraw entry 2 shows 400 of 1000.
                Assert.True(Lua("http:PostStrings(url(C.SERVER_API_HTTPS_SYNC_STATE), {}, done, true)"));
                Assert.True(Lua("http:PostStrings(url(C.SERVER_API_HTTPS_GET_RMB), {}, done, false)"));
                Assert.Equal(new[] { "1", "2" }, Sent("E_STATE_DATA_UPDATE"));
                Assert.Equal(400, Game.GetWithdrawData(2).Progress);
                Assert.Equal(1000, Game.GetWithdrawData(2).Total);
                // The history page fires E_WALLET_CHANGE once and holds the single quest record
                // created by the coin request.
                Assert.True(Lua("http:PostStrings(url(C.SERVER_API_HTTPS_GET_GOLD_HISTORY), {'page', '1'}, done, true)"));
                Assert.Single(Sent("E_WALLET_CHANGE"));
                Assert.Equal("quest", Assert.Single(Game.DiamondRecordList).desc);
                Assert.True(Lua("http:PostStrings(url(C.SERVER_API_HTTPS_LUCKYDRAW), {}, done, true)"));
                // The spin answer has six fields joined by '&': the fourth is the reward, the
                // fifth is double the reward and the sixth is the new balance. A reward of 30, for
                // example, gives 60 and 430, and 430 must equal Game.Diamond.
                string[] spin = Assert.Single(Sent("E_TRUNTABLE_SERVER_COMEBACK")).Split('&');
                Assert.Equal(6, spin.Length);
                Assert.Equal(int.Parse(spin[3]) * 2, int.Parse(spin[4]));
                Assert.Equal(400 + int.Parse(spin[3]), int.Parse(spin[5]));
                Assert.Equal(uint.Parse(spin[5]), Game.Diamond);
            }
        }

        [Fact]
        public void Code401LogsInAgainAndLoggedInRequestsPass()
        {
            using (TestServer server = new TestServer())
            {
                StartLua(server);
                // Before login the request answers false with code 401. The 401 leads to a login,
                // which shows as a non-empty Token, and the error line is logged exactly once.
                Assert.False(Lua("http:PostStrings(url(C.SERVER_API_HTTPS_GET_USERINFO), {}, done, true)"));
                TestGame.Until(() => Connection.Token != "");
                Assert.Single(TestGame.Logged(" <<<<<<<ErrorCode: 401"));
                // Once G.IsLogined is true, the same request succeeds.
                Assert.True(Lua("G.IsLogined = true http:PostStrings(url(C.SERVER_API_HTTPS_GET_USERINFO), {}, done, true)"));
            }
        }

        [Fact]
        public void ForcedUpdateAnswerEndsTheRequestWithFalse()
        {
            using (TestServer server = new TestServer("2.0.0"))
            {
                // lastOpenedUrl is static, so it is reset in finally.
                try
                {
                    StartLua(server);
                    // Against a TestServer made with a version string, login answers false, opens
                    // the apk URL for that version and leaves Token empty.
                    Assert.False(Lua("http:PostLogin(done)"));
                    Assert.Equal(server.Url + "/test/app-2.0.0.apk", Application.lastOpenedUrl);
                    Assert.Equal("", Connection.Token);
                }
                finally { Application.lastOpenedUrl = null; }
            }
        }

        [Fact]
        public void ServerTimeComesFromTheETagAdvancesUnscaledAndRefreshes()
        {
            using (TestServer server = new TestServer())
            {
                float scale = Time.timeScale;
                try
                {
                    TestGame.Start(s => server.Use());
                    // Waits until ServerTime looks like a millisecond epoch value, that is above
                    // 10^12, then expects it within three seconds of the local clock.
                    TestGame.Until(() => Timers.ServerTime > 1000000000000);
                    Assert.InRange(Timers.ServerTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), -3000, 3000);
                    long before = Timers.ServerTime;
                    // At timeScale 0.25, eight frames of 0.125 s advance ServerTime by exactly
                    // 1000 ms, because 8 × 0.125 = 1 s; it therefore follows unscaled time.
                    Time.timeScale = 0.25f;
                    TestGame.Frames(8, 0.125f);
                    Assert.Equal(before + 1000, Timers.ServerTime);
                    Time.timeScale = scale;
                    // After ServerTime is zeroed and one 60 s frame passes, ServerTime again
                    // reaches a current value, so it has been fetched anew.
                    Timers.ServerTime = 0;
                    TestGame.Frames(1, 60f);
                    TestGame.Until(() => Timers.ServerTime > 1000000000000);
                    Assert.InRange(Timers.ServerTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), -3000, 3000);
                }
                finally { Time.timeScale = scale; }
            }
        }

        [Fact]
        public void TimersCountRepeatPauseRemoveAndIgnoreScale()
        {
            TestGame.Start();
            float scale = Time.timeScale;
            int counted = 0, forever = 0, scaled = 0, unscaled = 0;
            long f = 0, s = 0, u = 0;
            try
            {
                // A count of 2 fires twice and -1 repeats without end. Eight 0.25 s frames make 2
                // s, so the 0.5 s endless timer fires 4 times while the counted one stops at 2.
                Timers.AddTimer(0.5f, 2, () => counted++);
                f = Timers.AddTimer(0.5f, -1, () => forever++);
                TestGame.Frames(8, 0.25f);
                Assert.Equal(2, counted);
                Assert.Equal(4, forever);
                // While paused, four frames add nothing. After resuming, two frames (0.5 s) add
                // one firing, and after Remove no more firings come.
                Timers.Pause(f, true);
                TestGame.Frames(4, 0.25f);
                Assert.Equal(4, forever);
                Timers.Pause(f, false);
                TestGame.Frames(2, 0.25f);
                Assert.Equal(5, forever);
                Timers.Remove(f);
                TestGame.Frames(4, 0.25f);
                Assert.Equal(5, forever);

                // At timeScale 0.5, four 0.25 s frames give 0.5 s of scaled time, which is one
                // firing, and 1 s of unscaled time, which is two firings for the timer added with
                // true as its last argument.
                Time.timeScale = 0.5f;
                s = Timers.AddTimer(0.5f, -1, () => scaled++);
                u = Timers.AddTimer(0.5f, -1, () => unscaled++, "u", true);
                TestGame.Frames(4, 0.25f);
                Assert.Equal(1, scaled);
                Assert.Equal(2, unscaled);
            }
            finally
            {
                // Both endless timers are removed so they do not go on firing in later tests.
                Time.timeScale = scale;
                Timers.Remove(s);
                Timers.Remove(u);
            }
        }

        // ---- timer rules and conversions ----

        [Fact]
        public void TimerEdgeRules()
        {
            TestGame.Start();
            int zero = 0, now = 0, per = 0, thrown = 0;
            // A count of 0 returns id 0, and its callback never runs.
            Assert.Equal(0, Timers.AddTimer(0.25f, 0, () => zero++));
            // A zero interval runs the callback at once inside AddTimer and still returns a
            // non-zero id; even with a count of 3 it runs only that once, as the later check
            // shows.
            Assert.NotEqual(0, Timers.AddTimer(0, 3, () => now++));
            Assert.Equal(1, now);
            long p = Timers.AddTimer(0.25f, -1, () => per++);
            // The exception is caught and logged with the timer's name, and the timer still
            // completes both of its runs.
            Timers.AddTimer(0.25f, 2, () => { thrown++; throw new InvalidOperationException("boom"); }, "bad");
            try
            {
                // One 1 s frame fires the 0.25 s endless timer only once, and four zero-length
                // frames then bring its count to 4.
                TestGame.Frames(1, 1f);
                Assert.Equal(1, per);
                TestGame.Frames(4, 0f);
                Assert.Equal(4, per);
                TestGame.Frames(4, 0.25f);
                Assert.Equal(0, zero);
                Assert.Equal(1, now);
                Assert.Equal(2, thrown);
                // Exactly two exception lines are logged, one for each run.
                Assert.Equal(2, TestGame.Logged("bad Timer Callback Execute Exception : boom!").Count);
            }
            finally { Timers.Remove(p); }
        }

        [Fact]
        public void TimeConversions()
        {
            TestGame.Start();
            // TimestampToClockTime gives a fixed clock time for 1700000000 whatever the local zone
            // is, while TimestampToDateTime adds the seconds to the local time of the epoch.
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20), TimeMgr.TimestampToClockTime(1700000000));
            DateTime local = TimeMgr.TimestampToDateTime(1700000000);
            Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(0).LocalDateTime.AddSeconds(1700000000), local);
            Assert.Equal(1700000000, TimeMgr.DateTimeToTimestamp(local));
            // DateTimeToTimestamp drops fractions: adding 999 ms still gives the same second.
            Assert.Equal(1700000000, TimeMgr.DateTimeToTimestamp(local.AddMilliseconds(999)));
            // GetServerTime drops the milliseconds, so 1700000123456 ms gives 1700000123 s.
            Timers.ServerTime = 1700000123456;
            Assert.Equal(1700000123, Timers.GetServerTime());
        }

        // ---- UpdateData branches ----

        [Fact]
        public void UpdateDataAppliesEachGivenFieldSkipsTheRestAndSaves()
        {
            // No server is needed here; Lua is started only so events can be seen.
            StartLua();
            HttpManager http = IManager<HttpManager>.Instance;
            // Every key that UpdateData reads, sent at once. Coin and happylot are cut to whole
            // numbers (12.9 becomes 12, 5.5 becomes 5), extra_03 and the item lists are parsed as
            // JSON, and an extra_02 of 1 sends E_VIEW_TO_SHOW for ui_view_notice.
            http.UpdateData(new Hashtable
            {
                { "new_user", true }, { "is_verified", true }, { "is_visitor", false }, { "token", "t.1" }, { "user_id", "u1" },
                { "register_time", 1797199388L }, { "nickname", "Ann" }, { "headimgurl", "http://127.0.0.1/h.png" },
                { "level", 7L }, { "extra_01", 3L }, { "extra_02", 1L }, { "extra_03", "{\"TreeLevel\":4}" }, { "coin", 12.9 },
                { "happylot", 5.5 }, { "last_local_time", 1797199389L }, { "compose_items", "[1,0,2]" }, { "buy_items", "[3]" },
                { "today_coin", 2.5 }, { "total_coin", 9.75 },
            });
            Assert.True(Connection.IsNewUser && Connection.IsVertify && !Connection.IsGuest);
            Assert.Equal("t.1", Connection.Token);
            Assert.Equal("u1", Connection.UserId);
            Assert.Equal(1797199388d, Connection.RegisterTime);
            Assert.Equal("Ann", Game.Name);
            Assert.Equal("http://127.0.0.1/h.png", Connection.HeadUrl);
            Assert.Equal(7, Game.PlayerLevel);
            Assert.Equal(3, Game.IdiomLevel);
            Assert.Equal(new[] { "ui_view_notice" }, Sent("E_VIEW_TO_SHOW"));
            Assert.Equal(4, Game.TreeInfo.TreeLevel);
            Assert.Equal(12u, Game.Diamond);
            Assert.Equal(5u, Game.Money);
            Assert.Equal(1797199389d, Connection.LastPushUserTime);
            Assert.Equal(new[] { 1, 0, 2 }, Game.CompoundList);
            Assert.Equal(new[] { 3 }, Game.RecordCompoundList);
            Assert.Equal(2.5, Game.TodayDiamond);
            Assert.Equal(9.75, Game.TotalDiamond);
            Assert.Equal("t.1", (string)SavedFile()["Connection"]["Token"]);
            Assert.Equal(12, (int)SavedFile()["Game"]["Diamond"]);

            // A null token is skipped, keys that are absent keep their values, an extra_02 of 0
            // sends no second notice, and the new name is still saved.
            http.UpdateData(new Hashtable { { "token", null }, { "nickname", "Bo" }, { "extra_02", 0L } });
            Assert.Equal("t.1", Connection.Token);
            Assert.Equal("u1", Connection.UserId);
            Assert.Equal(12u, Game.Diamond);
            Assert.Single(Sent("E_VIEW_TO_SHOW"));
            Assert.Equal("Bo", (string)SavedFile()["Game"]["Name"]);
        }

        [Fact]
        public void UpdateDataReadsTaskAndWithdrawRowsAndTheWalletPage()
        {
            StartLua();
            HttpManager http = IManager<HttpManager>.Instance;
            // The same two rows, ids 1 and 4, are read as tasks under type 1 and as withdraw
            // entries under type 2.
            List<object> rows = new List<object> { Row("id", 1L, "pro_current", 2L, "pro_total", 5L, "status", 0L), Row("id", 4L, "pro_current", 5L, "pro_total", 5L, "status", 1L) };
            // Type 1 updates only the task list, which is saved as well; the withdraw list stays
            // empty.
            http.UpdateData(new Hashtable { { "type", 1L }, { "list", rows } });
            Assert.Empty(Game.WithdrawList);
            Assert.Equal((2, 0), (GlobalSettings.Instance.Task.GetTask(1).Progress, GlobalSettings.Instance.Task.GetTask(1).Status));
            Assert.Equal((5, 1), (GlobalSettings.Instance.Task.GetTask(4).Progress, GlobalSettings.Instance.Task.GetTask(4).Status));
            Assert.Equal(1, (int)SavedFile()["Task"]["m_taskList"][1]["Status"]);
            // Type 2 fills the withdraw data, and DiamondRecordList stays empty.
            http.UpdateData(new Hashtable { { "type", 2L }, { "list", rows }, { "pageInfo", new Hashtable() } });
            Assert.Equal(2, Game.GetWithdrawData(1).Progress);
            Assert.Equal(5, Game.GetWithdrawData(4).Total);
            Assert.Empty(Game.DiamondRecordList);
            // By now two E_STATE_DATA_UPDATE events have gone out, carrying 1 and 2.
            http.UpdateData(new Hashtable { { "type", 3L } });
            Assert.Equal(new[] { "1", "2" }, Sent("E_STATE_DATA_UPDATE"));

            // A stale record is added first, so the test can see that the page-2 answer replaces
            // the list with just the two new rows; the integer gain_coin 3 is read as 3.0, and
            // E_WALLET_CHANGE fires once with an empty argument.
            Game.DiamondRecordList.Add(new GlobalSettings.DiamondRecordInfo { time = "1", desc = "old", diamond = 1 });
            http.UpdateData(new Hashtable
            {
                { "pageInfo", new Hashtable { { "page", 2L } } },
                { "list", new List<object> { Row("local_time", "100", "desc", "a", "gain_coin", 1.5), Row("local_time", "101", "desc", "b", "gain_coin", 3L) } },
            });
            Assert.Equal(new[] { "a", "b" }, Game.DiamondRecordList.ConvertAll(r => r.desc));
            Assert.Equal(3d, Game.DiamondRecordList[1].diamond);
            Assert.Equal(new[] { "" }, Sent("E_WALLET_CHANGE"));
            Assert.Equal(2, SavedFile()["Game"]["DiamondRecordList"].Count);
        }

        [Fact]
        public void TurntableResultKeepsFieldOrderAndEmptiesMissingFields()
        {
            StartLua();
            HttpManager http = IManager<HttpManager>.Instance;
            // The six fields join with '&' in a fixed order. Missing fields stay as empty slots,
            // so the second answer gives 3&1&&50&&. The third answer has no award_type and sends
            // no event, so only two are expected.
            http.UpdateData(new Hashtable { { "award_id", 6L }, { "award_type", 1L }, { "reward_type", 2L }, { "reward_amount", 20L }, { "reward_amount_double", 40L }, { "coin", 32.5 } });
            http.UpdateData(new Hashtable { { "award_id", 3L }, { "award_type", 1L }, { "reward_amount", 50L } });
            http.UpdateData(new Hashtable { { "award_id", 3L }, { "reward_amount", 50L } });
            Assert.Equal(new[] { "6&1&2&20&40&32.5", "3&1&&50&&" }, Sent("E_TRUNTABLE_SERVER_COMEBACK"));
        }
    }
}
