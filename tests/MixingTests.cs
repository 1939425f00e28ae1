/*
 * Drives the game through Scene21 presses and timed waits, then checks the logged counter, object
 * positions, sprite state, particle counts and removed objects.
 */
using UnityEngine;
using Xunit;

public class MixingTests : HostTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts from a fresh "load 1".
    /// </summary>
    public MixingTests()
    {
        Run("load 1");
    }

    [Fact]
    public void SixActionsCountToSevenThenBlenderMovesIn()
    {
        // These five presses log a count of 6 but leave the blender out at x 13.2304.
        string output = Run("press Scene21 CheeseBowlInRect", "press Scene21 MilkInRect", "press Scene21 EggIn Egg",
            "press Scene21 FlourTime", "press Scene21 SugarTime", "wait 7");
        Assert.Contains("Value Increased:_6", output);
        Assert.Equal(13.2304f, Host.Find("Blender").transform.position.x);

        // The sixth press raises the count to 7 and moves the blender ten units in, to 3.2304.
        output = Run("press Scene21 PowderTime", "wait 1.6");
        Assert.Contains("Value Increased:_7", output);
        Assert.Equal(3.2304f, Host.Find("Blender").transform.position.x);
    }

    [Fact]
    public void AnimationCompleteSendsBlenderOffAndSlidesNextButtonIn()
    {
        Transform blender = Host.Find("Blender").transform;
        blender.position = new Vector3(3.2304f, 0, 0);

        Run("press Scene21 AnimationComplete", "wait 1.4");
        // The blender is still in place after 1.4 seconds and only shows at 13.2304 after a
        // further 2 seconds.
        Assert.Equal(3.2304f, blender.position.x);

        Run("wait 2");
        Assert.Equal(13.2304f, blender.position.x);
        Assert.Equal(3f, Host.Find("NextButton").transform.position.x);
        for (int i = 1; i <= 3; i++) Assert.Equal(200, Get<ParticleEmitter>("Particls" + i).particleCount);
    }

    [Fact]
    public void EggEndsCrackedOnLayerAndTrayGoes()
    {
        GameObject egg = Host.Find("Egg");

        Run("press Scene21 EggIn Egg", "wait 3.2");

        Assert.Equal("B-EGG-2", egg.GetComponent<tk2dSprite>().spriteName);
        Assert.Equal(3.09f, egg.transform.localPosition.y);
        Assert.Equal(1, Get<tk2dSprite>("EggLayer").color.a);
        Assert.Null(Host.Find("EggsTray"));
    }
}
