/*
 * Bridges a Unity game to native Android services through one persistent MonoBehaviour reachable
 * by a static Instance. Awake grabs the current Android activity and reads version info from a
 * Java helper. Initial then sets up crash reporting and the share/login SDK, while HippoInitial
 * separately sets up ad placements and routes ad close and click events to Lua through MessageMgr.
 * Login runs as a chain: BindWechat stores loginAction and calls Authorize, native results come
 * back as JSON through _Callback, which dispatches by action code to OnAddAuthHandler, which
 * requests user info, and then to OnAddUserHandler, which finally invokes loginAction. Authorize
 * and GetUserInfo need shareSDKUtils, which only OnShareAwake creates.
 */
using NetEarnSDK;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using LitJson;
using cn.sharesdk.unity3d;
namespace ValsaTor
{
    public class SdkManager : MonoBehaviour,IWrap
    {
        /// <summary>
        /// Set in Awake, so Instance returns null before any SdkManager has awoken; if several
        /// exist, the last one to run Awake wins.
        /// </summary>
        private static SdkManager instance;

        /// <summary>
        /// Android handles obtained in Awake; currentActivity must be set before OnDeviceAwake
        /// passes it to the Java helper's Init.
        /// </summary>
        AndroidJavaClass unityPlayer;
        AndroidJavaObject currentActivity;
        AndroidJavaClass AppUtils;

        /// <summary>
        /// Filled from the Java helper during Awake, so they are valid from the first frame after
        /// it.
        /// </summary>
        public string VersionCode;
        public string VersionName;

        /// <summary>
        /// Becomes true only through LoadAdsAndRegisterCallback; until then CheckAdLoaded reports
        /// false for every placement.
        /// </summary>
        bool isAdsInited = false;

        /// <summary>
        /// PlayerPrefs key under which GetPhoneIMEI caches the device ID so every later call
        /// returns the same value.
        /// </summary>
        string DeviceIdKey = "DeviceIdKey";

        /// <summary>
        /// Hippo 激励视频任务ID
        /// </summary>
        private string AD_REWARD_REVIVE = "YOUR_HIPPO_REWARD_PLACEMENT_ID";

        /// <summary>
        /// Hippo  暂停页 普通banner
        /// </summary>
        private string AD_BANNER = "YOUR_HIPPO_BANNER_PLACEMENT_ID";

        /// <summary>
        /// Hippo  结算页 信息流
        /// </summary>
        private string AD_NATIVEEXPRESS = "YOUR_HIPPO_NATIVEEXPRESS_PLACEMENT_ID";

        /// <summary>
        /// Hippo  结算页 全屏广告
        /// </summary>
        private string AD_FULLSCREEN = "YOUR_HIPPO_FULLSCREEN_PLACEMENT_ID";

        /// <summary>
        /// Each list is replaced in HippoInitial with a one-element list holding the matching
        /// placement ID, then turned into arrays for the SDK init calls.
        /// </summary>
        List<string> hippoRewardVideoIds = new List<string>();
        List<string> hippoBannerIds = new List<string>();
        List<string> hippoNativeExpressIds = new List<string>();
        List<string> hippoFullScreenIds = new List<string>();

        public static SdkManager Instance
        {
            get
            {
                return instance;
            }
        }

      

        /// <summary>
        /// Order matters: instance is published first, the activity is fetched before OnDeviceAwake
        /// uses it, and the object is kept across scene loads so its callbacks stay alive.
        /// </summary>
        void Awake()
        {
            instance = this;

            //获取AndroidJavaClass类型unityPlayer
            unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            //获取当前Activity
            currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");


            LogHelper.Log("初始化currentActivity成功");

            OnDeviceAwake();

            DontDestroyOnLoad(this.gameObject);

        }

        /// <summary>
        /// Debug mode for crash reporting follows the game's devType on every platform, but the
        /// agent is only started and hooked into exceptions on mobile builds.
        /// </summary>
        public void Initial()
        {
            //BuglySDK 初始化
            BuglyAgent.ConfigDebugMode(GlobalSettings.Instance.Game.devType == DevType.Debug);
            if (Application.isMobilePlatform)
            {
                BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
                BuglyAgent.EnableExceptionHandler();
                // Only logs at error severity or above are reported automatically.
                BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogError);
            }

