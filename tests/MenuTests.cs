/*
 * Checks the menu scene, build index 0, through Host.Run and by reading its audio sources, sprites
 * and printed output. HostTest has already loaded the menu, so tests either use that layout or
 * reset the engine first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void MenuOpensWithChimeMusicAndChartboostAd()
    {
        // Resetting first means the menu's first frame runs inside the captured Run, not in
        // HostTest's uncaptured Start.
        Engine.Reset();
        string output = Run("load 0");

        Assert.True(Get<AudioSource>("ChimeSound").isPlaying);
        Assert.True(Get<AudioSource>("BGMusic").isPlaying);
        Assert.Contains("Chartboost: show interstitial", output);
    }

    [Fact]
    public void MusicAlreadyPlayingIsNotStartedAgain()
    {
        Engine.Reset();
        SceneManager.LoadScene(0);
        Get<AudioSource>("BGMusic").isPlaying = true;

        string output = Run("wait 0.1");

        Assert.Contains("Play: ChimeSound", output);
        Assert.DoesNotContain("Play: BGMusic", output);
    }

    [Fact]
    public void NextLoadsMixingSceneAndDontDestKeepsMusic()
    {
        Run("press MainMenu Next");

        Assert.Null(Host.Find("MainMenu"));
        Assert.NotNull(Host.Find("Scene21"));
        Assert.True(Get<AudioSource>("BGMusic").isPlaying);
    }

    [Fact]
    public void ChildFadeFadesFirstChildInAfterDelay()
    {
        tk2dSprite title = Get<tk2dSprite>("TitleText");

        Run("wait 6");
        Assert.InRange(title.color.a, 0.8f, 0.95f);

        Run("wait 1");
        Assert.Equal(1, title.color.a);
    }

    [Fact]
    public void UiSoundPlaysPressSound()
    {
        Run("press PlayButton PlaySound");

        Assert.True(Get<AudioSource>("PressSound").isPlaying);
    }
}
