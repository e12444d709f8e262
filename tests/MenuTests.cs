/*
 * Taps through the menu, options, scores and level-select scenes and checks which scene loads,
 * what the saved sound settings become and how the button materials follow them. Two tests also
 * run on level scenes: one for pausing and one for camera size. The checks read the scene name
 * through Scene, the PlayerPrefs values, or the printed lines in seen.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Each row gives a scene, a button to tap in it, and the scene that must load afterwards.
    /// </summary>
    [Theory]
    [InlineData("menu", "levels_button", "levels")]
    [InlineData("menu", "scores_button", "scores")]
    [InlineData("menu", "options_button", "options")]
    [InlineData("options", "back_button", "menu")]
    [InlineData("scores", "home_button", "menu")]
    [InlineData("levels", "close_levels_screen", "menu")]
    [InlineData("level_1", "home_button", "menu")]
    [InlineData("level_1", "settings_button", "options")]
    [InlineData("level_1", "high_score_button", "scores")]
    public void ButtonsLoadTheirScenes(string scene, string button, string target)
    {
        Start(scene);
        Do("tap " + button);
        Assert.Equal(target, Scene);
    }

    [Fact]
    public void StartButtonResetsTheScoreAndStartsLevelOne()
    {
        // The score is set before the scene starts, so the test can see the start button reset it.
        MyGlobalSpeedController.SharedInstance.score = 12;
        Start("menu");
        Do("tap start_button");
        Assert.Equal("level_1", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("current_level"));
        Assert.Equal(0, MyGlobalSpeedController.SharedInstance.score);
    }

    [Fact]
    public void EscapeLoadsTheMenuAndATapOnNothingDoesNothing()
    {
        Start("options");
        // A tap where nothing is hit must load nothing; Assert.Single then shows that only Escape
        // loaded the menu.
        Do("tap menu");
        Assert.Equal("options", Scene);
        Do("key escape");
        Assert.Equal("menu", Scene);
        Assert.Single(seen, "scene: menu");
    }

    [Fact]
    public void SoundAndMusicButtonsFlipTheirSettingAndMaterial()
    {
        Start("options");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("bgmusic"));
        // The material is the reverse of the setting (0 shows yes, 1 shows no), and both music
        // buttons change the same bgmusic key.
        foreach (string[] button in new[] { new[] { "sfx_sounds_button", "sound" }, new[] { "bg_music_button", "bgmusic" }, new[] { "bg_sounds_button", "bgmusic" } })
        {
            Do("tap " + button[0]);
            Assert.Equal(0, PlayerPrefs.GetInt(button[1]));
            Assert.Equal("yes", Find(button[0]).renderer.material.name);
            Do("tap " + button[0]);
            Assert.Equal(1, PlayerPrefs.GetInt(button[1]));
            Assert.Equal("no", Find(button[0]).renderer.material.name);
        }
    }

    [Fact]
    public void StartAndOptionsClickOnlyWhileSoundIsOff()
    {
        Start("menu");
        Do("tap options_button");
        Assert.DoesNotContain("sound: menu #1", seen);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Do("tap sfx_sounds_button", "tap back_button");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        PlayerPrefs.SetInt("sound", 0);
        seen.Clear();
        Do("tap start_button");
        Assert.Contains("sound: menu #1", seen);
    }

    [Fact]
    public void PauseButtonHaltsTheRedLinesAndTheBallUntilTappedAgain()
    {
        Start("level_2", 2);
        Do("swipe right", "wait 0.3", "tap pause_button");
        Vector3 ball = At("ball"), line = At("red_line_1");
        Do("wait 0.5");
        Assert.Equal(ball, At("ball"));
        Assert.Equal(line, At("red_line_1"));
        Do("tap pause_button", "wait 0.2");
        Assert.True(At("ball").y < ball.y);
        Assert.True(At("red_line_1").y < line.y);
    }

    [Fact]
    public void CameraSizeIsSetAtStartAndTapsLandByIt()
    {
        Start("levels");
        // Level 20 is marked as reached only after the scene has started, yet tapping it still
        // opens the level.
        Assert.Equal(5.8f, Camera.main.orthographicSize);
        PlayerPrefs.SetInt("level_20_loaded", 1);
        Do("tap 20");
        Assert.Equal("level_20", Scene);
    }
}