            // The share SDK setup runs on every platform, since it is not inside the mobile check
            // above.
            OnShareAwake();
        }


        public void Log(string msg)
        {
            LogHelper.Log(msg);
        }

        void OnDeviceAwake()
        {
            // The helper's Init must receive the activity before the version getters are called on
            // it.
            AppUtils = new AndroidJavaClass("com.tools.device.AppUtils");
            AppUtils.CallStatic("Init", currentActivity);
            VersionCode = AppUtils.CallStatic<string>("GetVersionCode");
            VersionName = AppUtils.CallStatic<string>("GetVersionName");
            LogHelper.Log("VersionCode :" + VersionCode);
            LogHelper.Log("VersionName :" + VersionName);
        }

        /// <summary>
        /// 生成假的设备ID
        /// </summary>
        /// <returns></returns>
        string GetFakeIMEI()
        {
            // A random string followed by the current timestamp, so two calls at different times
            // give different IDs.
            return HttpApiHelps.randomChat() + DateUtil.GetTimeStamp().ToString();
        }

        /// <summary>
        /// 获取设备ID  Android SystemInfo.deviceUniqueIdentifier 不稳定
        /// </summary>
        /// <returns></returns>
        public string GetPhoneIMEI()
        {
            // A cached ID wins, which keeps the value stable even though the system identifier may
            // change between runs.
            if (PlayerPrefs.HasKey(DeviceIdKey))
            {
                return PlayerPrefs.GetString(DeviceIdKey);
            }
            string deviceId ="";
            if (Application.isMobilePlatform)
            {
                deviceId = SystemInfo.deviceUniqueIdentifier;
                // System IDs that are empty or shorter than five characters, for example "abc",
                // are replaced with a generated one.
                if (deviceId == ""||deviceId.Length <5)
                {
                    deviceId = GetFakeIMEI();
                }
                PlayerPrefs.SetString(DeviceIdKey, deviceId);
            }
            else
            {
                // Outside mobile platforms no system identifier is read; a generated ID is stored
                // instead.
                deviceId = GetFakeIMEI();
            }
            PlayerPrefs.SetString(DeviceIdKey, deviceId);
            return deviceId;
        }

        /// <summary>
        /// Hippo 激励视频任务回调
        /// </summary>
        public delegate void HippoRewardedCallback();

        /// <summary>
        /// Hippo  广告关闭回调
        /// </summary>
        public delegate void HippoAdClosedCallback();


        private static HippoAdClosedCallback _closedCallback = null;
        public static HippoAdClosedCallback closedCallback { get { return _closedCallback; } set { _closedCallback = value; } }

        public static HippoRewardedCallback rewardedCallback = null;
        
        /// <summary>
        /// Must run after Awake and after GlobalSettings holds the user ID. It sets debug logging,
        /// the user ID and server-side reward verification, then calls the loader with result true,
        /// so ads are always marked initialized here.
        /// </summary>
        public void HippoInitial()
        {
            hippoRewardVideoIds = new List<string>() { AD_REWARD_REVIVE };
            hippoBannerIds = new List<string>() { AD_BANNER };
            hippoNativeExpressIds = new List<string>() { AD_NATIVEEXPRESS };
            hippoFullScreenIds = new List<string>() { AD_FULLSCREEN };

            LogHelper.Log("欢迎使用HippoAdSDK");
            if (GlobalSettings.Instance.Game.devType == DevType.Debug)
            {
                HippoSDKAndroid.logMode();//调试模式
            }
            HippoSDKAndroid.setUserId(GlobalSettings.Instance.Connection.UserId);//设置UserId
            HippoSDKAndroid.setShouldVerifyRewarded();//激励视频需要服务器验证

            LoadAdsAndRegisterCallback(true, "");
        }


