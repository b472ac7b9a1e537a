// Stand-ins for the ad and analytics services (AdNetworkID_Android's ad networks, LeadBolt,
// Chartboost, AdMob, Flurry): none is rebuilt; each called member prints one line of what the
// service would do. The IDs are neutral placeholders.
using System.Collections;
using UnityEngine;

public static class AdNetworkID_Android
{
    public const string FLURRY_ID = "FLURRY-PLACEHOLDER-ID";
    public const string PACKAGE_NAME = "com.example.garbagetruck";
    public const string EMAIL_SUBJECT = "Feedback";
    public const string EMAIL_VERSION = "1.0";
    public const string EMAIL_ID = "feedback@example.com";
    public const string MORE_APPS_URL = "https://example.com/more-apps";

    public static void LoadAdNetworks()
    {
        System.Console.WriteLine("ad: load ad networks");
    }

    public static void loadMainMenu()
    {
        System.Console.WriteLine("ad: main menu ad");
    }

    public static void initializeUnityad(bool testMode)
    {
        System.Console.WriteLine("ad: initialize Unity Ads (test mode " + testMode + ")");
    }

    public static IEnumerator ShowUnityAds()
    {
        System.Console.WriteLine("ad: show Unity Ads video");
        yield break;
    }
}

public static class LeadBoltWrapper
{
    public static void LoadInterstitial()
    {
        System.Console.WriteLine("ad: LeadBolt interstitial");
    }

    public static void LoadAlert()
    {
        System.Console.WriteLine("ad: LeadBolt alert");
    }
}

public static class AdMob
{
    public static void showInterstitial()
    {
        System.Console.WriteLine("ad: AdMob interstitial");
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class CBExternal
    {
        public static void showInterstitial(CBLocation location)
        {
            System.Console.WriteLine("ad: Chartboost interstitial at " + location);
        }
    }
}

public class FlurryAgent
{
    public static readonly FlurryAgent Instance = new FlurryAgent();

    public void onStartSession(string apiKey)
    {
        System.Console.WriteLine("flurry: start session " + apiKey);
    }

    public void logEvent(string eventName)
    {
        System.Console.WriteLine("flurry: event " + eventName);
    }

    public void onEndSession()
    {
        System.Console.WriteLine("flurry: end session");
    }
}
