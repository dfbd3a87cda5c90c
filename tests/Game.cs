// Shared start for every test: a fresh engine, the start's scenes, and the input a player gives.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[Collection("Engine")]
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        UnityEngine.Random.seed = 1;
    }

    // Loads a scene as the start does: built, then one frame (its Start).
    protected static void Load(string scene) { Engine.LoadScene(scene); Engine.RunFrame(); }

    // Lines of the start's commands (README): wait S, key/release NAME, mouse X Y, down, up, click NAME, button, joystick.
    protected static void Run(params string[] lines) { foreach (string l in lines) Program.Run(l); }

    protected static void Wait(float s) { Engine.RunSeconds(s); }
    protected static void Press(string key) { Run("key " + key, "release " + key); }
    protected static void Hold(string key, float s) { Run("key " + key, "wait " + s, "release " + key); }
    protected static void Tap(int x, int y) { Run("mouse " + x + " " + y, "down", "up", "wait 0.2"); }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static string Text(string name) { return Get<UILabel>(name).text; }
    protected static UISprite Ui(string name) { return Get<UISprite>(name); }
    protected static Player Player { get { return Get<Player>("Player"); } }
    protected static StateManager State { get { return Get<StateManager>("StateManager"); } }
    protected static string Scene { get { return Application.loadedLevelName; } }
    protected static int Count(string name) { return Engine.SceneObjects().Count(g => g.name == name); }

    // Runs frames until the condition holds (at most s seconds); false if it never did.
    protected static bool WaitFor(System.Func<bool> done, float s)
    {
        for (int i = 0; i < s * 60; i++) { if (done()) return true; Engine.RunFrame(); }
        return done();
    }

    // What the game prints while the lines run.
    protected static string Output(params string[] lines)
    {
        System.IO.TextWriter was = System.Console.Out;
        System.IO.StringWriter w = new System.IO.StringWriter();
        System.Console.SetOut(w);
        try { Run(lines); } finally { System.Console.SetOut(was); }
        return w.ToString();
    }

    // Sets the player down at x on the ground (a shortcut for a long walk).
    protected static void PlaceAt(float x)
    {
        Player.transform.position = new Vector3(x, 1, 0);
        Player.rigidbody2D.velocity = new Vector2(0, 0);
        Engine.RunSeconds(0.1f);
    }
}