        /// <summary>
        /// With result false it only records the flag and returns, so no ad is loaded and no
        /// callback is registered.
        /// </summary>
        void LoadAdsAndRegisterCallback(bool result, string msg)
        {
            LogHelper.Log(">>>>>>>>>>>聚合广告初始化结果Ads >>>>>>>>>>>> " + result);

            isAdsInited = result;
            if (!result)
                return;

            HippoSDKAndroid.initRewardedVideoAd(hippoRewardVideoIds.ToArray());//初始化激励视频

            HippoSDKAndroid.initBannerAd(hippoBannerIds.ToArray());//初始化Banner

            HippoSDKAndroid.initFullScreenVideoAd(hippoFullScreenIds.ToArray());

            //init state:the caller sets size with dp as unit. example width:320 height:180
            HippoNativeExpressStyle style = new HippoNativeExpressStyle();//设置自渲染样式
            style.radius = 20;//设置RoundCorner
            // The native-express ad spans the full screen width with a height of ceil(width ×
            // 0.695); for a 1080-pixel width that is ceil(750.6) = 751.
            HippoSDKAndroid.initNativeExpressAd(hippoNativeExpressIds.ToArray(), Screen.width, Mathf.CeilToInt(Screen.width * 0.695f), style);

            LogHelper.Log("Screen Safe x:  " + Screen.safeArea.x+ "  y: " + Screen.safeArea.y +
                " width :" + Screen.safeArea.width + "height :" + Screen.safeArea.height);
            // The vertical offset is half the screen height (integer division) plus the gap
            // outside the safe area; e.g. height 2340 with safe height 2260 gives 1170 + 80 =
            // 1250.
            HippoSDKAndroid.setNativeExpressPosition(AD_NATIVEEXPRESS, 0, Mathf.CeilToInt(Screen.height / 2+(Screen.height - Screen.safeArea.height)));//第二个参数是高度，第三个参数距离刘海距离
            // All five delegates are assigned before registCallBack below, so the SDK has every
            // handler in place when registration happens.
            HippoSDKBase.onAdload = AdLoaded;//视频加载完成
            HippoSDKBase.onReward = AdRewarded;//发放奖励
            HippoSDKBase.onError = AdError;//错误回调
            HippoSDKBase.onClosed = AdClosed;//关闭广告，
            HippoSDKBase.onClicked = AdClicked;//点击,未作处理

            HippoSDKAndroid.registCallBack();//注册回调,在切换场景时销毁SDK，包括回调,不再接受回调
        }

        /// <summary>
        /// Asks the SDK about a placement only once ads are initialized; before that it returns
        /// false without touching the SDK.
        /// </summary>
        public bool CheckAdLoaded(string id)
        {
            if (!isAdsInited)
                return false;
            //视频状态判断
            return HippoSDKAndroid.IsLoadedAd(id);
        }

        /// <summary>
        /// Shows the rewarded video only when asked to and already loaded; passing false does
        /// nothing, since this ad has no hide call.
        /// </summary>
        public void ShowRewardVideoAds(bool value)
        {
            LogHelper.Log(" 观看激励视频广告  : " + value);
            if (value &&  CheckAdLoaded(AD_REWARD_REVIVE))
                HippoSDKAndroid.showVideoAd(AD_REWARD_REVIVE);
        }

        /// <summary>
        /// Banner is pinned to the bottom; false hides it rather than doing nothing.
        /// </summary>
        public void ShowBannerAds(bool value)
        {
            if (value)
                HippoSDKAndroid.showBannerAd(AD_BANNER, BannerPosition.BOTTOM);
            else
                HippoSDKAndroid.hideBannerAd(AD_BANNER);
        }

        /// <summary>
        /// Toggles the single native-express placement that was positioned during ad
        /// initialization.
        /// </summary>
        public void ShowNativeExpressAds(bool value)
        {
            LogHelper.Log(" 观看信息流广告  : " + value);
            if (value)
                HippoSDKAndroid.showNativeExpressAd(AD_NATIVEEXPRESS);//显示
            else
                HippoSDKAndroid.hideNativeExpressAd(AD_NATIVEEXPRESS);//隐藏
        }

        /// <summary>
        /// Only the true case acts; false leaves any full-screen ad as it is.
        /// </summary>
        public void ShowFullScreenAds(bool value)
        {
            LogHelper.Log(" 观看全屏广告  : " + value);
            if (value)
                HippoSDKAndroid.showFullScreenVideoAd(AD_FULLSCREEN);
        }



