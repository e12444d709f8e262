// Stand-in of the Reign ad plugin, not the plugin itself: only the members that the game's ad
// scripts use. There is no ad network here, so it acts as the editor's test ad: creation succeeds
// and prints the banner it would show, Cache reports Cached, and Show prints the interstitial.
using UnityEngine;

namespace Reign
{
    public enum AdAPIs { EditorTestAd, MicrosoftAdvertising, AdMob, iAd, BlackBerryAdvertising }

    public enum AdGravity { BottomCenter, TopCenter }

    public enum AdEvents { Refresh, Click, Error }

    public enum Win8_MicrosoftAdvertising_AdSize { Wide_728x90 }

    public enum WP8_MicrosoftAdvertising_AdSize { Wide_480x80 }

    public enum WP8_AdMob_AdSize { Banner }

    public enum BB10_BlackBerryAdvertising_AdSize { Wide_320x53 }

    public enum iOS_AdMob_AdSize { Banner }

    public enum Android_AdMob_AdSize { Banner }

    public enum Android_AmazonAds_AdSize { Wide_320x50 }

    public enum InterstitialAdAPIs { AdMob }

    public enum InterstitialAdEvents { Cached, Error }

    public delegate void AdCreatedCallbackMethod(bool succeeded);

    public delegate void AdEventCallbackMethod(AdEvents adEvent, string eventMessage);

    public delegate void InterstitialAdCreatedCallbackMethod(bool succeeded);

    public delegate void InterstitialAdEventCallbackMethod(InterstitialAdEvents adEvent, string eventMessage);

    public class AdDesc
    {
        public bool Testing, Visible;
        public AdEventCallbackMethod EventCallback;

        public AdAPIs Editor_AdAPI, Win8_AdAPI, WP8_AdAPI, BB10_AdAPI, iOS_AdAPI, Android_AdAPI;
        public AdGravity Editor_AdGravity, Editor_MillennialMediaAdvertising_AdGravity, Win8_MicrosoftAdvertising_AdGravity,
            WP8_MicrosoftAdvertising_AdGravity, WP8_AdMob_AdGravity, BB10_BlackBerryAdvertising_AdGravity,
            BB10_MillennialMediaAdvertising_AdGravity, iOS_iAd_AdGravity, iOS_AdMob_AdGravity, Android_AdMob_AdGravity,
            Android_AmazonAds_AdGravity;
        public int Editor_AdWidth, Editor_AdHeight;
        public float Editor_GuiAdScale, BB10_GuiAdScale;
        public string Editor_MillennialMediaAdvertising_APID, Win8_MicrosoftAdvertising_ApplicationID, Win8_MicrosoftAdvertising_UnitID,
            WP8_MicrosoftAdvertising_ApplicationID, WP8_MicrosoftAdvertising_UnitID, WP8_AdMob_UnitID, BB10_BlackBerryAdvertising_ZoneID,
            BB10_MillennialMediaAdvertising_APID, iOS_AdMob_UnitID, Android_AdMob_UnitID, Android_AmazonAds_ApplicationKey;
        public Win8_MicrosoftAdvertising_AdSize Win8_MicrosoftAdvertising_AdSize;
        public WP8_MicrosoftAdvertising_AdSize WP8_MicrosoftAdvertising_AdSize;
        public WP8_AdMob_AdSize WP8_AdMob_AdSize;
        public BB10_BlackBerryAdvertising_AdSize BB10_BlackBerryAdvertising_AdSize;
        public iOS_AdMob_AdSize iOS_AdMob_AdSize;
        public Android_AdMob_AdSize Android_AdMob_AdSize;
        public Android_AmazonAds_AdSize Android_AmazonAds_AdSize;
    }

    public class Ad { }

    public static class AdManager
    {
        public static Ad CreateAd(AdDesc desc, AdCreatedCallbackMethod createdCallback)
        {
            Engine.Print("[ad] banner: " + desc.Editor_AdAPI + " " + desc.Editor_AdWidth + "x" + desc.Editor_AdHeight
                + " at " + desc.Editor_AdGravity + (desc.Visible ? ", shown" : ", hidden"));
            createdCallback(true);
            return new Ad();
        }
    }

    public class InterstitialAdDesc
    {
        public bool Testing;
        public InterstitialAdEventCallbackMethod EventCallback;
        public InterstitialAdAPIs WP8_AdAPI, iOS_AdAPI, Android_AdAPI;
        public string WP8_AdMob_UnitID, iOS_AdMob_UnitID, Android_AdMob_UnitID;
    }

    public class InterstitialAd
    {
        readonly InterstitialAdDesc desc;

        internal InterstitialAd(InterstitialAdDesc desc) { this.desc = desc; }

        public void Cache() { desc.EventCallback(InterstitialAdEvents.Cached, null); }

        public void Show() { Engine.Print("[ad] interstitial: editor test ad, shown full screen"); }
    }

    public static class InterstitialAdManager
    {
        public static InterstitialAd CreateAd(InterstitialAdDesc desc, InterstitialAdCreatedCallbackMethod createdCallback)
        {
            createdCallback(true);
            return new InterstitialAd(desc);
        }
    }

    public static class ApplicationEx
    {
        public static void Quit() { Application.Quit(); }
    }
}
