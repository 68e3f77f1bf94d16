/*
 * Checks the launch meter: a tap with the arrow near zero degrees launches with full force and
 * shows the Perfect effect, a tap far from zero gives an equal but weaker push on both axes, and
 * the arrow swings back and forth between limits. The constructor calls Load, and xUnit builds a
 * new instance for each test, so each test starts on a freshly loaded scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest {
    public LaunchTests() { Load(); }

    [Fact]
    public void TapNearZeroLaunchesWithFullForceAndPerfect() {
        Launch();
        Assert.True(Player.enabled);
        // StartForce 1300 for one physics step of 0.02 s.
        AssertVelocity(26, 26);
        Assert.True(Player.GetComponent<Animator>().GetBool("Fly"));
        Assert.True(UnderCamera("Perfect(Clone)"));
        // A second tap before the meter is gone only dives: (50, -500) adds 1 to the x speed.
        Tap();
        Engine.Run(0.1f);
        // 26 plus 50 × 0.02 = 1 gives 27.
        Assert.Equal(27, Body.velocity.x, 2);
        Engine.Run(2f);
        // The meter is expected to be gone 2.1 s after the launch.
        Assert.Null(GameObject.Find("SpeedMeter"));
    }

    [Fact]
    public void TapOutsideTheBandLaunchesWithHalfToTwoThirds() {
        Launch(perfect: false);
        Assert.Equal(Body.velocity.x, Body.velocity.y);
        // 650 and 866 are one half and about two thirds of 1300, so 13 to 17.32 after one 0.02 s
        // step.
        Assert.InRange(Body.velocity.x, 650 * 0.02f, 866 * 0.02f);
        Assert.False(UnderCamera("Perfect(Clone)"));
    }

    [Fact]
    public void EdgeTriggersReverseTheSwing() {
        float[] angles = Enumerable.Range(0, 120).Select(i => {
            Engine.Frame();
            float z = Get<Transform>("SpeedMeter").eulerAngles.z;
            // Angles above 180 become negative, so 350 reads as -10 and the swing runs through
            // zero.
            return z > 180 ? z - 360 : z;
        }).ToArray();
        // Over 120 frames both limits must be reached, and the swing must turn back before 70
        // degrees either way.
        Assert.InRange(angles.Min(), -70, -45);
        Assert.InRange(angles.Max(), 45, 70);
    }
}
