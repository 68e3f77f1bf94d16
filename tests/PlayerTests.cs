/*
 * Checks the flying player. A dive spends the charge, each pickup changes money, velocity and the
 * charge sprite, and floor hits throw out smoke puffs. Fly saves every upgrade at level 2 before
 * Load, launches at full force and waits 2.1 s, so the meter is gone. Hit places a Resources/Food
 * prefab 1000 units ahead, puts the player just above it and plays until the log has one more hit
 * line for that name. HitGives then checks money and velocity.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {
    /// <summary>
    /// The charge level is read from the sprite name, running from "Pressure0" to "Pressure6".
    /// </summary>
    static string Charge => Get<SpriteRenderer>("Pressure").sprite.name;
    /// <summary>
    /// Each child of Environment counts as a smoke puff.
    /// </summary>
    static Transform[] Smoke => Get<Transform>("Environment").Cast<Transform>().ToArray();

    /// <summary>Launched, with every upgrade at level 2 and the meter gone, so a tap only dives.</summary>
    void Fly() {
        // The levels are saved before Load so the loaded scene starts with them.
        foreach (string upgrade in new[] { "DownSpeed", "GetMoney", "UpSpeed", "GoSpeed", "Boom" }) PlayerPrefs.SetInt(upgrade, 2);
        Load();
        Launch();
        Engine.Run(2.1f);
    }

    /// <summary>Drops the player at (10, -10) onto a new object of that name, or the floor, until it hits.</summary>
    void Hit(string name) {
        // Earlier hits of the same name are counted, so only a new one ends the wait.
        int hits = Logged("Player hits " + name);
        // 1000 units ahead keeps the drop away from whatever already lies near the player.
        float x = Player.transform.position.x + 1000, top = 0;
        if (name != "Floor") {
            Object.Instantiate(Resources.Load("Food/" + name), new Vector3(x, 100, 0), Quaternion.identity).name = name;
            // The object sits at y 100, so the player starts at 100.5 + 0.55 = 101.05, and at 0.55
            // for the floor.
            top = 100.5f;
        }
        Player.transform.position = new Vector3(x, top + 0.55f, 0);
        Body.velocity = new Vector2(10, -10);
        // The loop waits at most 10 frames for the hit.
        for (int i = 0; i < 10 && Logged("Player hits " + name) == hits; i++) Engine.Frame();
        Assert.Equal(hits + 1, Logged("Player hits " + name));
    }

    void HitGives(string name, int money, float x, float y) {
        Hit(name);
        Assert.Equal(money, Player.money);
        AssertVelocity(x, y);
    }

    [Fact]
    public void ADiveWithFullChargePushesDownAndEmptiesIt() {
        Fly();
        Assert.Equal("Pressure6", Charge);
        Vector2 before = Body.velocity;
        Tap();
        // A force of (50, -500 - 10 * 2) for one step; the frame may take a step of gravity too.
        Assert.Equal(before.x + 1, Body.velocity.x, 3);
        // 520 × 0.02 = 10.4, and up to 0.2 more allows for one step of gravity.
        Assert.InRange(before.y - Body.velocity.y, 10.4f, 10.6f);
        Engine.Frame();
        Assert.Equal("Pressure0", Charge);
        before = Body.velocity;
        Tap();
        // With the charge at zero, a tap leaves the x speed unchanged.
        Assert.Equal(before.x, Body.velocity.x);
    }

    [Fact]
    public void EachHitGivesItsMoneyBounceAndCharge() {
        Fly();
        Tap();
        // Money adds up over the hits: +20, +60, +20, +20, +20, and nothing for the floor.
        HitGives("Food", 20, 9, 10.8f);
        // Each pickup adds one charge level except Pressure_, which adds two (4 to 6).
        Assert.Equal("Pressure1", Charge);
        HitGives("Foodx2", 80, 9, 10.8f);
        HitGives("Dynamite", 100, 14, 14.6f);
        HitGives("Balloon", 120, 10.4f, 30.6f);
        Assert.Equal("Pressure4", Charge);
        HitGives("Pressure_", 140, 9, 10.8f);
        Assert.Equal("Pressure6", Charge);
        HitGives("Floor", 140, 4.32f, 4);

        // After the run the floor only makes smoke.
        Player.enabled = false;
        Engine.Run(0.1f);
        int puffs = Smoke.Length;
        Hit("Floor");
        Assert.Equal(0, Body.velocity.y);
        Assert.Equal(puffs + 20, Smoke.Length);
    }

    [Fact]
    public void AFloorHitMakesTwentyPuffsThatRiseFadeAndGo() {
        Load();
        // The player lands at the start.
        while (Logged("Player hits Floor") == 0) Engine.Frame();
        Vector3 spawner = Get<Transform>("Spawner").position;
        Assert.Equal(20, Smoke.Length);
        Assert.All(Smoke, puff => {
            Assert.Equal("Smoke", puff.name);
            // Puffs land in a band from 1.2 left to 0.3 right of the spawner and up to 0.1 above
            // it.
            Assert.InRange(puff.position.x, spawner.x - 1.2f, spawner.x + 0.3f);
            Assert.InRange(puff.position.y, spawner.y, spawner.y + 0.1f);
        });
        Transform first = Smoke[0];
        float y = first.position.y;
        List<float> alphas = new List<float>();
        // The loop stops after 180 frames or once the first puff is destroyed, because a destroyed
        // Unity object converts to false.
        for (int i = 0; i < 60 * 3 && first; i++) {
            float alpha = first.GetComponent<SpriteRenderer>().material.color.a;
            // Only changes are kept, so the list holds the fade steps and not one entry per frame.
            if (alphas.Count == 0 || alphas.Last() != alpha) alphas.Add(alpha);
            if (i == 6) Assert.True(first.position.y > y);
            Engine.Frame();
        }
        Engine.Run(2f);
        // Rounded to one decimal, the puff fades by 0.2 per step from full opacity.
        Assert.Equal(new[] { 1f, 0.8f, 0.6f, 0.4f, 0.2f }, alphas.Take(5).Select(a => (float)System.Math.Round(a, 1)));
        Assert.Empty(Smoke);
    }
}
