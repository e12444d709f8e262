/*
 * Tests single scripts in their own scenes: the script_2 and ball_script swipe controllers, the
 * first-launch install counter and the ad demo. It uses typed commands and the printed lines in
 * seen, and reaches private state in the ad script through reflection.
 */
using System.Linq;
using System.Reflection;
using Reign;
using UnityEngine;
using Xunit;

public class ScriptTests : Game
{
    [Fact]
    public void Script2SwipesItsBallAndBringsANewOneAfterAHit()
    {
        Start("script_2");
        Assert.Contains("+ ball(Clone) at (-8, 0.95, -6.04)", seen);
        Swipes(1);
        Assert.Equal(-6, At("ball").x);
        Swipes(1, "left");
        Assert.Equal(-8, At("ball").x);
        Swipes(1);
        Place("red_line_1", -6, At("ball").y);
        Do("wait 0.05");
        Assert.Contains("- ball(Clone)", seen);
        Assert.Equal(2, seen.Count(line => line.StartsWith("+ ball(Clone)")));
        Assert.Equal(-8, At("ball").x);
    }

    [Fact]
    public void BallScriptMovesItsBallOnLongSwipesWithinItsLimits()
    {
        Start("ball_script");
        // The first swipe leaves the ball at -8; only the second one moves it and sets swiped to
        // 1.
        Swipes(1);
        Assert.Equal(-8, At("ball").x);
        Swipes(1);
        Assert.Equal(-6, At("ball").x);
        Assert.Equal(1, PlayerPrefs.GetInt("swiped"));
        Swipes(2, "left");
        Assert.Equal(-8, At("ball").x);
        Assert.Equal(0, PlayerPrefs.GetInt("swiped"));
        // With a minimum horizontal distance of 200, the player's swipe is too short to count.
        Find("controller").GetComponent<ball_script>().minSwipeDistX = 200;
        Swipes(1);
        Assert.Equal(-8, At("ball").x);
        Assert.Equal(0, PlayerPrefs.GetInt("swiped"));
    }

    [Fact]
    public void InstallCountRequestsTheCounterOnTheFirstLaunchOnly()
    {
        Start("menu");
        string url = Find("menu").GetComponent<install_count>().url;
        Assert.StartsWith("http://", url);
        Assert.Contains("WWW request: \"" + url + "\" (no network here)", seen);
        Assert.Equal(1, PlayerPrefs.GetInt("installed"));
        // Only the engine is reset here, not PlayerPrefs, so the second launch finds installed
        // already set and leaves the URL empty.
        Engine.Reset();
        Start("menu");
        Assert.Equal(string.Empty, Find("menu").GetComponent<install_count>().url);
    }

    [Fact]
    public void BannerIsCreatedAtStartAndItsEventsSetTheStatus()
    {
        Start("menu");
        Assert.Contains("[ad] banner: EditorTestAd 256x32 at BottomCenter, shown", seen);
        AdsDemo ads = Find("ads").GetComponent<AdsDemo>();
        // adStatus and eventCallback are private, so reflection reads the field and calls the
        // callback with each event and the message no fill.
        FieldInfo status = typeof(AdsDemo).GetField("adStatus", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Equal("Ads Succeded", status.GetValue(ads));
        MethodInfo events = typeof(AdsDemo).GetMethod("eventCallback", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (object[] adEvent in new[] { new object[] { AdEvents.Refresh, "Refreshed" }, new object[] { AdEvents.Click, "Clicked" }, new object[] { AdEvents.Error, "Error: no fill" } })
        {
            events.Invoke(ads, new object[] { adEvent[0], "no fill" });
            Assert.Equal(adEvent[1], status.GetValue(ads));
        }
    }

    [Fact]
    public void InterstitialIsShownWhenCachedAndEscapeQuits()
    {
        Start("menu");
        int created = seen.IndexOf("Debug: True");
        // The three lines must appear in this order, starting from Debug: True.
        Assert.Equal(new[] { "Debug: True", "Debug: Cached", "[ad] interstitial: editor test ad, shown full screen" }, seen.Skip(created).Take(3));
        Do("key escape");
        Assert.True(Engine.quit);
        Assert.Contains("Application.Quit", seen);
    }
}
