/*
 * Register files Build as the builder for the scene named Game and adds the prefabs that scripts
 * clone by Resources path. SceneManager.LoadScene calls Build on each load. Build makes every
 * object with Make and adds its components. The engine calls scripts in the order their objects
 * were made, so the order here matters. Buttons are wired straight to methods of the Player script
 * and of the AllAdsManager made here.
 */
using System;
using TalroDor.Ads;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the Unity editor's part: builds the game scene in code, with the objects that the scripts
/// look up (shared/scene.md), and registers it and the prefabs with the engine stand-in.
/// </summary>
public static class GameScene {
    public const string Name = "Game";

    public static void Register() {
        SceneManager.builders[Name] = Build;
        Prefab("Labels/Perfect");
        Prefab("Labels/Record");
        GameObject smoke = Prefab("Smoke/Smoke");
        smoke.AddComponent<SpriteRenderer>();
        smoke.AddComponent<Slide>();
        foreach (string food in new[] { "Food", "Foodx2", "Pressure_", "Dynamite", "Balloon" }) {
            // Only the balloon is a trigger, so the player passes through it with
            // OnTriggerEnter2D, while boxes and dynamite are solid and send OnCollisionEnter2D.
            Prefab("Food/" + food).AddComponent<Collider2D>().isTrigger = food == "Balloon";
        }
    }

    static void Build() {
        // Made first, so the launch tap reaches Player before SpeedMeter turns it on.
        GameObject player = Make("Player", 0, 0.5f);
        Player script = player.AddComponent<Player>();
        // Each pressure sprite is named by its index, Pressure0 and on, so show can tell which one
        // is set.
        for (int i = 0; i < script.pressure.Length; i++) script.pressure[i] = new Sprite { name = "Pressure" + i };
        player.AddComponent<ValuesIndex>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Animator>();
        Make("Spawner", 0, -0.5f, player);
        // The camera follows the player, a little ahead of it.
        GameObject camera = Make("Main Camera", 4, 2, player);
        camera.AddComponent<Camera>();
        camera.AddComponent<FoodCreate>();

        // The arrow's tip swings 1.5 above the meter; the edges turn it about 53 degrees either side.
        GameObject meter = Make("SpeedMeter", -3, 2);
        meter.AddComponent<SpeedMeter>();
        // Physics2D only tests colliders that sit on a body, so without this body the arrow would
        // never meet the edges; kinematic keeps gravity off it.
        meter.AddComponent<Rigidbody2D>().isKinematic = true;
        // Worked: the tip's box is 0.2 wide and the edges' inner sides lie 1.3 from the meter's x
        // of -3, so they overlap once 1.5 sin θ + 0.1 > 1.3, that is sin θ > 0.8.
        Trigger(meter, 0.2f, 0.2f).offset = new Vector2(0, 1.5f);
        Trigger(Make("LeftEdge", -4.9f, 2.75f), 1.2f, 2.5f);
        Trigger(Make("RightEdge", -1.1f, 2.75f), 1.2f, 2.5f);
        // The floor's top is at y 0, where the player's unit box, centred at 0.5, rests.
        Make("Floor", 0, -0.5f).AddComponent<Collider2D>().size = new Vector2(100000, 1);
        Make("Environment");
        Make("Labels", 4, 4);
        Make("Pressure").AddComponent<SpriteRenderer>();
        Text("Score");
        Text("Record");

        GameObject shop = Make("Shop");
        shop.AddComponent<Canvas>();
        Text("Price", shop);
        Text("Content", shop);
        Text("Allmoney", shop);
        Image("Current", shop);
        Image("InfoWindow", shop);
        // Click ignores a button that is not interactable, so Buy does nothing until a script
        // turns it on; Resume below starts the same way.
        Button("Buy", script.BuyButton, shop).interactable = false;
        Upgrade("StartSpeed", script.StartSpeed_, shop);
        Upgrade("GetMoney", script.GetMoney_, shop);
        Upgrade("DownSpeed", script.DownSpeed_, shop);
        Upgrade("UpSpeed", script.UpSpeed_, shop);
        Upgrade("GoSpeed", script.GoSpeed_, shop);
        Upgrade("Boom", script.Boom_, shop);

        GameObject window = Make("ScoreWindow");
        window.AddComponent<Canvas>();
        Text("Money", window);
        Text("Distance", window);
        Text("PrevMoney", window);
        Button("Resume", script.Shop, window).interactable = false;
        Button("Restart", script.ResetScene);
        Button("Home", script.Home);
        Button("OpenShop", script.enable_BuyWindow);

        AllAdsManager ads = Make("AllAdsManager").AddComponent<AllAdsManager>();
        ads.GetCoinPanel = Make("CoinPanel");
        // The coin panel starts hidden; the ad tests read its activeInHierarchy to see a rewarded
        // video's result.
        ads.GetCoinPanel.SetActive(false);
        Button("Popup", ads.ShowPopup);
        Button("VideoAds", ads.ShowVideoAds);
        Button("RewardedVideo", ads.ShowRewardedVideo);
        GameObject manager = Make("AdsManager");
        manager.AddComponent<AdsManager>();
        // AdsManager.Start gets each ad interface by GetComponent on its own object, so the
        // network must sit on this object.
        manager.AddComponent<AdNetworkStandIn>();

        foreach (int x in new[] { 25, 50, 100, 200 }) {
            GameObject marker = Make("Marker", x, 1);
            marker.AddComponent<Text>();
            marker.AddComponent<SetDistance>();
        }
    }

    static GameObject Prefab(string path) {
        // The name is the part after the first slash, so Food/Foodx2 is named Foodx2; a path
        // without a slash keeps its whole text.
        GameObject prefab = new GameObject(path.Substring(path.IndexOf('/') + 1));
        // Resources.Add takes the prefab out of SceneManager.objects, so the engine never calls
        // its scripts.
        Resources.Add(path, prefab);
        return prefab;
    }

    /// <summary>A child is placed relative to its parent.</summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null) {
        GameObject go = new GameObject(name);
        Vector3 origin = new Vector3();
        if (parent) {
            go.transform.parent = parent.transform;
            origin = parent.transform.position;
        }
        // The position is set once, in world terms: a child made at (4, 2) under the player at (0,
        // 0.5) starts at (4, 2.5).
        go.transform.position = origin + new Vector3(x, y, 0);
        return go;
    }

    static Collider2D Trigger(GameObject go, float width, float height) {
        Collider2D trigger = go.AddComponent<Collider2D>();
        trigger.size = new Vector2(width, height);
        trigger.isTrigger = true;
        return trigger;
    }

    static Text Text(string name, GameObject parent = null) => Make(name, 0, 0, parent).AddComponent<Text>();
    static Image Image(string name, GameObject parent = null) => Make(name, 0, 0, parent).AddComponent<Image>();

    static Button Button(string name, Action click, GameObject parent = null) {
        Button button = Make(name, 0, 0, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>An upgrade's button with its Lvl icon, and its picture for the shop's Current image.</summary>
    static void Upgrade(string name, Action select, GameObject shop) {
        Image("Lvl", Button(name, select, shop).gameObject);
        Image(name + "_Pic", shop).sprite = new Sprite { name = name + "_Pic" };
    }
}
