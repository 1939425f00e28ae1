/*
 * Drives the decorating scene, build index 2, through Host.Run commands and checks its objects by
 * name after each step. Each test starts from HostTest's fresh menu, loads scene 2, then presses
 * DecoScene methods or moves the pointer with down, up and wait. The checks cover which panels are
 * active, sprite names and alphas, emitter counts, GameManager's CountRay and the lines that the
 * ad and URL calls print. Screen positions become world ones through Camera.main's fixed mapping,
 * and the Bee and Cutt colliders come from Host's Decorate layout.
 */
using UnityEngine;
using Xunit;

public class DecorateTests : HostTest
{
    [Fact]
    public void OpensWithPanelsHiddenCounterResetAndAds()
    {
        // GameManager outlives every test, so a nonzero value is set first to show that loading
        // scene 2 resets it.
        GameManager.Instance.CountRay = 5;

        string output = Run("load 2");

        foreach (string name in new[] { "Canvas", "CreamUi", "LipsticUi", "NextButton", "FinalButtons", "CreamHand", "Cream" })
            Assert.False(Host.Find(name).activeSelf, name);
        Assert.Equal(0, GameManager.Instance.CountRay);
        Assert.Contains("Unity Ads: show ad", output);
        Assert.Contains("Unity Ads: hide banner", output);
    }

    [Fact]
    public void CreamTimeShowsPanelAndCreamLayerShowsCreamAndColliders()
    {
        Run("load 2", "press DecoScene CreamTime");
        Assert.True(Host.Find("CreamUi").activeInHierarchy);
        Assert.Equal(200, Get<ParticleEmitter>("Particls1").particleCount);

        Run("press DecoScene CreamLayer 2");
        Assert.True(Host.Find("Cream").activeSelf);
        Assert.Equal("box2", Get<tk2dSprite>("Cream").spriteName);
        Assert.True(Host.Find("ColliderContainer").activeSelf);
    }

    [Fact]
    public void HoldingPointerPaintsCreamAndFadesCakeCreamIn()
    {
        Run("load 2", "press DecoScene CreamLayer 1");
        Assert.Equal(0, Get<tk2dSprite>("CakeCream").color.a);

        // Screen (640, 360) is world (0, 0), over Bee7, and "wait 0.1" holds the pointer down
        // there for 6 frames.
        Run("down 640 360", "wait 0.1");

        Assert.Equal("DepthMaskCream(Clone)", Host.Find("TargetRaycstParent").transform.GetChild(1).gameObject.name);
        Assert.Equal(1, Get<tk2dSprite>("CakeCream").color.a);
        Assert.True(Get<AudioSource>("gelSqueez").isPlaying);
    }

    [Fact]
    public void StrokeOverCuttAloneIsPaintedButNotCounted()
    {
        // Screen y 500 is world y 1.4, above the Bees' ±0.2 but inside Cutt's ±2, so the ray meets
        // only Cutt.
        Run("load 2", "press DecoScene CreamLayer 1", "down 640 500", "up");

        Assert.Equal(0, GameManager.Instance.CountRay);
        Assert.NotNull(Host.Find("TargetRaycstParent").transform.GetChild(0));
    }

    [Fact]
    public void ThirteenthBeeStrokeEndsCreamStep()
    {
        Run("load 2", "press DecoScene CreamTime", "press DecoScene CreamLayer 1");
        // x runs 340, 390 … 890, which is world -3 to 2.5 and hits Bee1 to Bee12; 940, Bee13 at
        // world 3, is left for the stroke below.
        for (int x = 340; x < 940; x += 50) Run($"down {x} 360", "up");
        Assert.NotNull(Host.Find("ColliderContainer"));
        Assert.False(Host.Find("LipsticUi").activeSelf);

        Run("down 940 360", "up");

        Assert.Null(Host.Find("ColliderContainer"));
        Assert.Null(Host.Find("Cutt"));
        Assert.Null(Host.Find("TargetRaycstParent"));
        Assert.True(Host.Find("LipsticUi").activeSelf);
    }

