/*
 * Checks the end of a run. While the player flies, the score text tracks the player's x. When the
 * player stops, the score is compared with the saved Record. A higher score is saved and shown
 * with the Record effect and the score window, and the money count then runs until Resume becomes
 * usable. A lower score leaves the saved record as it was.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunEndTests : GameTest {
    [Fact]
    public void ARunEndsWithTheScoreWindowAndANewRecord() {
        Load();
        Launch();
        Engine.Run(1f);
        // The cast truncates, so x = 37.9 shows "37".
        Assert.Equal("" + (int)Player.transform.position.x, Text("Score"));
        // Enough that the count takes some frames.
        Player.money = 30;
        EndRun();
        string score = Text("Score");
        Assert.Equal(int.Parse(score), PlayerPrefs.GetInt("Record"));
        Assert.Equal(score + " m", Text("Record"));
        Assert.True(UnderCamera("Record(Clone)"));
        Assert.True(Get<Canvas>("ScoreWindow").enabled);
        Assert.Equal(score, Text("Distance"));
        Assert.False(Get<Button>("Resume").interactable);
        // Resume stays disabled until the count ends, and the loop waits at most 1200 frames.
        for (int i = 0; i < 60 * 20 && !Get<Button>("Resume").interactable; i++) Engine.Frame();
        // As in the shop, the shown money is one less than Player.money.
        Assert.Equal("" + (Player.money - 1), Text("Money"));
    }

    [Fact]
    public void AShorterRunKeepsTheRecord() {
        // 100000 is far beyond what a single launch reaches here.
        PlayerPrefs.SetInt("Record", 100000);
        Load();
        Launch();
        EndRun();
        Assert.Equal(100000, PlayerPrefs.GetInt("Record"));
        Assert.Equal("100000 m", Text("Record"));
        Assert.False(UnderCamera("Record(Clone)"));
    }
}
