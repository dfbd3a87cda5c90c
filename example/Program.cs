// The start: loads the first scene and plays the game from typed commands, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// These are the only names that key and release accept; any other word prints this list and
    /// runs no frame.
    /// </summary>
    static readonly string[] Keys = { "space", "x", "z", "c", "p", "left", "right", "up" };
    /// <summary>
    /// The button command accepts only these names, and only when an active object of the same name
    /// is in the scene.
    /// </summary>
    static readonly string[] TouchButtons = { "Fire", "Jump", "GrenadeButton" };
    /// <summary>
    /// Numbers are read and printed with the invariant culture, so 1.5 always uses a dot and "1,5"
    /// is rejected, whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Main(string[] args)
    {
        Scenes.Register();
        // The first argument names the scene, or Splash when none is given; one frame then runs,
        // as Run gives a newly loaded scene, before any command is read.
        Engine.LoadScene(args.Length > 0 ? args[0] : "Splash");
        Engine.RunFrame();
        string line;
        // The loop ends at the end of input or at a line reading quit; blank lines and lines
        // starting with # run nothing, not even a frame.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            // Echoing first puts each command above the output it causes, so a transcript reads in
            // order.
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    // One command; every command but show and help runs at least one frame. When the command ends
    // with a new scene loaded, that scene gets one frame (its Start), as it would be on screen
    // before the player could act on it.
    public static void Run(string line)
    {
        GameObject first = Engine.SceneObjects().FirstOrDefault();
        Command(line);
        // The first object was real before the command but now compares equal to null, because
        // UnityEngine.Object's == treats a destroyed object as null; only then does the extra
        // frame run. With an empty scene, first is null and no extra frame runs.
        if ((object)first != null && first == null) Engine.RunFrame();
    }

    static void Command(string line)
    {
        // A null separator splits on any whitespace; w[0] needs at least one word, which Main
        // ensures by skipping blank lines.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // The rest keeps its inner spaces, so "click Start Button" gives "Start Button" as a
        // single name.
        string rest = line.Substring(w[0].Length).Trim();
        float a, b;
        switch (w[0])
        {
            case "wait":
                // "wait" alone, "wait -1" or an unreadable number prints the usage line and runs
                // no frame.
                if (w.Length == 2 && Num(w[1], out a) && a >= 0) Engine.RunSeconds(a);
                else Console.WriteLine("wait: give the seconds, e.g. wait 1.5");
                return;
            case "key":
            case "release":
                // The command word decides the state: "key space" holds space and "release space"
                // lets go of it; either way one frame follows.
                if (w.Length == 2 && Keys.Contains(w[1])) Frame(() => Engine.SetKey(w[1], w[0] == "key"));
                else Console.WriteLine(w[0] + ": unknown key '" + rest + "' (" + string.Join(", ", Keys) + ")");
                return;
            case "mouse":
                if (w.Length == 3 && Num(w[1], out a) && Num(w[2], out b)) Frame(() => Engine.SetMouse(a, b));
                else Console.WriteLine("mouse: give the screen pixel, e.g. mouse 640 360");
                return;
            case "down":
            case "up":
                Frame(() => Engine.SetMouseButton(w[0] == "down"));
                return;
            case "click":
                Click(rest);
                return;
            case "button":
                if (w.Length == 3 && TouchButtons.Contains(w[1]) && (w[2] == "down" || w[2] == "up"))
                {
                    // Find sees only active scene objects, so a button on a hidden screen counts
                    // as absent and raises no event.
                    if (GameObject.Find(w[1]) == null) Console.WriteLine("button: no " + w[1] + " button on this screen");
                    else Frame(() => { if (w[2] == "down") EasyButton.Press(w[1]); else EasyButton.Release(w[1]); });
                }
                else Console.WriteLine("button: give Fire, Jump or GrenadeButton, then down or up");
                return;
            case "joystick":
                // The joystick must be present before the arguments are checked; X and Y are
                // passed on without clamping.
                if (GameObject.Find("Joystick") == null) Console.WriteLine("joystick: no joystick on this screen");
                else if (w.Length == 2 && w[1] == "end") Frame(EasyJoystick.EndMove);
                else if (w.Length == 3 && Num(w[1], out a) && Num(w[2], out b)) Frame(() => EasyJoystick.Move(new Vector2(a, b)));
                else Console.WriteLine("joystick: give X Y (-1 to 1) or end");
                return;
            case "show":
                Show(rest.Length > 0 ? rest : null);
                return;
            case "help":
                Console.WriteLine("commands: wait S | key NAME | release NAME | mouse X Y | down | up | click NAME [MESSAGE] |"
                    + " button Fire|Jump|GrenadeButton down|up | joystick X Y | joystick end | show [NAME] | quit");
                return;
            default:
                Console.WriteLine("unknown command '" + w[0] + "' (help lists them)");
                return;
        }
    }

    static bool Num(string s, out float v) { return float.TryParse(s, NumberStyles.Float, Inv, out v); }

    static void Frame(Action input) { input(); Engine.RunFrame(); }

    // What NGUI does on a click: the message (OnClick unless given) to the active object of that name.
    static void Click(string rest)
    {
        string name = rest, message = "OnClick";
        GameObject go = rest.Length > 0 ? GameObject.Find(rest) : null;
        int cut = rest.LastIndexOf(' ');
        // The whole text is tried as a name first, and only when no object has it is the last word
        // split off as the message. For example, "click Start Button OnPress" finds no "Start
        // Button OnPress" and sends OnPress to Start Button, while a name that exists whole gets
        // OnClick.
        if (go == null && cut > 0)
        {
            name = rest.Substring(0, cut);
            message = rest.Substring(cut + 1);
            go = GameObject.Find(name);
        }
        // The error quotes the whole text, not the split name.
        if (go == null) { Console.WriteLine("click: no active object named '" + rest + "'"); return; }
        Frame(() => go.SendMessage(message));
    }

    // The screen: each active object (or NAME and what is under it), where it is and what it draws.
    static void Show(string name)
    {
        List<GameObject> list = Engine.SceneObjects();
        if (name != null)
        {
            GameObject root = GameObject.Find(name);
            if (root == null) { Console.WriteLine("show: no active object named '" + name + "'"); return; }
            // Under counts the root itself, so the root is listed together with everything beneath
            // it, in scene order.
            list = list.Where(g => Under(g.transform, root.transform)).ToList();
        }
        // This prints a header such as "[Game t=12.50 paused]", where paused appears only when
        // timeScale is exactly 0.
        Console.WriteLine("[" + Application.loadedLevelName + " t=" + Time.time.ToString("F2", Inv) + (Time.timeScale == 0 ? " paused" : "") + "]");
        Camera cam = Camera.main;
        foreach (GameObject g in list) Console.WriteLine(Describe(g, cam));
    }

    static bool Under(Transform t, Transform root)
    {
        for (; t != null; t = t.parent) if (t == root) return true;
        return false;
    }

    static string Describe(GameObject g, Camera cam)
    {
        string path = g.name;
        // The path is built by prepending each ancestor's name, giving for example "UI
        // Root/Panel/Label".
        for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        Vector3 p = g.transform.position;
        string s = path + " at (" + F(p.x) + ", " + F(p.y) + ")";
        if (cam != null)
        {
            // Math.Round sends a midpoint to the even neighbour, so 2.5 prints as 2 and 3.5 as 4.
            Vector3 px = cam.WorldToScreenPoint(p);
            s += " px (" + Math.Round(px.x) + ", " + Math.Round(px.y) + ")";
        }
        // The tag appears only when it differs from the default.
        if (g.tag != "Untagged") s += " tag " + g.tag;
        UILabel label = g.GetComponent<UILabel>();
        if (label != null) s += " label \"" + label.text + "\"";
        UISprite ui = g.GetComponent<UISprite>();
        if (ui != null) s += " sprite '" + ui.spriteName + "' " + ui.width + "x" + ui.height + " " + C(ui.color);
        SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
        if (sr != null)
        {
            // The sprite name is empty when no sprite is set, and hidden marks a disabled
            // renderer.
            s += " sprite '" + (sr.sprite != null ? sr.sprite.name : "") + "' " + C(sr.color) + (sr.enabled ? "" : " hidden");
            Material m = sr.sharedMaterial;
            // The material colour is printed only when it is not exactly white.
            if (m != null) s += " material '" + m.name + "'" + (m.mainTexture != null ? " texture '" + m.mainTexture.name + "'" : "") + (m.color.Equals(Color.white) ? "" : " " + C(m.color));
        }
        GUIText text = g.GetComponent<GUIText>();
        if (text != null) s += " text \"" + text.text + "\"";
        Animation anim = g.GetComponent<Animation>();
        if (anim != null && anim.playingClip != null) s += " playing " + anim.playingClip;
        return s;
    }

    /// <summary>
    /// At most two decimals are shown and trailing zeros are dropped: 1.5 gives "1.5", 2 gives "2"
    /// and 0.333 gives "0.33".
    /// </summary>
    static string F(float v) { return v.ToString("0.##", Inv); }

    static string C(Color c) { return "rgba(" + F(c.r) + ", " + F(c.g) + ", " + F(c.b) + ", " + F(c.a) + ")"; }
}
