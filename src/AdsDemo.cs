/*
 * Creates a single banner ad at startup from one description that holds settings for the editor
 * and for each mobile platform. A status string tracks the banner's state and is updated by two
 * callbacks. The result of creation goes to adCreatedCallback, while later refresh, click and
 * error events go to eventCallback. The object survives scene loads, so the banner, its callbacks
 * and the quit handling last for the whole session. Pressing Escape, which is the back key on
 * Android, quits the application.
 */
using UnityEngine;

using Reign;

public class AdsDemo : MonoBehaviour
{
    /// <summary>
    /// The field is static, so the created ad is referenced by the class rather than by any one
    /// instance.
    /// </summary>
    static Ad ad;
    
    private string adStatus;
    
  
    
    void Start()
    {
        // The object is kept across scene loads so that the receiver of the ad callbacks and the
        // Escape handler stay alive.
        DontDestroyOnLoad(this.gameObject);
        this.adStatus = "none";
        
        AdDesc adDesc = new AdDesc();
        
        // GENERAL SETTINGS.
        adDesc.Testing = false;
        // Asks for the banner to be shown as soon as it has been created.
        adDesc.Visible = true;
        // Without this set, callbacks won't be triggered!
        adDesc.EventCallback = eventCallback;
        
        // Unity Editor...
        adDesc.Editor_AdAPI = AdAPIs.EditorTestAd;
        // The editor test banner is 256 by 32, placed at the bottom centre and drawn at scale 1.
        adDesc.Editor_AdGravity = AdGravity.BottomCenter;
        adDesc.Editor_AdWidth = 256;
        adDesc.Editor_AdHeight = 32;
        adDesc.Editor_MillennialMediaAdvertising_APID = string.Empty;
        adDesc.Editor_MillennialMediaAdvertising_AdGravity = AdGravity.BottomCenter;
        adDesc.Editor_GuiAdScale = 1.0f;
        
        // Windows (Store/Runtime)...
        adDesc.Win8_AdAPI = AdAPIs.MicrosoftAdvertising;
        adDesc.Win8_MicrosoftAdvertising_ApplicationID = string.Empty;
        adDesc.Win8_MicrosoftAdvertising_UnitID = string.Empty;
        adDesc.Win8_MicrosoftAdvertising_AdGravity = AdGravity.BottomCenter;
        // Windows Store banners use the wide 728x90 size.
        adDesc.Win8_MicrosoftAdvertising_AdSize = Win8_MicrosoftAdvertising_AdSize.Wide_728x90;
        
        // Windows Phone 8...
        adDesc.WP8_AdAPI = AdAPIs.MicrosoftAdvertising;
        adDesc.WP8_MicrosoftAdvertising_ApplicationID = string.Empty;
        adDesc.WP8_MicrosoftAdvertising_UnitID = string.Empty;
        adDesc.WP8_MicrosoftAdvertising_AdGravity = AdGravity.BottomCenter;
        // Windows Phone 8 gets its own wide 480x80 size plus a standard banner setting for its
        // second ad API.
        adDesc.WP8_MicrosoftAdvertising_AdSize = WP8_MicrosoftAdvertising_AdSize.Wide_480x80;
        adDesc.WP8_AdMob_UnitID = string.Empty;
        adDesc.WP8_AdMob_AdGravity = AdGravity.BottomCenter;
        adDesc.WP8_AdMob_AdSize = WP8_AdMob_AdSize.Banner;
        
        // BlackBerry 10 OS...
        adDesc.BB10_AdAPI = AdAPIs.BlackBerryAdvertising;
        adDesc.BB10_BlackBerryAdvertising_ZoneID = string.Empty;
        adDesc.BB10_BlackBerryAdvertising_AdGravity = AdGravity.BottomCenter;
        adDesc.BB10_BlackBerryAdvertising_AdSize = BB10_BlackBerryAdvertising_AdSize.Wide_320x53;
        adDesc.BB10_MillennialMediaAdvertising_APID = string.Empty;
        adDesc.BB10_MillennialMediaAdvertising_AdGravity = AdGravity.BottomCenter;
        // GUI-drawn ads on BlackBerry 10 are scaled by 2, twice the editor's scale.
        adDesc.BB10_GuiAdScale = 2.0f;
        
        // Apple iOS...
        adDesc.iOS_AdAPI = AdAPIs.iAd;
        adDesc.iOS_iAd_AdGravity = AdGravity.BottomCenter;
        adDesc.iOS_AdMob_AdGravity = AdGravity.BottomCenter;
        adDesc.iOS_AdMob_UnitID = string.Empty;
        adDesc.iOS_AdMob_AdSize = iOS_AdMob_AdSize.Banner;
        
        // Google Android...
        adDesc.Android_AdAPI = AdAPIs.AdMob;
        adDesc.Android_AdMob_UnitID = "YOUR_ADMOB_BANNER_UNIT_ID";
        // Android alone places the banner at the top centre; every other platform uses the bottom
        // centre.
        adDesc.Android_AdMob_AdGravity = AdGravity.TopCenter;
        adDesc.Android_AdMob_AdSize = Android_AdMob_AdSize.Banner;
        adDesc.Android_AmazonAds_ApplicationKey = string.Empty;
        adDesc.Android_AmazonAds_AdSize = Android_AmazonAds_AdSize.Wide_320x50;
        adDesc.Android_AmazonAds_AdGravity = AdGravity.BottomCenter;
        
        // CREATE AD!
        ad = AdManager.CreateAd(adDesc, adCreatedCallback);
    }
    
    // Called when an ad is created.
    void adCreatedCallback(bool succeeded)
    {
        // Only the outcome of creation is recorded here; later states come from eventCallback.
        adStatus = succeeded ? "Ads Succeded" : "Ads Failed";
    }
    
    // Called when an ad returns an event/error.
    void eventCallback(AdEvents adEvent, string eventMessage)
    {
        // Events other than refresh, click and error leave adStatus unchanged.
        switch (adEvent)
        {
            // Called whenever an ad refreshes.
            case AdEvents.Refresh:
                adStatus = "Refreshed";
                break;
            // Called when ad is clicked.
            case AdEvents.Click:
                adStatus = "Clicked";
                break;
            // Called when an error occurs.
            case AdEvents.Error:
                // The ad's error text is kept after the prefix so the cause stays visible.
                adStatus = "Error: " + eventMessage;
                break;
        }
    }
    
    void Update()
    {
        // GetKeyUp fires once, on release, so a single press quits the application.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ApplicationEx.Quit();
        }
    }
}
