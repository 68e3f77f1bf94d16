/*
 * Checks scene controls. The R key sets every saved key to zero and reloads the scene, Restart
 * hides the ad banner and reloads about a second later, and Home loads StartScene. Ad messages are
 * counted in the console text that GameTest captures.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest {
    static readonly string[] Saved = { "AllMoney", "StartSpeed", "GetMoney", "DownSpeed", "UpSpeed", "GoSpeed", "Boom", "Record" };

    [Fact]
    public void KeyRClearsEverySavedValueAndReloads() {
        // A value of 3 makes the reset to zero visible.
        foreach (string key in Saved) PlayerPrefs.SetInt(key, 3);
        Load();
        Player before = Player;
        Input.ReleaseKey("r");
        Engine.Frame();
        // The keys are cleared in the same frame, while the reload comes later.
        Assert.All(Saved, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
        Engine.Run(1.1f);
        // A different Player instance shows that the scene was reloaded.
        Assert.NotSame(before, Player);
    }

    [Fact]
    public void RestartReloadsASecondLaterAndHomeLoadsTheStartScene() {
        Load();
        Player before = Player;
        Click("Restart");
        Assert.Equal(1, Logged("Ads: banner hidden"));
        Engine.Run(0.9f);
        Assert.Same(before, Player);
        Engine.Run(0.2f);
        // Between 0.9 and 1.1 s after the click, the old Player is replaced.
        Assert.NotSame(before, Player);
        Click("Home");
        Assert.Equal(2, Logged("Ads: banner hidden"));
        Assert.Equal("StartScene", Application.loadedLevelName);
        // StartScene has no Player object.
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void ADistanceMarkerShowsItsX() {
        Load();
        Assert.Equal("25", Text("Marker"));
    }
}
