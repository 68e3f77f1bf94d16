/*
 * Checks the spawner. Nothing appears before the launch, and after it objects appear beyond the
 * camera's right edge. The two ranges in ValuesIndex decide which kinds appear, and balloons need
 * Boom at level 1. Made finds spawned objects by exact name among all scene objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SpawnerTests : GameTest {
    static readonly string[] Spawned = { "Food", "Foodx2", "Pressure_", "Dynamite", "Balloon" };

    static GameObject[] Made(params string[] names) => SceneManager.objects.Where(o => names.Contains(o.name)).ToArray();

    [Fact]
    public void AfterTheLaunchObjectsAppearAheadOfThePlayerOutOfSight() {
        Load();
        Engine.Run(2f);
        // Two seconds without a launch make nothing.
        Assert.Empty(Made(Spawned));
        Launch();
        // The loop waits at most 600 frames for the first spawn.
        for (int i = 0; i < 600 && Made(Spawned).Length == 0; i++) Engine.Frame();
        // orthographicSize is half the view height, so half height × aspect is half the width, and
        // adding the camera x gives the right edge.
        float sightEdge = Camera.main.transform.position.x + Camera.main.orthographicSize * Camera.main.aspect;
        Assert.All(Made(Spawned), made => Assert.True(made.transform.position.x > sightEdge));
        Engine.Run(10f);
        Assert.NotEmpty(Made("Food", "Foodx2", "Pressure_"));
        // GameTest clears all saved values, so Boom is 0 and no balloon appears.
        Assert.Empty(Made("Balloon"));
    }

    [Fact]
    public void TheChancesComeFromValuesIndex() {
        Load();
        ValuesIndex values = Get<ValuesIndex>("Player");
        values.CreateBoxRandom = new Vector2(2, 3);
        // With these two ranges, only dynamite is expected to appear in 3 s.
        values.CreateDynamiteRandom = new Vector2(-1, 100);
        Launch();
        Engine.Run(3f);
        Assert.NotEmpty(Made("Dynamite"));
        Assert.Empty(Made("Food", "Foodx2", "Pressure_", "Balloon"));
    }

    [Fact]
    public void BalloonsFlyFromBoomLevel1() {
        PlayerPrefs.SetInt("Boom", 1);
        Load();
        Launch();
        Engine.Run(1.5f);
        GameObject balloon = Made("Balloon").First();
        // A balloon's collider is a trigger, and after 1.5 s the balloon is above y = 1.
        Assert.True(balloon.GetComponent<Collider2D>().isTrigger);
        Assert.True(balloon.transform.position.y > 1);
    }
}
