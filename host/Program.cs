/*
 * Runs with the invariant culture so numbers print with a dot. The first frame runs every script's
 * Start before the first status. tap and key queue a release and run one frame, click calls the
 * button at once, wait runs frames, and show prints one object.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does the engine's part: loads the game scene, then plays it with the commands read from
// standard input, one a line, and prints a status line after each (see README.md).
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
GameScene.Register();
SceneManager.LoadScene(GameScene.Name);
Engine.Frame();
Status();
string line;
while ((line = Console.ReadLine()) != null) {
    // Splitting into at most two words keeps spaces in the name: show Main Camera gives the name
    // Main Camera.
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    string name = words.Length > 1 ? words[1].Trim() : "";
    switch (words[0]) {
        case "tap":
            // The release is queued; the frame run next moves it into the released set, so
            // GetMouseButtonUp is true in that one frame.
            Input.ReleaseMouseButton(0);
            Engine.Frame();
            break;
        case "key":
            Input.ReleaseKey(name);
            Engine.Frame();
            break;
        case "click":
            Button button = GameObject.Find(name)?.GetComponent<Button>();
            // Click runs without a frame, so anything it schedules with Invoke waits for a later
            // wait.
            if (button) button.Click();
            else Console.WriteLine("no button " + name);
            break;
        case "wait":
            // wait 0.5 runs 30 frames; text that is not a number runs none.
            Engine.Run(float.TryParse(name, out float seconds) ? seconds : 0);
            break;
        case "show":
            Show(name);
            break;
        default:
            Console.WriteLine("commands: tap, key K, click NAME, wait S, show NAME");
            break;
    }
    Status();
}
// Unity saves PlayerPrefs when the game quits.
PlayerPrefs.Save();

static void Status() {
    GameObject player = GameObject.Find("Player");
    string state = player
        ? $"player at {player.transform.position}, velocity {player.GetComponent<Rigidbody2D>().velocity}, money {player.GetComponent<Player>().money}"
        : "no player";
    Text score = GameObject.Find("Score")?.GetComponent<Text>();
    Console.WriteLine($"[{Time.time:F2} s] scene {Application.loadedLevelName}: {state}, score {(score ? score.text : "-")}, AllMoney {PlayerPrefs.GetInt("AllMoney")}");
}

static void Show(string name) {
    // Prefabs are not in SceneManager.objects, and of same-named objects only the first is found:
    // show Marker gives the one at x 25.
    GameObject go = SceneManager.objects.FirstOrDefault(o => o.name == name);
    if (!go) {
        Console.WriteLine("no object " + name);
        return;
    }
    string shown = $"{name} at {go.transform.position}, active {go.activeInHierarchy}";
    Text text = go.GetComponent<Text>();
    if (text) shown += ", text \"" + text.text.Replace("\n", "\\n").Replace("\t", "\\t") + "\"";
    Sprite sprite = go.GetComponent<Image>()?.sprite ?? go.GetComponent<SpriteRenderer>()?.sprite;
    if (sprite) shown += ", sprite " + sprite.name;
    Button button = go.GetComponent<Button>();
    if (button) shown += ", interactable " + button.interactable;
    Canvas canvas = go.GetComponent<Canvas>();
    if (canvas) shown += ", canvas enabled " + canvas.enabled;
    Console.WriteLine(shown);
}
