// Stand-in for the Hippo ad-mediation SDK: no ad is ever loaded, shown or paid (IsLoadedAd answers
// false, show and hide calls show nothing). A test or a run tells it that an ad was shown anyway with
// HippoSDKAndroid.AdShown, and it then raises the clicked and closed callbacks that were registered,
// as the SDK does when a user watches an ad. sendEvent (analytics) keeps each event in sentEvents.
using System.Collections;
using System.Collections.Generic;
using NetEarnSDK;

public enum BannerPosition { TOP, BOTTOM }

public class HippoNativeExpressStyle
{
	public int radius;
}

public class HippoSDKBase
{
	public const string ADS_TYPE_REWARDED = "rewarded";
	public const string ADS_TYPE_NATIVEEXPRESS = "nativeexpress";
	public const string ADS_TYPE_INTERSTITIAL = "interstitial";

	public delegate void HippoAdLoaded(string adType, string hippoPlacementId);
	public delegate void HippoRewarded(string hippoPlacementId, string extraJson);
	public delegate void HippoAdError(string adType, string errorMessage);
	public delegate void HippoAdClosed(string adType, string hippoPlacementId, string extraJson);
	public delegate void HippoAdClicked(string adType, string hippoPlacementId);

	public static HippoAdLoaded onAdload;
	public static HippoRewarded onReward;
	public static HippoAdError onError;
	public static HippoAdClosed onClosed;
	public static HippoAdClicked onClicked;
}

public class HippoSDKAndroid : HippoSDKBase
{
	private static bool callbacksRegistered;

	/// <summary>Every analytics event sendEvent was given, oldest first, with a copy of its parameters.</summary>
	public static readonly List<KeyValuePair<string, Dictionary<string, string>>> sentEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void logMode() { }
	public static void setUserId(string userId) { }
	public static void setShouldVerifyRewarded() { }
	public static void initRewardedVideoAd(string[] placementIds) { }
	public static void initBannerAd(string[] placementIds) { }
	public static void initFullScreenVideoAd(string[] placementIds) { }
	public static void initNativeExpressAd(string[] placementIds, int width, int height, HippoNativeExpressStyle style) { }
	public static void setNativeExpressPosition(string placementId, int x, int y) { }

	/// <summary>From now on the SDK delivers its events to the onXxx delegates of HippoSDKBase.</summary>
	public static void registCallBack() { callbacksRegistered = true; }

	public static bool IsLoadedAd(string placementId) { return false; }
	public static void showVideoAd(string placementId) { }
	public static void showBannerAd(string placementId, BannerPosition position) { }
	public static void hideBannerAd(string placementId) { }
	public static void showNativeExpressAd(string placementId) { }
	public static void hideNativeExpressAd(string placementId) { }
	public static void showFullScreenVideoAd(string placementId) { }

	public static void sendEvent(string eventId, Dictionary<string, string> param)
	{
		sentEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventId, param == null ? null : new Dictionary<string, string>(param)));
	}

	/// <summary>
	/// Tells the SDK that an ad of this type (ADS_TYPE_*) was shown in this placement: when clicked,
	/// onClicked(adType, placementId) is raised first, then onClosed(adType, placementId, extraJson)
	/// with extraJson {"transCode": transCode}. Nothing is raised, and false is answered, until
	/// registCallBack has been called.
	/// </summary>
	public static bool AdShown(string adType, string placementId, string transCode, bool clicked = false)
	{
		if (!callbacksRegistered) return false;
		if (clicked && onClicked != null) onClicked(adType, placementId);
		Hashtable extra = new Hashtable();
		extra["transCode"] = transCode;
		if (onClosed != null) onClosed(adType, placementId, extra.toJson());
		return true;
	}
}
