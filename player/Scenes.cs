// The game's scenes and prefabs, built in code in their plainest form (there are no scene files
// here). Gameplay sits at z -6; buttons sit nearer the camera, where a tap reaches them.
using UnityEngine;

/// <summary>
/// Builds each scene from code: Player.Start makes it Engine.BuildScene, which Engine.Load calls
/// after dropping the objects not kept and clearing the prefab table. Every scene gets the camera
/// and the Art prefabs first, then its own objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The ball's start. Lines sit at z -6 with a box half-depth of 0.5, and the ball's collider
    /// has a radius of 0.5, so their depths overlap: the two are 0.043 apart, which is under 1.
    /// </summary>
    const float BallY = 0.9514804f, BallZ = -6.043457f;

    public static void Build(string scene)
    {
        // Made first: Camera.main takes the first scene object with a Camera, and Tap maps
        // positions to the screen through it.
        Make("Main Camera", 0, 0, -10).AddComponent<Camera>().gameObject.AddComponent<cam_setup>();
        // Load clears the prefab table before Build runs, so each scene registers these again.
        Art();
        // Only the four menu scenes get the menu; elsewhere it is null and unused.
        GameObject menu = scene == "menu" || scene == "options" || scene == "scores" || scene == "levels" ? Menu() : null;
        int level;
        switch (scene)
        {
            case "menu":
                menu.AddComponent<install_count>();
                // The ads keep their object across scene loads, so they stand apart from the menu.
                GameObject ads = Make("ads", 0, 0, 0);
                ads.AddComponent<AdsDemo>();
                ads.AddComponent<InterstitialAdDemo>();
                // Stacked down from y 2: 2, 0.7, -0.6, -1.9.
                Buttons(0, 2, "start_button", "levels_button", "scores_button", "options_button");
                break;
            case "options":
                menu.AddComponent<options_scr>();
                menu.AddComponent<opt_scr>();
                Buttons(0, 2, "bg_music_button", "bg_sounds_button", "sfx_sounds_button", "back_button");
                break;
            case "scores":
                menu.AddComponent<scores>();
                // Gives the mainMenu that Menu added its label for the high score.
                menu.GetComponent<mainMenu>().highScore = Make("high_score", 0, 2, -8).AddComponent<GUIText>();
                Buttons(0, -2, "home_button");
                break;
            case "levels":
                menu.AddComponent<level_start>();
                for (int n = 1; n <= 20; n++)
                {
                    // Five columns by four rows, named 1 to 20: n 1 is at (-6, 3), n 5 at (6, 3)
                    // and n 20 at (6, -3).
                    Button("" + n, -6 + 3 * ((n - 1) % 5), 3 - 2 * ((n - 1) / 5));
                }
                Buttons(0, -4.5f, "close_levels_screen");
                break;
            case "level2_ball_behav":
                // A trigger ball makes Engine send OnTriggerEnter, not OnCollisionEnter, when it
                // meets a line.
                Level(1, Ball<level2_ball_behav>(true));
                break;
            case "level2_ball_behaviour":
                Level(1, Ball<level2_ball_behaviour>(false));
                break;
            case "script_2":
                Make("controller", 0, 0, 0).AddComponent<script_2>();
                // The ball is only a prefab here, and no labels or buttons are built.
                Engine.Prefab(Ball<ball_script_1>(false));
                Lines(1);
                break;
            case "ball_script":
                ball_script swiper = Make("controller", 0, 0, 0).AddComponent<ball_script>();
                swiper.minSwipeDistX = 100;
                // Unlike Ball's, this ball has no Halo or audio sources and stays in the scene.
                GameObject ball = Make("ball", -8, BallY, BallZ);
                ball.AddComponent<Renderer>().material = new Material { name = "ball" };
                swiper.Swipe = ball.AddComponent<SphereCollider>();
                break;
            default:
                // "level_07" also parses to 7. Levels 1 to 5 get a ball prefab and 6 to 20 a ball
                // in the scene; other names print a message and keep only the camera and the
                // prefabs.
                if (scene.StartsWith("level_") && int.TryParse(scene.Substring(6), out level) && level >= 1 && level <= 20)
                {
                    Level(level, level <= 5 ? Ball<NewBehaviourScript>(false) : null);
                }
                else
                {
                    Engine.Print("no scene named " + scene);
                }
                break;
        }
    }

    // Levels 1 to 5 bring their ball from the "ball" prefab; later ones hold theirs in the scene.
    static void Level(int level, GameObject prefab)
    {
        // Two audio sources, which AudioSource.Play prints as #1 and #2.
        GameObject controller = Make("controller", 0, 0, 0);
        controller.AddComponent<AudioSource>();
        controller.AddComponent<AudioSource>();
        GUIText time = Make("time_label", -6, 5, -8).AddComponent<GUIText>();
        GUIText number = Make("level_label", 0, 5, -8).AddComponent<GUIText>();
        GUIText score = Make("score_label", 6, 5, -8).AddComponent<GUIText>();
        if (prefab != null)
        {
            // The ball leaves the scene and is kept as the prefab named ball.
            Engine.Prefab(prefab);
            swipe_level_2ki play = controller.AddComponent<swipe_level_2ki>();
            play.timeLabel = time;
            play.levelLabel = number;
            play.scoreLabel = score;
        }
        else
        {
            swipe_level_2 play = controller.AddComponent<swipe_level_2>();
            play.timeLabel = time;
            play.levelLabel = number;
            play.scoreLabel = score;
            GameObject ball = Ball<level2_ball>(false);
            // Moved from Ball's x of -8 to -7.5.
            ball.transform.position = new Vector3(-7.5f, BallY, BallZ);
            play.Swipe = ball.GetComponent<SphereCollider>();
        }
        // Levels also get a menu object, for its mainMenu and audio source.
        Menu();
        Button("pause_button", -8, 4.2f);
        Button("home_button", 8, 4.2f);
        Button("settings_button", -4.5f, 4.2f);
        Button("high_score_button", 4.5f, 4.2f);
        Lines(level);
    }

    static GameObject Menu()
    {
        GameObject menu = Make("menu", 0, 0, 0);
        menu.AddComponent<mainMenu>();
        menu.AddComponent<AudioSource>();
        return menu;
    }

    // Red lines in lanes across the ball's path, two units apart; those that scroll down start
    // high, those that scroll up start low. red_line_1_1 shares red_line_1's lane half its wrap
    // (7.5) below it, so at level 0 the two never hit a ball at once.
    static void Lines(int level)
    {
        Line<red_line_1>("red_line_1", -6, 7);
        Line<red_line_1_1>("red_line_1_1", -6, -0.5f);
        Line<red_line_2>("red_line_2", -4, -4.5f);
        // Levels 3 and 5 swap in variant scripts for lanes -2 and 2; lane 6 uses
        // red_line_7_level_7 in every level.
        if (level == 3) Line<red_line_3_level_3>("red_line_3_level_3", -2, 7);
        else Line<red_line_3>("red_line_3", -2, 7);
        Line<red_line_4>("red_line_4", 0, -4.5f);
        if (level == 5) Line<red_line_5_level_5>("red_line_5_level_5", 2, 7);
        else Line<red_line_5>("red_line_5", 2, 7);
        Line<red_line_6>("red_line_6", 4, -4.5f);
        Line<red_line_7_level_7>("red_line_7_level_7", 6, -4.5f);
        Make("dangerline", 0, -5.5f, -6).AddComponent<dangerline>();
    }

    static void Line<T>(string name, float lane, float y) where T : Component
    {
        GameObject line = Make(name, lane, y, -6);
        // Against the ball's radius of 0.5, Overlap finds a hit while the centres are under 1.1
        // apart across and under 0.6 apart up or down.
        line.AddComponent<BoxCollider>().size = new Vector3(1.2f, 0.2f, 1);
        line.AddComponent<Renderer>().material = new Material { name = "red_line" };
        line.AddComponent<T>();
    }

    static GameObject Ball<T>(bool trigger) where T : Component
    {
        GameObject ball = Make("ball", -8, BallY, BallZ);
        ball.AddComponent<SphereCollider>().isTrigger = trigger;
        ball.AddComponent<Renderer>().material = new Material { name = "ball" };
        ball.AddComponent<Halo>();
        ball.AddComponent<AudioSource>();
        ball.AddComponent<AudioSource>();
        ball.AddComponent<T>();
        return ball;
    }

    // The prefabs that every scene's scripts may load; the art is blank.
    static void Art()
    {
        // Each screen gets a material of its own name and becomes a prefab, so it appears only
        // when cloned.
        foreach (string name in new[] { "blast_sprite", "mission_compromised", "mission_accomplished", "timeup_screen" })
        {
            GameObject screen = Make(name, 0, 1.5f, -9.5f);
            screen.AddComponent<Renderer>().material = new Material { name = name };
            Engine.Prefab(screen);
        }
        Engine.Prefab(Button("retry_button", 0, -2, -9));
        Engine.Prefab(Button("next_mission", 0, -2, -9));
        GameObject quote = Make("quots_prefb", 0, -4, -9);
        quote.AddComponent<GUIText>();
        Engine.Prefab(quote);
    }

    static void Buttons(float x, float top, params string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            // Each button sits 1.3 below the last.
            Button(names[i], x, top - 1.3f * i);
        }
    }

    static GameObject Button(string name, float x, float y, float z = -8)
    {
        GameObject button = Make(name, x, y, z);
        // The material takes the button's name, which the show command prints.
        button.AddComponent<BoxCollider>().size = new Vector3(2.8f, 1, 0.2f);
        button.AddComponent<Renderer>().material = new Material { name = name };
        return button;
    }

    static GameObject Make(string name, float x, float y, float z)
    {
        // The constructor puts the object in the scene with a Transform, so everything made here
        // is live until Engine.Prefab takes it out.
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }
}
