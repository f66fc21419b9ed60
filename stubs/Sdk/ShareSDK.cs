// Stand-in for ShareSDK's Unity plugin (cn.sharesdk.unity3d) as used for WeChat sign-in: a sign-in
// service that answers Authorize and GetUserInfo at once, the way the phone plugin does, with a JSON
// message sent by name to the "_Callback" method of the GameObject it was made with
// ({"status","reqID","platform","action","res"}; status 1 success, 2 error, 3 cancel; action 1
// authorize, 8 user info). The user is made from the platform and the app keys. When
// AndroidImpl.cancelSignIn is set the user cancels every request instead.
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using NetEarnSDK;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType { WeChat = 22 }

	public class DevInfo { }

	public class WeChat : DevInfo
	{
		public int type = (int)PlatformType.WeChat;
		public string AppId;
		public string AppSecret;
	}

	public class DevInfoSet
	{
		public WeChat wechat;
	}

	/// <summary>JSON text to Hashtable, ArrayList, long or double, string, bool and null; null for text that is not JSON.</summary>
	public static class MiniJSON_SHARESDK
	{
		public static object jsonDecode(string json) { return MiniJSON.jsonDecode(json); }
	}

	public abstract class ShareSDKImpl
	{
		public abstract void InitSDK(string appKey, string appSecret);
		public abstract void PrepareLoopShare();
		public abstract void setChannelId();
		public abstract void SetPlatformConfig(Hashtable configs);
		public abstract void Authorize(int reqID, PlatformType platform);
		public abstract void GetUserInfo(int reqID, PlatformType platform);
		public abstract void sendWXRefreshToken(string token);
		public abstract void sendWXRequestToken(string uid, string token);
	}

	public class AndroidImpl : ShareSDKImpl
	{
		/// <summary>The user cancels each request (status 3) while this is set.</summary>
		public static bool cancelSignIn;

		private const int Success = 1, Error = 2, Cancel = 3;
		private const int ActionAuthorize = 1, ActionUserInfo = 8;

		private readonly GameObject receiver;
		private readonly string receiverName;
		private string appKey;
		private Hashtable configs = new Hashtable();

		public AndroidImpl(GameObject receiver)
		{
			this.receiver = receiver;
			receiverName = receiver.name;
		}

		public override void InitSDK(string appKey, string appSecret) { this.appKey = appKey; }
		public override void PrepareLoopShare() { }
		public override void setChannelId() { }
		/// <summary>Keyed by the platform number, each value the platform's settings (AppId, AppSecret).</summary>
		public override void SetPlatformConfig(Hashtable configs) { this.configs = configs ?? new Hashtable(); }
		public override void sendWXRefreshToken(string token) { }
		public override void sendWXRequestToken(string uid, string token) { }

		public override void Authorize(int reqID, PlatformType platform)
		{
			Hashtable user = User(platform);
			if (user == null) { Answer(reqID, platform, ActionAuthorize, Error, Failure(platform)); return; }
			Hashtable res = new Hashtable();
			res["openid"] = user["openid"];
			res["unionid"] = user["unionid"];
			res["token"] = Hex(user["openid"] + "|token").Substring(0, 24);
			Answer(reqID, platform, ActionAuthorize, cancelSignIn ? Cancel : Success, res);
		}

		public override void GetUserInfo(int reqID, PlatformType platform)
		{
			Hashtable user = User(platform);
			Answer(reqID, platform, ActionUserInfo, user == null ? Error : cancelSignIn ? Cancel : Success, user ?? Failure(platform));
		}

		/// <summary>The user of this app on that platform: openid from the app keys and the platform's AppId, unionid from the app key alone; null when InitSDK or the platform's config is missing.</summary>
		private Hashtable User(PlatformType platform)
		{
			Hashtable config = configs[(int)platform] as Hashtable;
			if (appKey == null || config == null) return null;
			string openid = "o" + Hex(appKey + "|" + config["AppId"] + "|" + (int)platform).Substring(0, 27);
			string unionid = "u" + Hex(appKey + "|" + (int)platform).Substring(0, 27);
			Hashtable user = new Hashtable();
			user["openid"] = openid;
			user["unionid"] = unionid;
			user["nickname"] = platform + "User" + openid.Substring(openid.Length - 6);
			user["headimgurl"] = "http://127.0.0.1/sharesdk/" + platform + "/" + openid + "/head.jpg";
			return user;
		}

		private Hashtable Failure(PlatformType platform)
		{
			string msg = appKey == null ? "InitSDK was not called" : "no config for platform " + platform;
			Hashtable res = new Hashtable();
			res["error_code"] = -1;
			res["error_msg"] = msg;
			res["msg"] = msg;
			res["stack"] = "";
			return res;
		}

		/// <summary>Sends the answer as the plugin's UnitySendMessage does: to the GameObject found by name (or the one given, when none is found).</summary>
		private void Answer(int reqID, PlatformType platform, int action, int status, Hashtable res)
		{
			Hashtable msg = new Hashtable();
			msg["status"] = status;
			msg["reqID"] = reqID;
			msg["platform"] = (int)platform;
			msg["action"] = action;
			if (status != Cancel) msg["res"] = res;
			GameObject target = GameObject.Find(receiverName);
			if (target == null) target = receiver;
			if (target != null) target.SendMessage("_Callback", msg.toJson());
		}

		private static string Hex(string s) { return System.Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s))); }
	}
}
