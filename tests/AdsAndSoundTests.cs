using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game and the engine keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdsAndSoundTests
{
    readonly StringWriter log = new StringWriter();

    public AdsAndSoundTests()
    {
        Console.SetError(log);
        SceneManager.LoadScene(2);
    }

    int Count(string line) => log.ToString().Split(line).Length - 1;

    [Fact]
    public void Ads_BannerAndInterstitialAtStart_ShowInterstitialLoadsAnother_WatchSetsWatched()
    {
        AdsCaller ads = new GameObject("AdsCaller").AddComponent<AdsCaller>();
        ads.bannerid = "banner-unit";
        ads.interstitialID = "interstitial-unit";
        AdsCaller.watched = false;
        PlayerLoop.Frame(0f);
        Assert.Equal(1, Count("BannerView shown: banner-unit"));
        Assert.Equal(1, Count("HandleInterstitialLoaded"));

        AdsCaller.showInterstitial = true;
        PlayerLoop.Frame(0.1f);
        Assert.Equal(1, Count("InterstitialAd shown: interstitial-unit"));
        Assert.Equal(2, Count("HandleInterstitialLoaded"));
        Assert.False(AdsCaller.showInterstitial);

        AdsCaller.watch = true;
        PlayerLoop.Frame(0.1f);
        Assert.Equal(1, Count("Unity Ads shown: rewardedVideo"));
        Assert.True(AdsCaller.watched);
        Assert.False(AdsCaller.watch);
    }

    [Fact]
    public void Levels_PlaysEachRequestedSoundOnce_AndVibrates()
    {
        GameObject sound = new GameObject("levels");
        levels newlevels = sound.AddComponent<levels>();
        newlevels.clicksound = new GameObject("click", sound).AddComponent<AudioSource>();
        newlevels.winsound = new GameObject("win", sound).AddComponent<AudioSource>();
        newlevels.losesound = new GameObject("lose", sound).AddComponent<AudioSource>();
        levels.isClkOn = levels.uWinOn = levels.uLoseOn = true;
        PlayerLoop.Frame(0.1f);
        PlayerLoop.Frame(0.1f);
        Assert.Equal(1, Count("Sound: click"));
        Assert.Equal(1, Count("Sound: win"));
        Assert.Equal(1, Count("Sound: lose"));
        Assert.False(levels.isClkOn || levels.uWinOn || levels.uLoseOn);

        newlevels.vibrateing();
        Assert.Equal(1, Count("Vibrate"));
    }
}
