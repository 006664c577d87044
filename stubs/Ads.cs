// Stand-ins for the two ad plug-ins: Unity Ads (UnityEngine.Advertisements.Advertisement) and the
// AdMob plug-in (AdMob, AdMobBanner, AdMobLocation). No ad server: they keep their state and report
// each ad shown to Host.Events.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() { return true; }

        public static void Show() { Host.Events.Add("ad shown: video"); }
    }
}

public enum AdMobBanner { Banner, SmartBanner }

public enum AdMobLocation { TopCenter, BottomCenter }

public static class AdMob
{
    static bool interstitialReady, bannerMade, bannerUp;

    internal static void Reset() { interstitialReady = bannerMade = bannerUp = false; }

    public static void requestInterstital(string androidId, string iosId) { interstitialReady = true; }

    public static bool isInterstitalReady() { return interstitialReady; }

    public static void displayInterstital()
    {
        if (!interstitialReady) return;
        interstitialReady = false;
        Host.Events.Add("ad shown: interstitial");
    }

    public static void createBanner(string firstId, string secondId, AdMobBanner type, AdMobLocation location) { bannerMade = true; }

    public static void hideBanner(bool hide)
    {
        if (!bannerMade || bannerUp == !hide) return;
        bannerUp = !hide;
        Host.Events.Add(bannerUp ? "ad shown: banner" : "banner hidden");
    }

    public static void destroyBanner()
    {
        if (bannerUp) Host.Events.Add("banner hidden");
        bannerMade = bannerUp = false;
    }
}