    [Fact]
    public void SeveralPhysicsStepsInOneFrameCountAStrokeOnce()
    {
        Run("load 2", "press DecoScene CreamLayer 1");
        // Three FixedUpdates per frame while the pointer rests over Bee1 must still add only one
        // stroke.
        Engine.fixedSteps = 3;

        Run("down 340 360", "up");

        Assert.Equal(1, GameManager.Instance.CountRay);
    }

    [Fact]
    public void NextButtonShowsOnlyOnceAllThreeDecorationsArePicked()
    {
        Run("load 2", "press DecoScene CreamTime", "press DecoScene LipstickLayer 4", "press DecoScene Shades 1");
        Assert.False(Host.Find("NextButton").activeSelf);

        Run("press DecoScene MirrorsTime 5");

        Assert.Equal("cosm4", Get<tk2dSprite>("Lipstic").spriteName);
        Assert.Equal("shades1", Get<tk2dSprite>("Shades").spriteName);
        Assert.Equal("mirror5", Get<tk2dSprite>("Mirror").spriteName);
        Assert.Equal(1, Get<tk2dSprite>("Mirror").color.a);
        Assert.True(Host.Find("NextButton").activeSelf);
    }

    [Theory]
    [InlineData("LipstickOn", "LipsticUi")]
    [InlineData("ShadesOn", "Shadesui")]
    [InlineData("MirrorOn", "Mirrorui")]
    public void PanelButtonShowsOnlyItsOwnPanel(string button, string panel)
    {
        Run("load 2", "press DecoScene " + button);

        foreach (string other in new[] { "LipsticUi", "Shadesui", "Mirrorui" })
            Assert.Equal(other == panel, Host.Find(other).activeSelf);
    }

    [Fact]
    public void NextAddsEatingAndTapsTakeBites()
    {
        Run("load 2", "press DecoScene CreamTime", "press DecoScene Next");
        Assert.Null(Host.Find("Canvas"));
        Assert.NotNull(Get<EatScript1>("bg"));
        Assert.True(Host.Find("FinalButtons").activeSelf);

        Run("down 600 300", "up");

        Vector3 bite = Host.Find("DepthMaskEat(Clone)").transform.position;
        // (600 - 640) / 100 = -0.4 and (300 - 360) / 100 = -0.6, the camera's mapping from screen
        // to world.
        Assert.Equal((-0.4f, -0.6f), (bite.x, bite.y));
        Assert.True(Get<AudioSource>("EatSound").isPlaying);
    }

    [Fact]
    public void RateUsOpensStorePage()
    {
        string output = Run("load 2", "press DecoScene RateUs");

        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier, output);
    }

    [Fact]
    public void CreamHandFollowsHeldPointerAtDepthFourAndSetFalseHidesIt()
    {
        // Screen (1040, 560) is world (4, 2); after 0.5 seconds the hand need only be near that
        // height, not on it.
        Run("load 2", "press DecoScene CreamLayer 1", "down 1040 560", "wait 0.5");
        Vector3 hand = Host.Find("CreamHand").transform.position;
        Assert.InRange(hand.y, 1.5f, 2f);
        Assert.Equal(-4, hand.z);

        Run("press DecoScene setFalse");
        Assert.False(Host.Find("CreamHand").activeSelf);
    }

    [Fact]
    public void SavedCookieChoicesShowTheirChildren()
    {
        // The prefs are stored before the load, so they are in place before scene 2's first frame.
        Run("pref cookieShape 2", "pref cookieType 3", "load 2");

        Assert.True(Host.Find("Shape2").activeSelf);
        Assert.False(Host.Find("Shape1").activeSelf);
        Assert.True(Host.Find("Type3").activeSelf);
    }
}
