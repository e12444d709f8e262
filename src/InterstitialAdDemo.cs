/*
 * Loads one interstitial ad at startup and shows it as soon as it has finished loading. Start
 * creates the ad and asks it to cache, then eventCallback calls Show when the Cached event
 * arrives. The results of creation and of each event are only logged, and Escape quits the
 * application.
 */
using UnityEngine;

using Reign;

public class InterstitialAdDemo : MonoBehaviour
{
    /// <summary>
    /// Public and static so that other scripts can reach this single interstitial.
    /// </summary>
    public static InterstitialAd ad;
    
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        
        InterstitialAdDesc desc = new InterstitialAdDesc();
        
        // Testing...
        desc.Testing = false;
        
        // Interstitial callback.
        // Without this set, callbacks won't be triggered!
        desc.EventCallback = eventCallback;
        
        // Windows Phone 8, AdMob ad unit.
        desc.WP8_AdAPI = InterstitialAdAPIs.AdMob;
        desc.WP8_AdMob_UnitID = string.Empty;
        
        // iOS, AdMob ad unit.
        desc.iOS_AdAPI = InterstitialAdAPIs.AdMob;
        desc.iOS_AdMob_UnitID = string.Empty;
        
        // Android, AdMob ad unit.
        desc.Android_AdAPI = InterstitialAdAPIs.AdMob;
        desc.Android_AdMob_UnitID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        
        
        ad = InterstitialAdManager.CreateAd(desc, createdCallback);
        // Caching starts right after creation, but showing the ad is left to the Cached event
        // because the ad may not have loaded yet.
        ad.Cache();
    }
    
    // Called when an ad is created.
    void createdCallback(bool success)
    {
        Debug.Log(success);
        
        if (!success)
        {
            Debug.LogError("Failed to create InterstitialAd!");
        }
    }
    
    // Called when an ad returns an event/error.
    void eventCallback(InterstitialAdEvents adEvent, string eventMessage)
    {
        Debug.Log(adEvent);
        
        if (adEvent == InterstitialAdEvents.Error)
        {
            Debug.LogError(eventMessage);
        }
        
        if (adEvent == InterstitialAdEvents.Cached)
        {
            // This relies on the static field, so it works only after CreateAd has returned and
            // assigned it.
            ad.Show();
        }
    }
    
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ApplicationEx.Quit();
        }
    }
}
