/*
 * Plays whole levels through typed commands and checks positions, labels, scenes and saved
 * settings after each step. Each test calls Start, which saves current_level when a level is given
 * and then loads the scene. The expected numbers count one second as 60 frames of fixed-size
 * steps, so a wait of 0.1 is six steps. Positions are read again with At after each wait, and
 * Place moves an object but keeps its depth.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void RedLinesScrollByTheLevelWrapAndHaltOnTheGameFlag()
    {
        Start("level_3", 3);
        // red_line_1 and red_line_3_level_3 fall 0.044 per frame, red_line_2 rises 0.044 and
        // red_line_1_1 falls only 0.02, so one second moves red_line_1 down 2.64.
        Vector3 down = At("red_line_1"), up = At("red_line_2"), steady = At("red_line_1_1"), third = At("red_line_3_level_3");
        Do("wait 1");
        Assert.Equal(down.y - 60 * 0.044f, At("red_line_1").y, 3);
        Assert.Equal(up.y + 60 * 0.044f, At("red_line_2").y, 3);
        Assert.Equal(third.y - 60 * 0.044f, At("red_line_3_level_3").y, 3);
        Assert.Equal(steady.y - 60 * 0.02f, At("red_line_1_1").y, 3);
        // Each line is placed just past the edge it is heading for (-5.01 for falling lines, 7.01
        // for the rising one), so it has to wrap.
        Place("red_line_1", -6, -5.01f);
        Place("red_line_1_1", -6, -5.01f);
        Place("red_line_2", -4, 7.01f);
        Do("wait 0.1");
        // A falling line wraps to 10 and a rising line to -5, and each is then expected six steps
        // on: red_line_1 at 10 - 0.264 = 9.736.
        Assert.Equal(10 - 6 * 0.044f, At("red_line_1").y, 3);
        Assert.Equal(10 - 6 * 0.02f, At("red_line_1_1").y, 3);
        Assert.Equal(-5 + 6 * 0.044f, At("red_line_2").y, 3);
        // With the shared game flag set, red_line_1 must stay still while red_line_1_1 keeps
        // moving.
        MyGlobalSpeedController.SharedInstance.game = true;
        down = At("red_line_1");
        steady = At("red_line_1_1");
        Do("wait 0.5");
        Assert.Equal(down, At("red_line_1"));
        Assert.NotEqual(steady, At("red_line_1_1"));
    }

    [Fact]
    public void LevelSelectShowsReachedLevelsAndOpensOnlyThose()
    {
        PlayerPrefs.SetInt("level_3_loaded", 1);
        PlayerPrefs.SetInt("level_7_loaded", 1);
        Start("levels");
        // The materials show which levels are reached: level 3 gets 3_on, level 7 gets jay7, and
        // level 4, not reached, keeps its plain name.
        Assert.Equal("3_on", Find("3").renderer.material.name);
        Assert.Equal("jay7", Find("7").renderer.material.name);
        Assert.Equal("4", Find("4").renderer.material.name);
        Do("tap 4");
        Assert.Equal("levels", Scene);
        Do("tap 3");
        Assert.Equal("level_3", Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("current_level"));
    }

    /// <summary>
    /// Runs with a stored high score of 0 and of 999, so both sides of the comparison are tested;
    /// with 999 the label stays 999 unless the new score is higher.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(999)]
    public void NextMissionPastLevelFourAdvancesInPlaceAndKeepsTheHighScore(int before)
    {
        PlayerPrefs.SetInt("high_score", before);
        Start("level_4", 4);
        Assert.Equal(1, PlayerPrefs.GetInt("level_4_loaded"));
        Do("tap pause_button");
        Swipes(8);
        Do("tap next_mission");
        // Past level four, next_mission stays in the level_4 scene and only moves on the saved
        // level, the label and the ball's start.
        Assert.Equal("level_4", Scene);
        Assert.Equal(5, PlayerPrefs.GetInt("current_level"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_5_loaded"));
        Assert.Equal("5", Find("level_label").guiText.text);
        Assert.Equal(-8, At("ball").x);
        int score = int.Parse(Find("score_label").guiText.text);
        Assert.True(score > 0);
        Start("scores");
        Assert.Equal("" + (before > score ? before : score), Find("high_score").guiText.text);
    }

    [Fact]
    public void LevelOneCountsDownMovesTheBallReachesTheGoalAndGoesToLevelTwo()
    {
        Start("level_1", 1);
        // The spawn is checked through its printed line; Vector3.ToString writes at most two
        // decimals.
        Assert.Contains("+ ball(Clone) at (-8, 0.95, -6.04)", seen);
        Do("tap pause_button", "wait 1");
        Assert.Equal("28", Find("time_label").guiText.text);
        // 0.1 seconds into the swipe the ball lies between -8 and -6, so the step is animated;
        // 0.15 seconds later it has reached -6.
        Do("swipe right", "wait 0.1");
        Assert.InRange(At("ball").x, -7.9f, -6.1f);
        Do("wait 0.15");
        Assert.Equal(-6, At("ball").x);
        Assert.Contains("sound: controller #2", seen);
        // From x -6, six more two-unit steps reach x 6, and the seventh swipe reaches the goal.
        Swipes(7);
        Assert.NotNull(Find("mission_accomplished"));
        Assert.NotEqual("", Find("quots_prefb").guiText.text);
        Do("tap next_mission");
        Assert.Equal("level_2", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("current_level"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_2_loaded"));
        // The score goes on from level to level, so level 2's goal raises the high score.
        int first = PlayerPrefs.GetInt("high_score");
        Place("ball", 6, 0.95f);
        Swipes(1);
        Do("tap next_mission");
        Assert.Equal("level_3", Scene);
        Assert.True(PlayerPrefs.GetInt("high_score") > first);
    }

    [Theory]
    [InlineData("level_1", 1, -8f)]
    [InlineData("level_6", 6, -7.5f)]
    public void TimerFlashesUnderFiveAndTimeUpOffersARetry(string scene, int level, float home)
    {
        Start(scene, level);
        Do("tap pause_button");
        Swipes(2);
        // Two swipes took half a second; after 25 more seconds the label reads 4 in red, and one
        // second later it is no longer red.
        Do("wait 25");
        Assert.Equal("4", Find("time_label").guiText.text);
        Assert.Equal(Color.red, Find("time_label").guiText.color);
        Do("wait 1");
        Assert.NotEqual(Color.red, Find("time_label").guiText.color);
        Do("wait 3.5");
        Assert.NotNull(Find("timeup_screen"));
        Assert.Equal(home, At("ball").x);
        Do("tap retry_button", "wait 0.5");
        Assert.Null(Find("timeup_screen"));
        Assert.Null(Find("retry_button"));
        Assert.Equal("29", Find("time_label").guiText.text);
        Assert.Equal("0", Find("score_label").guiText.text);
    }

    /// <summary>
    /// Each row gives a level, its swipes (R right, L left) and the expected swiped value and
    /// moveball flag; for example, level 2 gives 0 and moving after one R, but 1 and at rest after
    /// RR.
    /// </summary>
    [Theory]
    [InlineData(1, "R", 1, false)]
    [InlineData(1, "RRRR", 1, true)]
    [InlineData(2, "R", 0, true)]
    [InlineData(2, "RR", 1, false)]
    [InlineData(3, "R", 0, false)]
    [InlineData(3, "RR", 1, true)]
    [InlineData(4, "R", 1, true)]
    [InlineData(4, "RRR", 0, false)]
    [InlineData(4, "RRRRRRL", 1, true)]
    public void SwipesSetTheBallsDirectionInEachLevelsPattern(int level, string swipes, int swiped, bool moving)
    {
        Start("level_" + level, level);
        Do("tap pause_button");
        foreach (char way in swipes) Swipes(1, way == 'R' ? "right" : "left");
        Assert.Equal(swiped, PlayerPrefs.GetInt("swiped"));
        Assert.Equal(moving, swipe_level_2ki.moveball);
    }

    /// <summary>
    /// The winning heights do not form one span: 2 lies between -1 and 3.2 and still loses.
    /// </summary>
    [Theory]
    [InlineData(0.95f, true)]
    [InlineData(3.2f, true)]
    [InlineData(-1f, true)]
    [InlineData(2f, false)]
    [InlineData(-2f, false)]
    public void OnlyARightSwipeInsideTheGoalWindowWins(float y, bool wins)
    {
        Start("level_1", 1);
        Do("tap pause_button");
        Place("ball", 6, y);
        Swipes(1);
        Assert.Equal(wins, Find("next_mission") != null);
        Assert.Equal(wins ? 7.815f : 6, At("ball").x, 3);
    }

    [Fact]
    public void BallMovesByLevelWrapsStandsStillAtItsEndsAndBreaksOnARedLine()
    {
        Start("level_2", 2);
        // The red lines are moved far off to the side so they cannot hit the ball while its
        // movement is measured.
        Place("red_line_1", 20, 0);
        Place("red_line_1_1", 30, 0);
        Swipes(1);
        float y = At("ball").y;
        Do("wait 0.5");
        // After one swipe the ball falls 0.036 per frame, so 30 frames give 1.08.
        Assert.Equal(y - 30 * 0.036f, At("ball").y, 3);
        // Placed just below -3.3, the ball is expected one step below 4.9, at 4.864; with swiped
        // set to 1 it climbs and wraps the other way, to -3.264.
        Place("ball", -6, -3.31f);
        Do("wait 0.017");
        Assert.Equal(4.9f - 0.036f, At("ball").y, 3);
        PlayerPrefs.SetInt("swiped", 1);
        Place("ball", -6, 4.91f);
        Do("wait 0.017");
        Assert.Equal(-3.3f + 0.036f, At("ball").y, 3);
        foreach (float end in new[] { -8f, 7.5f })
        {
            Place("ball", end, 1);
            Do("wait 0.2");
            Assert.Equal(1, At("ball").y);
        }
        // A red line on the ball destroys it and leaves a blast sprite; half a second later a
        // second ball is at x -8 and the blast is gone.
        Place("ball", -6, 1);
        Place("red_line_1", -6, 1);
        Do("wait 0.017");
        Assert.Contains("+ blast_sprite(Clone) at (-6, 1.04, -6.04)", seen);
        Assert.Contains("- ball(Clone)", seen);
        Do("wait 0.5");
        Assert.Equal(2, seen.Count(line => line.StartsWith("+ ball(Clone)")));
        Assert.Contains("- blast_sprite(Clone)", seen);
        Assert.Equal(-8, At("ball").x);
    }

    [Fact]
    public void LaterLevelsStartAtSixTakeShortSwipesAndAdvanceInPlace()
    {
        // Starting level_12 saves level 6 and marks it as reached.
        Start("level_12", 12);
        Assert.Equal(6, PlayerPrefs.GetInt("current_level"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_6_loaded"));
        Do("tap pause_button");
        Swipes(1);
        Assert.Equal(-6, At("ball").x);
        Assert.Equal(1, PlayerPrefs.GetInt("swiped"));
        Assert.Contains("sound: controller #2", seen);
        // A speed zone changes the ball's speed, not its way.
        Place("ball", -3, 0);
        // Six frames at 0.04 each, starting from y 0, give -0.24.
        Do("wait 0.1");
        Assert.Equal(-6 * 0.04f, At("ball").y, 3);
        Place("ball", -6, 0.95f);
        // The ball still stands at its start on the frame after the first swipe, so the count
        // starts again there: the fourth swipe is the third step, and keeps the direction.
        Swipes(3);
        Assert.Equal(1, PlayerPrefs.GetInt("swiped"));
        Swipes(1);
        Assert.Equal(0, PlayerPrefs.GetInt("swiped"));
        Swipes(4);
        Assert.Equal(6, At("ball").x);
        Place("ball", 6, 0.5f);
        Swipes(1);
        Do("tap next_mission");
        Assert.Equal(7, PlayerPrefs.GetInt("current_level"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_7_loaded"));
        Assert.Equal("7", Find("level_label").guiText.text);
        Do("wait 0.2");
        // There is no tolerance here, because the stub Vector3 is compared field by field.
        Assert.Equal(new Vector3(-7.5f, 0.9514804f, -6.043457f), At("ball"));
        Assert.True(PlayerPrefs.GetInt("high_score") > 0);
    }

    /// <summary>
    /// In these scenes the hit ball is hidden, not destroyed, so the same GameObject is checked
    /// before and after the retry.
    /// </summary>
    [Theory]
    [InlineData("level_6", 6, -7.5f)]
    [InlineData("level2_ball_behaviour", 1, -8f)]
    [InlineData("level2_ball_behav", 1, -8f)]
    public void HitBallShowsTheFailureScreenAndRetryPutsItBack(string scene, int level, float home)
    {
        Start(scene, level);
        Swipes(1);
        GameObject ball = Find("ball");
        Place("red_line_1", At("ball").x, At("ball").y);
        Do("wait 0.017");
        Assert.False(ball.renderer.enabled);
        Assert.False(((Behaviour)ball.GetComponent("Halo")).enabled);
        Assert.NotNull(Find("blast_sprite"));
        Assert.Contains("sound: " + ball.name + " #1", seen);
        Do("wait 0.5");
        Assert.NotNull(Find("mission_compromised"));
        Assert.NotEqual("", Find("quots_prefb").guiText.text);
        Do("tap retry_button");
        Assert.Contains("sound: " + ball.name + " #2", seen);
        foreach (string gone in new[] { "mission_compromised", "retry_button", "quots_prefb", "blast_sprite" }) Assert.Null(Find(gone));
        Assert.True(ball.renderer.enabled);
        Assert.True(((Behaviour)ball.GetComponent("Halo")).enabled);
        Assert.Equal(home, At("ball").x);
        Swipes(1);
        Assert.NotEqual(home, At("ball").x);
    }

    /// <summary>
    /// With no level saved, the ball is expected to be hit within 5.2 seconds, and one retry tap
    /// must clear every failure object.
    /// </summary>
    [Fact]
    public void ALaneSixLineReachingTheBallAtLevelZeroOpensOneFailureScreen()
    {
        Start("level2_ball_behav");
        Do("swipe right", "wait 5.2", "tap retry_button");
        Assert.Equal(-8, At("ball").x);
        foreach (string gone in new[] { "mission_compromised", "retry_button", "quots_prefb", "blast_sprite" }) Assert.Null(Find(gone));
    }
}
