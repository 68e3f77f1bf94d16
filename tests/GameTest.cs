using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the scene that the host loads, with saved values in a temporary file, plays it through
/// the stand-in's frame loop and keeps what the game logs.
/// </summary>
public abstract class GameTest : IDisposable {
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected GameTest() {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
        GameScene.Register();
    }

    public void Dispose() { Console.SetOut(console); }

    protected static void Load() {
        SceneManager.LoadScene(GameScene.Name);
        Engine.Frame();
    }

    protected int Logged(string line) => log.ToString().Split('\n').Count(l => l.Trim() == line);

    protected static Player Player => GameObject.Find("Player").GetComponent<Player>();
    protected static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static string Sprite(string name) => Get<Image>(name).sprite.name;
    protected static void Click(string name) { Get<Button>(name).Click(); }
    protected static bool UnderCamera(string label) => Camera.main.transform.Cast<Transform>().Any(t => t.name == label);

    protected static void Tap() {
        Input.ReleaseMouseButton(0);
        Engine.Frame();
    }

    /// <summary>Taps when the arrow is well inside the 8° band, or well outside it.</summary>
    protected static void Launch(bool perfect = true) {
        Func<bool> inBand = () => {
            float z = Get<Transform>("SpeedMeter").eulerAngles.z;
            return perfect ? z < 5 || z > 355 : z > 20 && z < 340;
        };
        while (!inBand()) Engine.Frame();
        Tap();
    }

    /// <summary>Plays until the player has stood still long enough for the run to end.</summary>
    protected static void EndRun() {
        for (int i = 0; i < 60 * 120 && Player.enabled; i++) Engine.Frame();
        Assert.False(Player.enabled);
    }

    protected static void AssertVelocity(float x, float y) {
        Assert.Equal(x, Body.velocity.x, 2);
        Assert.Equal(y, Body.velocity.y, 2);
    }
}