        void AdLoaded(string adType, string hippoPlacementId)
        {
            LogHelper.Log("hippo_sdk : adloaded|" + adType + "|" + hippoPlacementId);
        }

        /// <summary>
        /// Only logs; the game learns about a finished rewarded video through the close message
        /// sent from AdClosed.
        /// </summary>
        void AdRewarded(string hippoPlacementId, string extraJson)
        {
            //奖励发放
            LogHelper.Log("hippo_sdk : adRewarded|" + hippoPlacementId + ", extraJson:" + extraJson);
        }
        void AdError(string adType, string errorMessage)
        {
            //错误回调
            LogHelper.Log("hippo_sdk : AdError|" + errorMessage);
        }
        /// <summary>
        /// Turns a close event into an "E_CLOSE_ADS" Lua message whose code is 0 for rewarded, 1
        /// for native express and 2 for interstitial, followed by the transCode from extraJson; any
        /// other ad type sends nothing.
        /// </summary>
        void AdClosed(string adType, string hippoPlacementId, string extraJson)
        {
            //广告关闭回调
            LogHelper.Log("hippo_sdk : AdClosed|" + hippoPlacementId + ", extraJson:" + extraJson);

            // extraJson is decoded with the ad SDK's JSON parser into a Hashtable, from which only
            // "transCode" is read.
            Hashtable hash = (Hashtable)NetEarnSDK.MiniJSON.jsonDecode(extraJson);

            if (adType == HippoSDKBase.ADS_TYPE_REWARDED)
            {
                IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, "E_CLOSE_ADS", 0, hash["transCode"]);
            }
            else if (adType == HippoSDKBase.ADS_TYPE_NATIVEEXPRESS)
            {
                IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, "E_CLOSE_ADS", 1, hash["transCode"]);
            }
            else if (adType == HippoSDKBase.ADS_TYPE_INTERSTITIAL)
            {
                IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, "E_CLOSE_ADS", 2, hash["transCode"]);
            }

        }
        /// <summary>
        /// Same type-to-code mapping as AdClosed (0, 1, 2) but sends "E_CLICK_ADS" without a
        /// transCode.
        /// </summary>
        void AdClicked(string adType, string hippoPlacementId)
        {
            //广告点击回调
            LogHelper.Log("hippo_sdk : AdClicked|" + adType + "|" + hippoPlacementId);

            if (adType == HippoSDKBase.ADS_TYPE_REWARDED)
            {
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_CLICK_ADS", 0);
            }
            else if (adType == HippoSDKBase.ADS_TYPE_NATIVEEXPRESS)
            {
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_CLICK_ADS", 1);
            }
            else if (adType == HippoSDKBase.ADS_TYPE_INTERSTITIAL)
            {
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_CLICK_ADS", 2);
            }
        }
        #region ShareSdk

        /// <summary>
        /// Signature shared by all share SDK handlers: the request ID, success/fail/cancel state,
        /// platform and the response table, which is null for cancels.
        /// </summary>
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        private string appKey = "YOUR_SHARESDK_APP_KEY";
        private string appSecret = "YOUR_SHARESDK_APP_SECRET";

        private string AppID = "YOUR_WECHAT_APP_ID";
        private string AppSecret = "YOUR_WECHAT_APP_SECRET";

        /// <summary>
        /// Reports only whether OnShareAwake has finished, not the ad or crash setup.
        /// </summary>
        public bool IsInitedAll { get { return isShareInited; } }
        /// <summary>
        /// Dispatchers below skip any handler that is null; OnShareAwake assigns the auth and
        /// user-info ones.
        /// </summary>
        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler; //显示个人信息 回调
        public EventHandler getFriendsHandler;

        public EventHandler followFriendHandler;

        /// <summary>
        /// Incremented before each request, so the first request gets ID 1 and every request ID
        /// returned is unique for this object's lifetime.
        /// </summary>
        int reqID;

        private bool isShareInited = false;

        private DevInfoSet devInfo;
        public ShareSDKImpl shareSDKUtils;

        /// <summary>
        /// Assignment, so a new handler replaces the previous one instead of being added to it.
        /// </summary>
        public void AddAuthHandler(EventHandler handler)
        {
            authHandler = handler;
        }

        public void AddUserHandler(EventHandler handler)
        {
            showUserHandler = handler;
        }

        /// <summary>
        /// Builds a Hashtable that maps each configured platform's integer type to a table of its
        /// field values as strings, then initializes the share SDK and hands it that table.
        /// DevInfoSet fields left null are skipped, so here only the WeChat entry is built.
        /// </summary>
        public void OnShareAwake()
        {
            devInfo = new DevInfoSet();
            devInfo.wechat = new WeChat();
            devInfo.wechat.AppId = AppID;
            devInfo.wechat.AppSecret = AppSecret;

            Type devInfoType = devInfo.GetType();
            Hashtable platformConfigs = new Hashtable();

            FieldInfo[] devInfoFields = devInfoType.GetFields();
            foreach (FieldInfo devInfoField in devInfoFields)
            {
                // The cast expects every public field of DevInfoSet to hold a DevInfo.
                DevInfo info = (DevInfo)devInfoField.GetValue(devInfo);
                if (info != null)
                {
                    // The platform key is read by reflection from a public field named "type" on
                    // the concrete DevInfo.
                    int platformType = (int)info.GetType().GetField("type").GetValue(info);
                    FieldInfo[] infoFields = info.GetType().GetFields();

                    Hashtable platformConfig = new Hashtable();
                    foreach (FieldInfo field in infoFields)
                    {
                        // Fields whose name is a suffix of "type", such as "type" itself, are left
                        // out of the per-platform table.
                        if (!"type".EndsWith(field.Name))
                        {
                            // Flag-like fields are lowercased, so a bool true stored as "True" by
                            // Convert.ToString is sent as "true"; other values keep their text as
                            // is.
                            if ("Enable".EndsWith(field.Name) || "ShareByAppClient".EndsWith(field.Name)
                                || "BypassApproval".EndsWith(field.Name) || "WithShareTicket".EndsWith(field.Name))
                                platformConfig.Add(field.Name, Convert.ToString(field.GetValue(info)).ToLower());
                            else
                                platformConfig.Add(field.Name, Convert.ToString(field.GetValue(info)));
                        }
                    }
                    // Hashtable.Add throws if two configured platforms report the same type value.
                    platformConfigs.Add(platformType, platformConfig);
                }
            }

            // The implementation is bound to this GameObject and initialized with the app key and
            // secret before the platform table is pushed to it.
            shareSDKUtils = new AndroidImpl(this.gameObject);
            shareSDKUtils.InitSDK(appKey, appSecret);
            shareSDKUtils.PrepareLoopShare();
            shareSDKUtils.setChannelId();
            shareSDKUtils.SetPlatformConfig(platformConfigs);

            // Wires the login chain: auth success triggers GetUserInfo, and the user-info result
            // reaches loginAction.
            AddAuthHandler(OnAddAuthHandler);
            AddUserHandler(OnAddUserHandler);

            // Set last, so IsInitedAll stays false if any step above throws.
            isShareInited = true;

        }

        /// <summary>
        /// 游客登录
        /// </summary>
        /// <param name="action"></param>
        void AuthByVisitor(Action<Hashtable, bool> action = null)
        {
            // Guest login never calls out: it immediately reports success with a fixed nickname
            // and avatar URL.
            Hashtable temp = new Hashtable();
            temp.Add("headimgurl", "http://assets.example/headimg.jpg");
            temp.Add("nickname", "游客9527");
            action?.Invoke(temp, true);
        }

        /// <summary>
        /// 调用获取微信信息
        /// </summary>
        /// <param name="action"></param>
        void BindWechat(Action<Hashtable, bool> action = null)
        {
            // The action is stored before authorizing because the result arrives later through
            // OnAddUserHandler; a second call before then overwrites the first action.
            loginAction = action;
            Authorize(PlatformType.WeChat);
        }



        Action<Hashtable, bool> loginAction;

        /// <summary>
        /// Filled by TryBindWechat or TryBindGuest from whichever keys the login data contains.
        /// </summary>
        [HideInInspector]
        public string nickname, unionid, openid, headimgurl;

        /// <summary>
        /// Starts the download coroutine and ends at once. On success the bytes are saved locally
        /// as "Head.jpg", the game settings' HeadUrl is set to that file name and the settings are
        /// saved.
        /// </summary>
        IEnumerator BindCallback(string headImageUrl, Action<bool> callback)
        {
            Action<byte[]> act = (byte[] bytes) => {
                LogHelper.Log("下载头像成功，开始保存到本地");
                IManager<AssetMgr>.Instance.SaveLocalTexture(bytes, "Head.jpg");
                GlobalSettings.Instance.Game.HeadUrl = "Head.jpg";
                GlobalSettings.Save();
                LogHelper.Log("保存到本地成功");
            };
            // The tool's finished flag is cleared before the download starts so callers polling it
            // wait for this download.
            IManager<WWWTools>.Instance.IsFinished = false;
            StartCoroutine(IManager<WWWTools>.Instance.DowdLoad(headImageUrl, act, callback));
            yield break;
        }

        public void DownloadHeadToLocal(Action<bool> callback)
        {
            LogHelper.Log("开始下载头像");
            // The URL comes from the connection settings, not from the headimgurl field filled
            // during login.
            StartCoroutine(BindCallback(GlobalSettings.Instance.Connection.HeadUrl,callback));
        }

        public void TryBindWechat(Action<bool> callback)
        {
            BindWechat((Hashtable data, bool result) =>
            {
                if (result)
                {
                    // A successful bind sends event "10003" with no parameters, which SendEvent
                    // turns into the placeholder pair unparam/0.
                    Instance.SendEvent("10003",new string[] { });//绑定
                    LogHelper.Log("微信获取用户信息成功");
                    if (data.Contains("nickname"))
                        nickname = (string)data["nickname"];
                    if (data.Contains("unionid"))
                        unionid = (string)data["unionid"];
                    if (data.Contains("openid"))
                        openid = (string)data["openid"];
                    if (data.Contains("headimgurl"))
                        headimgurl = (string)data["headimgurl"];
                    
                    if (callback!=null)
                        callback(true);
                }
                else
                {
                    if (callback != null)
                        callback(false);
                }

            });
        }

        /// <summary>
        /// Guest data carries only nickname and headimgurl, so unionid and openid keep whatever
        /// values they had.
        /// </summary>
        public void TryBindGuest(Action<bool> callback)
        {
            AuthByVisitor((Hashtable data, bool result) =>
            {
                if (result)
                {
                    LogHelper.Log("游客用户信息成功");
                    if (data.Contains("nickname"))
                        nickname = (string)data["nickname"];
                    if (data.Contains("headimgurl"))
                        headimgurl = (string)data["headimgurl"];
                    if (callback != null)
                        callback(true);
                }
                else
                {
                    if (callback != null)
                        callback(false);
                }
            });
        }


        /// <summary>
        /// Success moves to the user-info request and keeps loginAction for that step; fail and
        /// cancel report false to loginAction but leave it assigned.
        /// </summary>
        void OnAddAuthHandler(int reqID, ResponseState state, PlatformType type, Hashtable data)
        {
            if (state == ResponseState.Success)
            {
                LogHelper.Log("微信授权成功,请求用户信息");
                GetUserInfo(PlatformType.WeChat);
            }
            else if (state == ResponseState.Fail)
            {
                // On failure the response table is read for "error_code" and "error_msg".
                LogHelper.LogError("fail! error code = " + data["error_code"] + "; error msg = " + data["error_msg"]);
                if (loginAction != null)
                    loginAction(null, false);
            }
            else if (state == ResponseState.Cancel)
            {
                LogHelper.LogError("cancel !");
                if (loginAction != null)
                { 
                    loginAction(null, false);
                }
            }
        }

        /// <summary>
        /// On success the raw user data table goes to loginAction, which is then cleared so a later
        /// user-info response cannot reach it.
        /// </summary>
        void OnAddUserHandler(int reqID, ResponseState state, PlatformType type, Hashtable data)
        {
            if (state == ResponseState.Success)
            {
                LogHelper.Log("用户信息获取成功,执行回调："+(loginAction != null));
                if (loginAction != null)
                {
                    loginAction(data, true);
                }
                loginAction = null;

            }
            else if (state == ResponseState.Fail)
            {
                // Failure tables here are read for "stack" and "msg" instead of the auth error
                // keys.
                LogHelper.LogError("fail! throwable stack = " + data["stack"] + "; error msg = " + data["msg"]);
                if (loginAction != null)
                    loginAction(null, false);
            }
            else if (state == ResponseState.Cancel)
            {
                LogHelper.LogError("cancel !");
                if (loginAction != null)
                {
                    loginAction(null, false);
                }
            }
        }

        /// <summary>
        /// 授权 请求TOken信息 Callback
        /// </summary>
        /// <param name="platform">Platform.</param>
        public int Authorize(PlatformType platform)
        {
            // Returns the same ID that the native request carries, so results from _Callback can
            // be matched to it.
            reqID++;
            shareSDKUtils.Authorize(reqID, platform);
            return reqID;
        }


        public int GetUserInfo(PlatformType platform)
        {
            reqID++;
            shareSDKUtils.GetUserInfo(reqID, platform);
            return reqID;
        }
        /// <summary>
        /// _Callback
        /// </summary>
        /// <param name="data">Data.</param>

        void _Callback(string data)
        {
            // Decodes a native JSON result and routes it by status: 1 to OnComplete, 2 to OnError,
            // 3 to OnCancel; any other status is ignored. For example status 1 with action 8 ends
            // in showUserHandler with Success.
            if (data == null)
            {
                return;
            }
            Hashtable objects = (Hashtable)MiniJSON_SHARESDK.jsonDecode(data);
            if (objects == null || objects.Count <= 0)
            {
                return;
            }
            // Convert.ToInt32 of a missing key returns 0, so a message without "status" falls
            // through the switch and is dropped.
            int status = Convert.ToInt32(objects["status"]);
            // This local reqID shadows the field and carries the ID echoed back by the native
            // side.
            int reqID = Convert.ToInt32(objects["reqID"]);
            PlatformType type = (PlatformType)Convert.ToInt32(objects["platform"]);
            int action = Convert.ToInt32(objects["action"]);
            switch (status)
            {
                case 1:
                    Console.WriteLine(data);
                    Hashtable res = (Hashtable)objects["res"];
                    OnComplete(reqID, type, action, res);
                    break;
                case 2:
                    Console.WriteLine(data);
                    Hashtable throwable = (Hashtable)objects["res"];
                    OnError(reqID, type, action, throwable);
                    break;
                case 3:
                    OnCancel(reqID, type, action);
                    break;
            }
        }


        /// <summary>
        /// Maps action codes to handlers: 1 auth, 2 friends list, 6 follow, 8 user info, 9 share;
        /// each gets Fail with the error table, and unknown codes are dropped.
        /// </summary>
        public void OnError(int reqID, PlatformType platform, int action, Hashtable throwable)
        {
            switch (action)
            {
                case 1:
                    {
                        if (authHandler != null)
                            authHandler(reqID, ResponseState.Fail, platform, throwable);
                        return;
                    }
                case 2:
                    {
                        if (getFriendsHandler != null)
                            getFriendsHandler(reqID, ResponseState.Fail, platform, throwable);
                        return;
                    }
                case 6:
                    {
                        if (followFriendHandler != null)
                            followFriendHandler(reqID, ResponseState.Fail, platform, throwable);
                        return;
                    }
                case 8:
                    {
                        if (showUserHandler != null)
                            showUserHandler(reqID, ResponseState.Fail, platform, throwable);
                        return;
                    }
                case 9:

                    if (shareHandler != null)
                        shareHandler(reqID, ResponseState.Fail, platform, throwable);
                    return;
                default:
                    return;
            }
        }


        /// <summary>
        /// Same action-code mapping as OnError but reports Success with the result table.
        /// </summary>
        public void OnComplete(int reqID, PlatformType platform, int action, Hashtable res)
        {

            switch (action)
            {
                case 1:
                    {
                        if (authHandler != null)
                            authHandler(reqID, ResponseState.Success, platform, res);
                        return;
                    }
                case 2:
                    {
                        if (getFriendsHandler != null)
                            getFriendsHandler(reqID, ResponseState.Success, platform, res);
                        return;
                    }
                case 6:
                    {
                        if (followFriendHandler != null)
                            followFriendHandler(reqID, ResponseState.Success, platform, res);
                        return;
                    }
                //用户信息 回调
                case 8:
                    {
                        if (showUserHandler != null)
                            showUserHandler(reqID, ResponseState.Success, platform, res);
                        return;
                    }
                case 9:

                    if (shareHandler != null)
                        shareHandler(reqID, ResponseState.Success, platform, res);
                    return;
                default:
                    return;
            }

        }


        /// <summary>
        /// 发送刷新token
        /// </summary>
        /// <param name="token">Token.</param>
        public void sendWXRefreshTokenMethod(String token)
        {
            // Passes the token straight to the share SDK implementation; needs OnShareAwake to
            // have run first.
            shareSDKUtils.sendWXRefreshToken(token);
        }

        /// <summary>
        /// 刷新参数
        /// </summary>
        /// <param name="uid">Uid.</param>
        /// <param name="token">Token.</param>
        public void sendWXRequestTokenMehtod(String uid, String token)
        {
            shareSDKUtils.sendWXRequestToken(uid, token);
        }

        /// <summary>
        /// Same action-code mapping again, reporting Cancel with a null table, so handlers must not
        /// index data on cancel.
        /// </summary>
        public void OnCancel(int reqID, PlatformType platform, int action)
        {
            switch (action)
            {
                case 1:
                    {
                        if (authHandler != null)
                            authHandler(reqID, ResponseState.Cancel, platform, null);
                        return;
                    }
                case 2:
                    {
                        if (getFriendsHandler != null)
                            getFriendsHandler(reqID, ResponseState.Cancel, platform, null);
                        return;
                    }
                case 6:
                    {
                        if (followFriendHandler != null)
                            followFriendHandler(reqID, ResponseState.Cancel, platform, null);
                        return;
                    }
                //用户信息 回调
                case 8:
                    {
                        if (showUserHandler != null)
                            showUserHandler(reqID, ResponseState.Cancel, platform, null);
                        return;
                    }
                case 9:

                    if (shareHandler != null)
                        shareHandler(reqID, ResponseState.Cancel, platform, null);
                    return;
                default:
                    return;
            }
        }
        #endregion

        #region Umeng

        private bool isUmengInited = false;
        void OnUmengAwake()
        {
            isUmengInited = true;
        }

        #region Message_To_Umeng
        /// <summary>
        /// Sends an analytics event through the ad SDK. In debug builds it logs first; off mobile
        /// platforms it returns before sending anything.
        /// </summary>
        public void SendEvent(string eventId,string[] param)
        {
            if (GlobalSettings.Instance.Game.devType == DevType.Debug)
                LogHelper.Log(string.Format("客户端友盟打点：EventId[{0} ParamLength[{1}]]", eventId, param == null ? 0 : param.Length));


            if (!Application.isMobilePlatform) return;


            Dictionary<string, string> paramDic = new Dictionary<string, string>();
            // Null or empty parameters become the single pair unparam → "0".
            if (param == null || param.Length == 0)
            {
                param = new string[2];
                param[0] = "unparam";
                param[1] = (0).ToString();
            }
            if (param != null && param.Length>0)
            {
                // Parameters are read as key/value pairs; an odd trailing key gets an empty value,
                // so {"a","1","b"} gives a→1 and b→"". A repeated key makes Dictionary.Add throw.
                for (int i = 0; i < param.Length; i+=2)
                {
                    if (param.Length>i+1)
                    {
                        paramDic.Add(param[i], param[i+1]);
                    }
                    else
                    {
                        paramDic.Add(param[i], "");
                    }
                }
            }

            HippoSDKAndroid.sendEvent(eventId,paramDic);
        }

        #endregion
        #endregion
    }
}
