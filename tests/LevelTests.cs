using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void RedLinesScrollByTheLevelWrapAndHaltOnTheGameFlag()
    {
        Start("level_3", 3);
        Vector3 down = At("red_line_1"), up = At("red_line_2"), steady = At("red_line_1_1"), third = At("red_line_3_level_3");
        Do("wait 1");
        Assert.Equal(down.y - 60 * 0.044f, At("red_line_1").y, 3);
        Assert.Equal(up.y + 60 * 0.044f, At("red_line_2").y, 3);
        Assert.Equal(third.y - 60 * 0.044f, At("red_line_3_level_3").y, 3);
        Assert.Equal(steady.y + 60 * 0.02f, At("red_line_1_1").y, 3);
        Place("red_line_1", -6, -5.01f);
        Place("red_line_2", -4, 7.01f);
        Do("wait 0.1");
        Assert.Equal(10 - 6 * 0.044f, At("red_line_1").y, 3);
        Assert.Equal(-5 + 6 * 0.044f, At("red_line_2").y, 3);
        MyGlobalSpeedController.SharedInstance.game = true;
        down = At("red_line_1");
        steady = At("red_line_1_1");
        Do("wait 0.5");
        Assert.Equal(down, At("red_line_1"));
        Assert.NotEqual(steady, At("red_line_1_1"));
    }
}
