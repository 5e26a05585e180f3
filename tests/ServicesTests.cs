/*
 * Tests the scenes that reach outside the game: the parents zone web view and its links, the app
 * config loader fed by a local HTTP server, the ad page behind the parent gate, the network help
 * page, and the banner and interstitial rotation. Loads and web replies finish in real time, so
 * WaitUntil runs game time until a condition holds. Ads loads the ad scene several times within
 * one test, and the rotation carries over from load to load, so each result depends on the calls
 * before it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using SA.IOSNative.StoreKit;
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	// Loads and requests finish on the wall clock: run game time until done (bounded).
	static void WaitUntil(Func<bool> done)
	{
		// Each pass runs 0.1 s of game time and sleeps 20 ms. After 20 s of wall clock it returns
		// without failing, which leaves the next assertion to fail.
		for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20)) Play("wait 0.1");
	}

	// The sum the open parent gate asks.
	static int GateAnswer()
	{
		// Reads the newest dialog line, so "3 + 4 = ?" gives 7. With no dialog, FindLast returns
		// null and Regex.Match throws; a dialog without a sum makes int.Parse throw.
		var m = Regex.Match(Engine.Output.FindLast(l => l.StartsWith("[dialog]")), @"(\d+) \+ (\d+) = \?");
		return int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[2].Value);
	}

	static UniWebView WebView() { return Find("ParentsZoneSceneControl").GetComponent<UniWebView>(); }

	[Fact]
	public void ParentsZoneLoadsItsLinkShowsBannersOnFailureAndTheViewOnSuccess()
	{
		Play("load ParentsZone");
		string ln = GlobalVariable.GetOSLanguageSuffix();
		// The ln parameter drops the suffix's first character, while the title sprite uses the
		// whole suffix.
		Assert.Equal("http://parents-zone.example/index.php?c=parentsZone&m=home&ln=" + ln.Substring(1) + "&os=ipad&appId=YOUR_APPLE_APP_ID", WebView().url);
		Assert.Equal("title" + ln, Find("title").GetComponent<tk2dSprite>().CurrentSpriteName);
		WaitUntil(() => Find("banners") != null);
		Assert.NotNull(Find("Banner1Click"));
		// A local HTML file gives a load that succeeds, which removes the banners and shows the
		// view. The file is deleted once loaded, and the check below compares only the URI string.
		string page = Path.Combine(Path.GetTempPath(), "parents-" + Guid.NewGuid() + ".html");
		File.WriteAllText(page, "<html></html>");
		WebView().url = new Uri(page).AbsoluteUri;
		Play("tap ReLoadPage");
		WaitUntil(() => Find("banners") == null);
		File.Delete(page);
		Assert.True(Printed("[webview] show " + new Uri(page).AbsoluteUri));
		Play("tap FeedBack", "wait 0.5");
		Assert.Equal("Feedback", Application.loadedLevelName);
	}

	[Fact]
	public void ParentsZoneOpensTheLinksOfPageAndButtonsAsksBeforeBuyingAndLeavesTheStoreOnBack()
	{
		Play("load ParentsZone", "wait 0.2", "send ParentsZoneSceneControl ReceivedMessage uniwebview://goToUrl?uri=a.example/x",
			"send ParentsZoneSceneControl ReceivedMessage uniwebview://goToUrls?uri=b.example",
			"send ParentsZoneSceneControl ReceivedMessage uniwebview://goToAppStore?appId=42", "tap RateUs", "tap GoToHomePage", "tap ShowLockAction", "answer No");
		Assert.StartsWith("[dialog] " + GameUtility.LocalizedString("title1"), Engine.Output.FindLast(l => l.StartsWith("[dialog]")));
		Play("tap ShowLockAction", "answer Yes");
		Assert.Equal("[dialog] " + GameUtility.LocalizedString("alert") + ": " + GameUtility.LocalizedString("alertText1") + " [" + GameUtility.LocalizedString("close") + "]", Engine.Output.FindLast(l => l.StartsWith("[dialog]")));
		Assert.True(Printed("[url] http://a.example/x") && Printed("[url] https://b.example") && Printed("[url] itms-apps://itunes.com/app/id42"));
		Assert.True(Printed("[url] itms-apps://itunes.apple.com/app/idYOUR_APPLE_APP_ID") && Printed("[url] http://www.galrolix.example") && Printed("Yes"));
		PaymentManager.Instance.LoadStore();
		Play("wait 0.2");
		Assert.Contains(Engine.Output, l => l.StartsWith("[dialog] StoreKit Init Failed"));
		Play("send ParentsZoneSceneControl CloseView", "tap OnBack", "wait 0.5");
		Assert.True(Application.loadedLevelName == "Home" && Printed("[webview] hide"));
		// Clearing the output lets the check below see only the second LoadStore, made from Home
		// after the view was hidden.
		Engine.Output.Clear();
		PaymentManager.Instance.LoadStore();
		Play("wait 0.2");
		Assert.DoesNotContain(Engine.Output, l => l.StartsWith("[dialog]"));
	}

	// A new run whose loader asks url: no loader kept yet, and Home's prefab pointed at url before Start.
	static void RunLoaderAgainst(string url)
	{
		// Clearing the static flag and destroying the kept AppConfigDataItem make the Home load
		// build a fresh loader from the prefab.
		AppConfigDataControl.IsHaveappConfigItem = false;
		UnityEngine.Object.DestroyImmediate(Find("AppConfigDataItem"));
		Engine.Output.Clear();
		Engine.LoadNow("Home");
		var loader = Find("AppConfigDataControl").GetComponent<AppConfigDataControl>().appConfigItemPrefab.GetComponent<LoadAppConfig>();
		// If the private url field is renamed, GetField returns null and this line throws a
		// NullReferenceException.
		typeof(LoadAppConfig).GetField("url", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loader, url);
		WaitUntil(() => Printed("load app config fail") || Engine.Output.Exists(l => l.StartsWith("web configData:")));
	}

	static string FreeUrl()
	{
		// Binding port 0 lets the system pick a free loopback port. The listener is stopped at
		// once so that HttpListener can take the port.
		var tcp = new TcpListener(IPAddress.Loopback, 0);
		tcp.Start();
		int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
		tcp.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	// The loader runs against a local server that answers once with status and body.
	static void Serve(int status, string body)
	{
		string url = FreeUrl();
		var http = new HttpListener();
		http.Prefixes.Add(url);
		http.Start();
		try
		{
			// Only one request is answered: the continuation writes the body with the given status
			// and closes the response.
			http.GetContextAsync().ContinueWith(t => { byte[] b = Encoding.UTF8.GetBytes(body); t.Result.Response.StatusCode = status; t.Result.Response.OutputStream.Write(b, 0, b.Length); t.Result.Response.Close(); });
			RunLoaderAgainst(url);
		}
		finally { http.Close(); }
	}

	[Fact]
	public void AppConfigCachesOnlyAWebReplyAndKeepsOneLoader()
	{
		// Nothing listens on a fresh free port, so the load fails, the local configData resource
		// is printed and nothing is cached.
		RunLoaderAgainst(FreeUrl());
		Assert.True(Printed("local configData:" + Resources.Load("configData")));
		Assert.Equal("", PlayerPrefs.GetString("AppConfigData", ""));
		string reply = "{\"GG\":\"1\",\"TC\":\"0\"}";
		Serve(200, reply);
		Assert.Equal(reply, PlayerPrefs.GetString("AppConfigData", ""));
		// A 500 reply logs the failure and keeps the earlier 200 body in AppConfigData.
		Serve(500, "error page");
		Assert.True(Printed("load app config fail"));
		Assert.Equal(reply, PlayerPrefs.GetString("AppConfigData", ""));
		// Leaving Home and coming back must add no second LoadAppConfig and no second fetch.
		Play("load Setting", "load Home", "wait 0.5");
		Assert.Single(UnityEngine.Object.FindObjectsOfType<LoadAppConfig>());
		Assert.Single(Engine.Output.FindAll(l => l == "LoadWebData"));
	}

	[Fact]
	public void OurAdsStoresTheClickedAdAndItsPageOpensTheStoreBehindTheGate()
	{
		Play("load Map");
		// The click message holds fields split by |||: app id 777, the page url and a third field.
		// The url is kept in GlobalVariable.
		Play("send OurAdsControl adViewClicked 777|||http://ads.example/a|||1", "wait 0.5");
		Assert.Equal("OurAdsInfo", Application.loadedLevelName);
		Assert.Equal("http://ads.example/a", GlobalVariable.ourAdsInterstitialUrl);
		Assert.False(GlobalVariable.isOurAdsGetLocal);
		Assert.True(Printed("[sound] Sounds/Common/mapBgMusic"));
		Play("send OurAdsInfo adViewClicked");
		// A wrong sum (the right one plus one) opens no store link; the right sum then opens the
		// link for id 777.
		Play("answer " + GameUtility.LocalizedString("Submit") + " " + (GateAnswer() + 1));
		Assert.False(Printed("[url] itms-apps://itunes.apple.com/app/id777"));
		Play("send OurAdsInfo adViewClicked");
		Play("answer " + GameUtility.LocalizedString("Submit") + " " + GateAnswer());
		Assert.True(Printed("[url] itms-apps://itunes.apple.com/app/id777"));
		Play("tap OnBack", "wait 0.5");
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void NetworkHelpShowsItsTipsPageFromThePersistentDataPath()
	{
		Play("load NetworkHelp", "wait 0.5");
		Assert.True(Printed("[webview] show file:/" + Application.persistentDataPath.Replace("/", "//") + "//NetworkTip//"));
	}

	// A transport level: its scene holds Build.Ads (the ads control names itself BannerControl).
	const string AdsScene = "load GameTransport-A1 101";

	static string[] Ads(string cachedConfig, params string[] commands)
	{
		// With a null config the value stored by earlier calls stays. The output is cleared so
		// that only this load's [ad] lines come back.
		if (cachedConfig != null) PlayerPrefs.SetString("AppConfigData", cachedConfig);
		Engine.Output.Clear();
		Play(AdsScene);
		Play(commands);
		return Engine.Output.FindAll(l => l.StartsWith("[ad]")).ToArray();
	}

	[Fact]
	public void AdsRotateTheBannerAcrossScenesAndShowTheInterstitialThatWasPrepared()
	{
		// Every banner share is 1 and i_mi is 2. Across four loads the banner goes mi, baidu, gdt
		// and back to mi, and each shown interstitial is the one set up on that load.
		string config = "{\"GG\":\"1\",\"TC\":\"1\",\"b_mi\":\"1\",\"b_gdt\":\"1\",\"b_baidu\":\"1\",\"i_mi\":\"2\",\"i_gdt\":\"1\",\"i_baidu\":\"1\"}";
		Assert.Contains("[ad] MiMobBingingAndroid.ShowBanner", Ads(config));
		Assert.Equal(new[] { "[ad] MiMobBingingAndroid.InitAds YOUR_MI_APP_ID", "[ad] BaiduMobBindingAndroid.InitBannerAd YOUR_BAIDU_APP_ID YOUR_BAIDU_APP_SPEC TopLeft YOUR_BAIDU_BANNER_ID",
			"[ad] MiMobBingingAndroid.InterstitialAdSetUp YOUR_MI_APP_ID YOUR_MI_INTERSTITIAL_ID", "[ad] BaiduMobBindingAndroid.ShowBanner",
			"[ad] MiMobBingingAndroid.ShowInterstitialAd", "[ad] BaiduMobBindingAndroid.DestroyBanner" },
			Ads(null, "send BannerControl ShowInterstitialAd", "send BannerControl DestroyNormalAd"));
		Assert.Null(Find("AdsBannerBg"));
		string[] third = Ads(null);
		Assert.Contains("[ad] GDTMobBingingAndroid.ShowBanner", third);
		Assert.Contains("[ad] BaiduMobBindingAndroid.InterstitialAdSetUp YOUR_BAIDU_APP_ID YOUR_BAIDU_APP_SPEC YOUR_BAIDU_INTERSTITIAL_ID", third);
		Assert.Contains("[ad] MiMobBingingAndroid.ShowBanner", Ads(null));
	}

	[Fact]
	public void AdsWithNoMiShareTakeBaiduAgainAfterGdt()
	{
		// With b_mi and i_mi at 0, the second load shows gdt and the third shows baidu for both
		// banner and interstitial.
		Ads("{\"GG\":\"1\",\"TC\":\"1\",\"b_mi\":\"0\",\"b_gdt\":\"1\",\"b_baidu\":\"1\",\"i_mi\":\"0\",\"i_gdt\":\"1\",\"i_baidu\":\"1\"}");
		Assert.Contains("[ad] GDTMobBingingAndroid.ShowBanner", Ads(null));
		string[] third = Ads(null);
		Assert.Contains("[ad] BaiduMobBindingAndroid.ShowBanner", third);
		Assert.Contains("[ad] BaiduMobBindingAndroid.InterstitialAdSetUp YOUR_BAIDU_APP_ID YOUR_BAIDU_APP_SPEC YOUR_BAIDU_INTERSTITIAL_ID", third);
	}

	[Fact]
	public void AdsWithGGOffShowNothingAndWithTCOffNoInterstitial()
	{
		// GG at 0 gives no ad calls at all, though the BannerControl object stays. GG at 1 with TC
		// at 0 shows a banner but makes no interstitial call.
		Assert.Empty(Ads("{\"GG\":\"0\",\"TC\":\"1\"}", "send BannerControl ShowInterstitialAd", "send BannerControl DestroyNormalAd"));
		Assert.NotNull(Find("BannerControl"));
		Assert.Null(Find("AdsBannerBg"));
		string[] ads = Ads("{\"GG\":\"1\",\"TC\":\"0\"}", "send BannerControl ShowInterstitialAd");
		Assert.Contains("[ad] MiMobBingingAndroid.ShowBanner", ads);
		Assert.DoesNotContain(ads, l => l.Contains("Interstitial"));
		Assert.NotNull(Find("AdsBannerBg"));
	}

	[Fact]
	public void AdsFallBackOnceWhenAnInterstitialFailsToLoad()
	{
		// With no cached config, load failures are reported for gdt, mi, gdt and baidu in turn.
		// The range ads[^3..] takes the last three lines, which show a mi setup, a gdt setup and
		// the show going to gdt.
		string[] ads = Ads(null, "send BannerControl GdtInterstitialFailToLoadAd x", "send BannerControl MiInterstitialFailToLoadAd x",
			"send BannerControl GdtInterstitialFailToLoadAd x", "send BannerControl baiduInterstitialFailToLoadAd x", "send BannerControl ShowInterstitialAd");
		Assert.True(Printed("normalAds_Mi:40"));
		Assert.Equal(new[] { "[ad] MiMobBingingAndroid.InterstitialAdSetUp YOUR_MI_APP_ID YOUR_MI_INTERSTITIAL_ID",
			"[ad] GDTMobBingingAndroid.InterstitialAdSetUp YOUR_GDT_APP_ID YOUR_GDT_INTERSTITIAL_ID", "[ad] GDTMobBingingAndroid.ShowInterstitialAd" }, ads[^3..]);
	}
}
