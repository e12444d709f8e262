// Plays the game as the player does: its scene builders and its typed commands, with a fresh
// engine and fresh PlayerPrefs for each test. What the player prints is kept in `seen`.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    protected readonly List<string> seen = new List<string>();

    protected Game()
    {
        Engine.Reset();
        Engine.Print = seen.Add;
        PlayerPrefs.DeleteAll();
        swipe_level_2ki.paused = swipe_level_2ki.moveball = swipe_level_2ki.balDestroyed = false;
        swipe_level_2.paused = swipe_level_2.balDestroyed = script_2.balDestroyed = false;
        MyGlobalSpeedController.SharedInstance.game = MyGlobalSpeedController.SharedInstance.paused = false;
        MyGlobalSpeedController.SharedInstance.score = 0;
    }

    protected static void Start(string scene, int level = 0)
    {
        if (level > 0) PlayerPrefs.SetInt("current_level", level);
        Player.Start(scene);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Player.Command(command);
    }

    // Each swipe waits for the ball's move to end, as a person would.
    protected static void Swipes(int count, string way = "right")
    {
        for (int i = 0; i < count; i++) Do("swipe " + way, "wait 0.25");
    }

    protected static GameObject Find(string name) { return Player.Find(name); }

    protected static Vector3 At(string name) { return Find(name).transform.position; }

    protected static void Place(string name, float x, float y)
    {
        Find(name).transform.position = new Vector3(x, y, At(name).z);
    }

    protected static string Scene { get { return Application.loadedLevelName; } }
}
