/*
 * Exercises SdkManager and LogHelper in a started test game. Each test starts the game through
 * StartGame, which waits until Lua has logged OnMainStart, then drives SdkManager and checks the
 * results in PlayerPrefs, HippoSDKAndroid.sentEvents, TestGame's logged lines or the LogHelper
 * buffers. Static state is put back in finally blocks: WithoutDeviceId restores the stored device
 * id and OnPhone resets Application.isMobilePlatform, so one test's id or phone mode does not
 * carry into the next. EventsSince reads only the events added after a recorded count, because
 * sentEvents is never cleared here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using cn.sharesdk.unity3d;
using UnityEngine;
using Xunit;

namespace ValsaTor.Tests
{
    /// <summary>Phone services: SdkManager's device id, ads and their Lua events, WeChat and
    /// guest binding, head download, analytics events; LogHelper's log buffers.</summary>
    public class PhoneTests
    {
        /// <summary>
        /// PlayerPrefs key that WithoutDeviceId clears before a test body and restores afterwards.
        /// </summary>
        const string DeviceIdKey = "DeviceIdKey";

        /// <summary>
        /// Applies the optional settings change when the game starts, then blocks until Lua has
        /// logged OnMainStart, so SdkManager.Instance is ready when it is returned.
        /// </summary>
        static SdkManager StartGame(Action<GlobalSettings> settings = null)
        {
            TestGame.Start(settings);
            TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
            return SdkManager.Instance;
        }

        /// <summary>Runs the body with the stored device id removed, then puts back what was there.</summary>
        static void WithoutDeviceId(Action body)
        {
            // Null marks that no key existed, so the finally block deletes the key instead of
            // writing back an empty string.
            string old = PlayerPrefs.HasKey(DeviceIdKey) ? PlayerPrefs.GetString(DeviceIdKey) : null;
            PlayerPrefs.DeleteKey(DeviceIdKey);
            try { body(); }
            finally { if (old == null) PlayerPrefs.DeleteKey(DeviceIdKey); else PlayerPrefs.SetString(DeviceIdKey, old); }
        }

        /// <summary>Runs the body as on a phone (SendEvent, device id and Bugly take their phone branches).</summary>
        static void OnPhone(Action body)
        {
            // Application.isMobilePlatform is static, so it is reset in finally even when an
            // assertion inside the body throws.
            Application.isMobilePlatform = true;
            try { body(); }
            finally { Application.isMobilePlatform = false; }
        }

        static List<KeyValuePair<string, Dictionary<string, string>>> EventsSince(int count)
        {
            // Copies the tail of the shared list from index count onwards; when count equals the
            // current Count, the result is an empty list.
            return HippoSDKAndroid.sentEvents.GetRange(count, HippoSDKAndroid.sentEvents.Count - count);
        }

        [Fact]
        public void DeviceIdIsMadeOnceAndKeptAfterRestart()
        {
            WithoutDeviceId(() =>
            {
                // With the key removed, the first call makes a new id, and the test only requires
                // it to be longer than 10 characters.
                string id = StartGame().GetPhoneIMEI();
                Assert.True(id.Length > 10);
                Assert.Equal(id, SdkManager.Instance.GetPhoneIMEI());
                // Reload re-reads PlayerPrefs, so the restarted game must find the id in storage;
                // the same id also reaches Connection.DeviceId.
                PlayerPrefs.Reload();
                Assert.Equal(id, StartGame().GetPhoneIMEI());
                Assert.Equal(id, GlobalSettings.Instance.Connection.DeviceId);
            });
        }

        [Fact]
        public void DeviceIdOnPhoneIsTheSystemIdUnlessShorterThanFive()
        {
            // The static system id is saved here and restored in finally, because the test
            // overwrites it.
            string system = SystemInfo.deviceUniqueIdentifier;
            try
            {
                SdkManager sdk = StartGame();
                OnPhone(() =>
                {
                    WithoutDeviceId(() =>
                    {
                        // Five characters is the shortest system id that is returned unchanged.
                        SystemInfo.deviceUniqueIdentifier = "a1b2c";
                        Assert.Equal("a1b2c", sdk.GetPhoneIMEI());
                    });
                    WithoutDeviceId(() =>
                    {
                        // A four-character system id is not used: a generated id longer than 10
                        // characters comes back instead, and it is still the same after a
                        // PlayerPrefs reload, so it was stored.
                        SystemInfo.deviceUniqueIdentifier = "a1b2";
                        string id = sdk.GetPhoneIMEI();
                        Assert.NotEqual("a1b2", id);
                        Assert.True(id.Length > 10);
                        PlayerPrefs.Reload();
                        Assert.Equal(id, sdk.GetPhoneIMEI());
                    });
                });
            }
            finally { SystemInfo.deviceUniqueIdentifier = system; }
        }

        [Fact]
        public void AdsNeverLoadAndClosedOrClickedAdsReachLuaWithTypeNumberAndTransCode()
        {
            SdkManager sdk = StartGame();
            // Even after HippoInitial, CheckAdLoaded reports false, and showing a rewarded video
            // sends nothing to Lua.
            sdk.HippoInitial();
            Assert.False(sdk.CheckAdLoaded("YOUR_HIPPO_REWARD_PLACEMENT_ID"));
            sdk.ShowRewardVideoAds(true);
            Assert.Empty(TestGame.Logged("OnHandleEventMsg"));

            // The expected log below shows that a true last argument adds a click event. Rewarded
            // ads map to 0, native express to 1 and interstitial to 2. Every close carries its
            // trans code, and the "banner" type sends nothing.
            Assert.True(HippoSDKAndroid.AdShown(HippoSDKBase.ADS_TYPE_REWARDED, "YOUR_HIPPO_REWARD_PLACEMENT_ID", "T100", true));
            HippoSDKAndroid.AdShown(HippoSDKBase.ADS_TYPE_NATIVEEXPRESS, "YOUR_HIPPO_NATIVEEXPRESS_PLACEMENT_ID", "T200", true);
            HippoSDKAndroid.AdShown(HippoSDKBase.ADS_TYPE_INTERSTITIAL, "YOUR_HIPPO_FULLSCREEN_PLACEMENT_ID", "T300");
            HippoSDKAndroid.AdShown("banner", "YOUR_HIPPO_BANNER_PLACEMENT_ID", "T400", true);
            Assert.Equal(new[]
            {
                "OnHandleEventMsg\tE_CLICK_ADS\t0", "OnHandleEventMsg\tE_CLOSE_ADS\t0\tT100",
                "OnHandleEventMsg\tE_CLICK_ADS\t1", "OnHandleEventMsg\tE_CLOSE_ADS\t1\tT200",
                "OnHandleEventMsg\tE_CLOSE_ADS\t2\tT300",
            }, TestGame.Logged("OnHandleEventMsg"));
        }

        [Fact]
        public void WechatBindFillsTheUserFromTheSignInAnswerAndCancelReportsFalse()
        {
            SdkManager sdk = StartGame();
            List<bool> answers = new List<bool>();
            // The callback has already run with true by the time TryBindWechat returns.
            sdk.TryBindWechat(answers.Add);
            Assert.Equal(new[] { true }, answers);
            Assert.StartsWith("o", sdk.openid);
            Assert.StartsWith("u", sdk.unionid);
            // The nickname is WeChatUser followed by the last six characters of the openid, so an
            // openid ending in abc123 gives WeChatUserabc123.
            Assert.Equal("WeChatUser" + sdk.openid.Substring(sdk.openid.Length - 6), sdk.nickname);
            Assert.Equal("http://127.0.0.1/sharesdk/WeChat/" + sdk.openid + "/head.jpg", sdk.headimgurl);

            string openid = sdk.openid;
            // cancelSignIn is static and is reset in finally; a cancelled sign-in answers false
            // and leaves openid as it was.
            AndroidImpl.cancelSignIn = true;
            try { sdk.TryBindWechat(answers.Add); }
            finally { AndroidImpl.cancelSignIn = false; }
            Assert.Equal(new[] { true, false }, answers);
            Assert.Equal(openid, sdk.openid);
        }

        [Fact]
        public void GuestBindReportsTheGuestName()
        {
            SdkManager sdk = StartGame();
            bool? answer = null;
            // Guest binding answers true and sets a fixed guest nickname and head image URL.
            sdk.TryBindGuest(ok => answer = ok);
            Assert.True(answer);
            Assert.Equal("游客9527", sdk.nickname);
            Assert.Equal("http://assets.example/headimg.jpg", sdk.headimgurl);
        }

        [Fact]
        public void HeadImageIsSavedFromTheUrlAndHeadUrlSet()
        {
            using (TestServer server = new TestServer())
            {
                // A 3x2 PNG lets the test compare the saved bytes exactly and check that the
                // loaded texture is 3 wide.
                byte[] png = new Texture2D(3, 2).EncodeToPNG();
                File.WriteAllBytes(Path.Combine(server.UpdateFolder, "head.png"), png);
                // The settings callback runs as the game starts: it points the game at the server
                // and sets the head URL to the file just written into the update folder.
                SdkManager sdk = StartGame(s => { server.Use(); s.Connection.HeadUrl = server.Url + "/test/head.png"; });
                string saved = PathSettings.LocalTexturePath + "Head.jpg";
                // Removes any earlier Head.jpg, so the checks below see only this download.
                if (File.Exists(saved)) File.Delete(saved);
                bool? answer = null;
                sdk.DownloadHeadToLocal(ok => answer = ok);
                // The download answers asynchronously, so frames are pumped until the callback has
                // set answer.
                TestGame.Until(() => answer != null);
                Assert.True(answer);
                // The PNG bytes are saved unchanged under the .jpg name, and Game.HeadUrl becomes
                // the local file name rather than the remote URL.
                Assert.Equal(png, File.ReadAllBytes(saved));
                Assert.Equal("Head.jpg", GlobalSettings.Instance.Game.HeadUrl);
                Assert.Equal(3, IManager<AssetMgr>.Instance.LoadLocalTexture("Head.jpg").width);
                File.Delete(saved);
            }
        }

        [Fact]
        public void HeadDownloadThatFailsReportsFalseAndKeepsHeadUrl()
        {
            using (TestServer server = new TestServer())
            {
                SdkManager sdk = StartGame(s => { server.Use(); s.Connection.HeadUrl = server.Url + "/test/missing.png"; });
                if (File.Exists(PathSettings.LocalTexturePath + "Head.jpg")) File.Delete(PathSettings.LocalTexturePath + "Head.jpg");
                bool? answer = null;
                // A missing file on the server answers false, Game.HeadUrl stays empty and no
                // Head.jpg is written.
                sdk.DownloadHeadToLocal(ok => answer = ok);
                TestGame.Until(() => answer != null);
                Assert.False(answer);
                Assert.Equal("", GlobalSettings.Instance.Game.HeadUrl);
                Assert.False(File.Exists(PathSettings.LocalTexturePath + "Head.jpg"));
            }
        }

        [Fact]
        public void SendEventOnAPhoneSendsUnparamZeroWhenEmpty()
        {
            SdkManager sdk = StartGame();
            int before = HippoSDKAndroid.sentEvents.Count;
            // An empty parameter array still sends one event, carrying the single pair unparam=0.
            OnPhone(() => sdk.SendEvent("10003", new string[0]));
            var sent = Assert.Single(EventsSince(before));
            Assert.Equal("10003", sent.Key);
            Assert.Equal(new Dictionary<string, string> { { "unparam", "0" } }, sent.Value);
        }

        [Fact]
        public void SendEventPairsParamsGivesAnOddKeyEmptyAndSendsNothingOnDesktop()
        {
            SdkManager sdk = StartGame();
            int before = HippoSDKAndroid.sentEvents.Count;
            // On desktop, SendEvent records nothing.
            sdk.SendEvent("desk", new[] { "a", "1" });
            Assert.Empty(EventsSince(before));
            OnPhone(() =>
            {
                // Null parameters are handled like an empty array.
                sdk.SendEvent("null", null);
                sdk.SendEvent("pairs", new[] { "a", "1", "b", "2" });
                // With an odd-length array, a pairs with 1 and the trailing key b gets an empty
                // value.
                sdk.SendEvent("odd", new[] { "a", "1", "b" });
                // A repeated key makes SendEvent throw ArgumentException, and nothing is recorded
                // for that call, so only three events arrive.
                Assert.Throws<ArgumentException>(() => sdk.SendEvent("repeat", new[] { "a", "1", "a", "2" }));
            });
            var sent = EventsSince(before);
            Assert.Equal(new[] { "null", "pairs", "odd" }, sent.ConvertAll(e => e.Key));
            Assert.Equal(new Dictionary<string, string> { { "unparam", "0" } }, sent[0].Value);
            Assert.Equal(new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }, sent[1].Value);
            Assert.Equal(new Dictionary<string, string> { { "a", "1" }, { "b", "" } }, sent[2].Value);
        }

        [Fact]
        public void SignInAnswersAreRoutedByStatusAndActionCode()
        {
            SdkManager sdk = StartGame();
            List<string> got = new List<string>();
            // Each handler logs its name, request id, state and platform, followed by the k value
            // of res, or the word null when data is null.
            SdkManager.EventHandler Record(string name)
            {
                return (id, state, type, data) => got.Add(name + " " + id + " " + state + " " + type + " " + (data == null ? "null" : data["k"]));
            }
            sdk.authHandler = Record("auth");
            sdk.getFriendsHandler = Record("friends");
            sdk.followFriendHandler = Record("follow");
            sdk.showUserHandler = Record("user");
            sdk.shareHandler = Record("share");
            // Each answer goes through SendMessage to _Callback. Statuses 1, 2 and 3 become
            // Success, Fail and Cancel; actions 1, 2, 6, 8 and 9 pick the auth, friends, follow,
            // user and share handlers; platform 22 shows as WeChat. No handler is called for
            // status 4, a missing status, action 5, an empty object or text that is not JSON.
            foreach (string json in new[]
            {
                "{\"status\":1,\"reqID\":5,\"platform\":22,\"action\":1,\"res\":{\"k\":\"v1\"}}",
                "{\"status\":2,\"reqID\":6,\"platform\":22,\"action\":2,\"res\":{\"k\":\"v2\"}}",
                "{\"status\":3,\"reqID\":7,\"platform\":22,\"action\":6}",
                "{\"status\":1,\"reqID\":8,\"platform\":22,\"action\":8,\"res\":{\"k\":\"v8\"}}",
                "{\"status\":2,\"reqID\":9,\"platform\":22,\"action\":9,\"res\":{\"k\":\"v9\"}}",
                "{\"status\":4,\"reqID\":10,\"platform\":22,\"action\":1}",
                "{\"reqID\":11,\"platform\":22,\"action\":1}",
                "{\"status\":1,\"reqID\":12,\"platform\":22,\"action\":5,\"res\":{}}",
                "{}", "not json",
            })
                sdk.gameObject.SendMessage("_Callback", json);
            Assert.Equal(new[]
            {
                "auth 5 Success WeChat v1", "friends 6 Fail WeChat v2", "follow 7 Cancel WeChat null",
                "user 8 Success WeChat v8", "share 9 Fail WeChat v9",
            }, got);
        }

        [Fact]
        public void LogBuffersFillNewestFirstOutsideRelease()
        {
            StartGame();
            LogHelper helper = IManager<LogHelper>.Instance;
            // Each entry is put at the front of its buffer, with a leading newline and a bracketed
            // UTC stamp ending in Z. LogMsg holds plain logs only, ErrorMsg errors only, and
            // AllMsg both.
            Debug.Log("phone log one");
            Debug.LogError("phone error");
            Debug.Log("phone log two");
            Assert.Matches(@"^\n\[[-0-9 :]+Z\]phone log two\n\n\[[-0-9 :]+Z\]phone log one\n", helper.LogMsg);
            // Skips the first bracketed stamp in order to check the text of the newest error.
            Assert.StartsWith("phone error", helper.ErrorMsg.Substring(helper.ErrorMsg.IndexOf(']') + 1));
            Assert.Matches(@"^\n\[[^\]]+\]phone log two\n\n\[[^\]]+\]phone error\n", helper.AllMsg);
            // In AllMsg the older log comes after the error, so the buffer is newest-first across
            // both kinds of entry.
            Assert.True(helper.AllMsg.IndexOf("phone log one") > helper.AllMsg.IndexOf("phone error"));
        }

        [Fact]
        public void LogBuffersStayEmptyInRelease()
        {
            // With devType Release, nothing reaches any of the three buffers.
            StartGame(s => s.Game.devType = DevType.Release);
            Debug.Log("release log");
            Debug.LogError("release error");
            LogHelper helper = IManager<LogHelper>.Instance;
            Assert.Equal("", helper.LogMsg + helper.ErrorMsg + helper.AllMsg);
        }

        [Fact]
        public void LogBuffersPastTheLimitKeepTheNewestEntries()
        {
            StartGame();
            LogHelper helper = IManager<LogHelper>.Instance;
            // Three hundred rounds of one log and one error each. After every round the newest
            // entries are present and AllMsg stays within 10000 characters; by the end the first
            // filler entry has been dropped from LogMsg.
            for (int i = 0; i < 300; i++)
            {
                Debug.Log("phone filler " + i);
                Debug.LogError("phone failure " + i);
                Assert.Contains("]phone filler " + i + "\n", helper.LogMsg);
                Assert.Contains("]phone failure " + i + "\n", helper.ErrorMsg);
                Assert.Contains("]phone failure " + i + "\n", helper.AllMsg);
                Assert.InRange(helper.AllMsg.Length, 0, 10000);
            }
            Assert.DoesNotContain("phone filler 0\n", helper.LogMsg);
        }

        [Fact]
        public void LoggingAfterQuitDoesNotFailInTheLogCallback()
        {
            StartGame();
            // Console.Error is swapped for a StringWriter, and restored in finally, so anything
            // the log callback writes to it can be inspected.
            TextWriter stderr = Console.Error;
            StringWriter captured = new StringWriter();
            Console.SetError(captured);
            try
            {
                // The managers are disposed before logging, and the log callback must not write
                // its failure message to the error stream.
                IManager.DisposeAll();
                Debug.Log("logged after quit");
            }
            finally { Console.SetError(stderr); }
            Assert.DoesNotContain("log callback failed", captured.ToString());
        }
    }
}
