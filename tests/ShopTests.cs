/*
 * Checks the upgrade shop. Opening it adds the run's money, less one, to the saved AllMoney total.
 * Buy takes the price, raises that upgrade's saved level and refreshes the price, level icon,
 * button and info window. Level 9 blocks further buying. The price shown first is for StartSpeed:
 * $100 at level 0 and $300 at level 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest {
    static readonly string[] Upgrades = { "StartSpeed", "GetMoney", "DownSpeed", "UpSpeed", "GoSpeed", "Boom" };

    static string LevelIcon(string upgrade) {
        // The level is read from the sprite name of the upgrade's child named Lvl.
        return GameObject.Find(upgrade).transform.Cast<Transform>().Single(t => t.name == "Lvl").GetComponent<Image>().sprite.name;
    }

    [Fact]
    public void OpeningTheShopAddsTheRunsMoneyLessOneAndSavesIt() {
        PlayerPrefs.SetInt("AllMoney", 50);
        Load();
        Player.money = 71;
        Player.Shop();
        // 50 saved + 71 − 1 = 120.
        Assert.Equal("120", Text("Allmoney"));
        // The path is reassigned before reading back, as after Save in SavedLevelsShowAtStart, so
        // the check reads the stored value.
        PlayerPrefs.path = PlayerPrefs.path;
        Assert.Equal(120, PlayerPrefs.GetInt("AllMoney"));
        Assert.True(Get<Canvas>("Shop").enabled);
        // Opening the shop removes the score window from the scene.
        Assert.Null(GameObject.Find("ScoreWindow"));
        Assert.Equal("$100", Text("Price"));
        // 120 covers the $100 price.
        Assert.True(Get<Button>("Buy").interactable);
    }

    [Fact]
    public void BuyingTakesThePriceRaisesTheLevelAndRefreshes() {
        PlayerPrefs.SetInt("AllMoney", 350);
        Load();
        Click("OpenShop");
        Assert.True(Get<Canvas>("Shop").enabled);
        Click("GetMoney");
        Assert.Equal("GetMoney_Pic", Sprite("Current"));
        Assert.Equal("$100", Text("Price"));
        Assert.StartsWith("More Money", Text("Content"));
        Click("Buy");
        Assert.Equal(1, PlayerPrefs.GetInt("GetMoney"));
        // 350 − 100 = 250.
        Assert.Equal(250, PlayerPrefs.GetInt("AllMoney"));
        Assert.Equal("250", Text("Allmoney"));
        Assert.Equal("$300", Text("Price"));
        Assert.Equal("Interface/Lvl/Lvl1", LevelIcon("GetMoney"));
        // 250 doesn't cover the next 300.
        Assert.False(Get<Button>("Buy").interactable);
        // The info window shows the InfoNo sprite when the price can't be paid.
        Assert.Equal("Interface/Windows/InfoNo", Sprite("InfoWindow"));
    }

    [Fact]
    public void ALevel9UpgradeIsNotBoughtAgain() {
        PlayerPrefs.SetInt("Boom", 9);
        // 20000 covers any price, so only the level can stop the purchase.
        PlayerPrefs.SetInt("AllMoney", 20000);
        Load();
        Click("Boom");
        Click("Buy");
        Assert.Equal(9, PlayerPrefs.GetInt("Boom"));
        Assert.Equal(20000, PlayerPrefs.GetInt("AllMoney"));
    }

    [Fact]
    public void SavedLevelsShowAtStart() {
        // Each upgrade is saved at a different level, 1 to 6 in order, so a mix-up would show.
        for (int i = 0; i < Upgrades.Length; i++) PlayerPrefs.SetInt(Upgrades[i], i + 1);
        PlayerPrefs.Save();
        PlayerPrefs.path = PlayerPrefs.path;
        Load();
        for (int i = 0; i < Upgrades.Length; i++) Assert.Equal("Interface/Lvl/Lvl" + (i + 1), LevelIcon(Upgrades[i]));
        // StartSpeed is at level 1, so the price of level 2.
        Assert.Equal("$300", Text("Price"));
    }

    [Fact]
    public void ABoughtStartSpeedLevelRaisesTheNextLaunch() {
        PlayerPrefs.SetInt("AllMoney", 100);
        Load();
        Click("OpenShop");
        Click("StartSpeed");
        Click("Buy");
        Click("Restart");
        // 1.1 s covers the one-second delay before the Restart reload.
        Engine.Run(1.1f);
        Launch();
        // StartForce 1300 plus 13 a level, for one step of 0.02 s.
        AssertVelocity(26.26f, 26.26f);
    }
}
