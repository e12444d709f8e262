// Does the host's part that Unity does for the scripts: it turns typed commands into clicks,
// touches, key presses and frames, and prints the scene on request.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    public static void Start(string scene)
    {
        Engine.BuildScene = Scenes.Build;
        Engine.Load(scene);
        // One frame, so that the scene has started when the first command comes.
        Engine.Step();
    }

    public static void Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : string.Empty, arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        double seconds;
        if (verb == string.Empty)
            return;
        if (verb == "tap")
            Tap(arg);
        else if (verb == "swipe" && (arg == "left" || arg == "right"))
            Swipe(arg == "left" ? -60 : 60);
        else if (verb == "key" && arg == "escape")
        {
            Frame(KeyCode.Escape, true);
            Frame(KeyCode.Escape, false);
        }
        else if (verb == "wait" && double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++) Engine.Step();
        else if (verb == "show")
            foreach (GameObject o in Engine.Objects())
                Engine.Print(o.name + " " + o.transform.position
                    + (o.renderer != null ? " material=" + (o.renderer.material != null ? o.renderer.material.name : "none") + (o.renderer.enabled ? "" : " hidden") : "")
                    + (o.guiText != null ? " text=\"" + o.guiText.text + "\"" : ""));
        else
            Engine.Print("unknown command: " + line.Trim() + " (tap NAME, swipe left|right, key escape, wait SECONDS, show)");
    }

    // The object of that name, or a clone of the prefab of that name.
    public static GameObject Find(string name)
    {
        return Engine.Objects().FirstOrDefault(o => o.name == name || o.name == name + "(Clone)");
    }

    // A mouse click, and a touch, at the screen point of the named object.
    static void Tap(string name)
    {
        GameObject target = Find(name);
        if (target == null)
        {
            Engine.Print("no object named " + name);
            return;
        }
        Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
        Engine.mousePosition = point;
        Vector2 at = new Vector2(point.x, point.y);
        Frame(KeyCode.Mouse0, true, new Touch { position = at, phase = TouchPhase.Began });
        Frame(KeyCode.Mouse0, false, new Touch { position = at, phase = TouchPhase.Ended });
        Engine.touches = new Touch[0];
    }

    // One finger across the middle of the screen: Began with no movement, Moved, Moved, Ended.
    static void Swipe(float step)
    {
        float x = Screen.width / 2, y = Screen.height / 2;
        Frame(null, false, new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
        Frame(null, false, new Touch { position = new Vector2(x + step, y), deltaPosition = new Vector2(step, 0), phase = TouchPhase.Moved });
        Frame(null, false, new Touch { position = new Vector2(x + 2 * step, y), deltaPosition = new Vector2(step, 0), phase = TouchPhase.Moved });
        Frame(null, false, new Touch { position = new Vector2(x + 2 * step, y), phase = TouchPhase.Ended });
        Engine.touches = new Touch[0];
    }

    static void Frame(KeyCode? key, bool down, params Touch[] touches)
    {
        if (Engine.quit) return;
        if (key != null) Engine.Hold(key.Value, down);
        Engine.touches = touches;
        Engine.Step();
    }
}
