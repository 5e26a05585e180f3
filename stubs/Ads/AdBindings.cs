// Stand-in for the Android ad SDK bindings (Baidu, GDT, Mi, Google Mobile Ad): every call prints
// "[ad] <Type>.<Method> <args>" and shows nothing.
using System;
using UnityEngine;

public enum BaiduMobAdPosition { Middle, Left, Right, Center, TopLeft, TopRight, TopMiddle }

public enum GDTMobAdPosition { Middle, Left, Right, Center, TopLeft, TopRight, TopMiddle }

public enum GADBannerSize { BANNER }

static class AdLog
{
	public static void Print(string call, params object[] args)
	{
		Debug.Log("[ad] " + call + (args.Length > 0 ? " " + string.Join(" ", args) : string.Empty));
	}
}

public static class BaiduMobBindingAndroid
{
	public static void InitBannerAd(string appId, string appSpec, BaiduMobAdPosition position, string placeId) { AdLog.Print("BaiduMobBindingAndroid.InitBannerAd", appId, appSpec, position, placeId); }
	public static void ShowBanner() { AdLog.Print("BaiduMobBindingAndroid.ShowBanner"); }
	public static void DestroyBanner() { AdLog.Print("BaiduMobBindingAndroid.DestroyBanner"); }
	public static void InterstitialAdSetUp(string appId, string appSpec, string placeId) { AdLog.Print("BaiduMobBindingAndroid.InterstitialAdSetUp", appId, appSpec, placeId); }
	public static void ShowInterstitialAd() { AdLog.Print("BaiduMobBindingAndroid.ShowInterstitialAd"); }
}

public static class GDTMobBingingAndroid
{
	public static void InitBannerAd(string appKey, string placeId, GDTMobAdPosition position) { AdLog.Print("GDTMobBingingAndroid.InitBannerAd", appKey, placeId, position); }
	public static void ShowBanner() { AdLog.Print("GDTMobBingingAndroid.ShowBanner"); }
	public static void DestroyBanner() { AdLog.Print("GDTMobBingingAndroid.DestroyBanner"); }
	public static void InterstitialAdSetUp(string appKey, string placeId) { AdLog.Print("GDTMobBingingAndroid.InterstitialAdSetUp", appKey, placeId); }
	public static void ShowInterstitialAd() { AdLog.Print("GDTMobBingingAndroid.ShowInterstitialAd"); }
}

public static class MiMobBingingAndroid
{
	public static void InitAds(string appId) { AdLog.Print("MiMobBingingAndroid.InitAds", appId); }
	public static void InitBannerAd(string appId, string placeId, GDTMobAdPosition position) { AdLog.Print("MiMobBingingAndroid.InitBannerAd", appId, placeId, position); }
	public static void ShowBanner() { AdLog.Print("MiMobBingingAndroid.ShowBanner"); }
	public static void DestroyBanner() { AdLog.Print("MiMobBingingAndroid.DestroyBanner"); }
	public static void InterstitialAdSetUp(string appId, string placeId) { AdLog.Print("MiMobBingingAndroid.InterstitialAdSetUp", appId, placeId); }
	public static void ShowInterstitialAd() { AdLog.Print("MiMobBingingAndroid.ShowInterstitialAd"); }
}

public class GoogleMobileAdBanner
{
	public TextAnchor anchor;
	public GADBannerSize size;
}

public static class GoogleMobileAd
{
	/// <summary>
	/// No call in this stub ever raises these four events, so handlers waiting for an interstitial
	/// to load or close never run. The plugin itself raises them as an interstitial loads, fails,
	/// opens and closes.
	/// </summary>
	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialFailedLoading;
	public static event Action OnInterstitialOpened;
	public static event Action OnInterstitialClosed;

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		AdLog.Print("GoogleMobileAd.CreateAdBanner", anchor, size);
		return new GoogleMobileAdBanner { anchor = anchor, size = size };
	}

	public static void StartInterstitialAd() { AdLog.Print("GoogleMobileAd.StartInterstitialAd"); }
	public static void LoadInterstitialAd() { AdLog.Print("GoogleMobileAd.LoadInterstitialAd"); }
}
