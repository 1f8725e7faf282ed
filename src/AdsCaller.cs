/*
 * Bridges game scripts to two ad networks. Other classes set the static flags showInterstitial,
 * showVideo and watch, and Update polls them every frame, clears them and tries to show an ad.
 * AdMob supplies a bottom banner and an interstitial, and the interstitial is replaced by a fresh
 * request after every show, while Unity Ads serves the default and rewarded placements. Start must
 * run first, since Update and ShowUnity read the interstitial it creates. A finished rewarded view
 * is reported back through the static watched flag.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdsCaller : MonoBehaviour
{
	private BannerView bannerView;

	private InterstitialAd interstitial;

	private RewardBasedVideoAd rewardBasedVideo;

	public string interstitialID;

	public string bannerid;

	public string rewardVideoId;

	private RewardBasedVideoAd videoAd;

	private bool oncead;

	/// <summary>
	/// Set once the banner has been re-shown on scene 0, so HandleAdLoaded does not keep
	/// re-requesting banners.
	/// </summary>
	private bool oncebanner;

	/// <summary>
	/// Refreshed every frame in Update from the readiness of the rewarded placement.
	/// </summary>
	public static bool availibleVideo;

	public static bool watch;

	/// <summary>
	/// Set true only when a rewarded view finishes; nothing in this class clears it.
	/// </summary>
	public static bool watched;

	public static bool showInterstitial;

	public static bool showVideo;

	private Scene scene;

	private void Start()
	{
		// Cached once here; HandleAdLoaded tests its buildIndex.
		this.scene = SceneManager.GetActiveScene();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		this.RequestBanner();
		this.RequestInterstitial();
		AdsCaller.showVideo = false;
		AdsCaller.showInterstitial = false;
	}

	/// <summary>
	/// Prefers the Unity Ads default placement. If that is not ready, it falls back to a loaded
	/// AdMob interstitial and requests its replacement, and it does nothing when neither is ready.
	/// </summary>
	public void ShowUnity()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
			MonoBehaviour.print("Unity is available");
		}
		else if (this.interstitial.IsLoaded())
		{
			MonoBehaviour.print("Unity is not available");
			this.interstitial.Show();
			this.RequestInterstitial();
		}
	}

	private void Update()
	{
		if (AdsCaller.showVideo)
		{
			this.ShowUnity();
			AdsCaller.showVideo = false;
		}
		// Each flag is cleared whether or not an ad appears, so one request gives exactly one
		// attempt.
		if (AdsCaller.showInterstitial)
		{
			if (this.interstitial.IsLoaded())
			{
				this.interstitial.Show();
				MonoBehaviour.print("Admob shown");
				this.RequestInterstitial();
				AdsCaller.showInterstitial = false;
			}
			else
			{
				// The interstitial is not loaded on this branch, so ShowUnity can only show a
				// Unity ad; the interstitial is then re-requested.
				this.ShowUnity();
				this.RequestInterstitial();
				AdsCaller.showInterstitial = false;
			}
		}
		if (Advertisement.IsReady("rewardedVideo"))
		{
			AdsCaller.availibleVideo = true;
		}
		else
		{
			AdsCaller.availibleVideo = false;
		}
		if (AdsCaller.watch)
		{
			ShowOptions options = new ShowOptions();
			// HandleShowResult receives the outcome of this rewarded view.
			options.resultCallback = this.HandleShowResult;
			Advertisement.Show("rewardedVideo", options);
			AdsCaller.watch = false;
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				// Only a full view counts; skipped and failed results leave watched unchanged.
				AdsCaller.watched = true;
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}

	private AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder().Build();
	}

	/// <summary>
	/// Each call creates a new BannerView at the bottom of the screen and calls Show right after
	/// starting its load.
	/// </summary>
	private void RequestBanner()
	{
		this.bannerView = new BannerView(this.bannerid, AdSize.Banner, AdPosition.Bottom);
		bannerView.OnAdLoaded += this.HandleAdLoaded;
		bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		bannerView.OnAdOpening += this.HandleAdOpened;
		bannerView.OnAdClosed += this.HandleAdClosed;
		bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		this.bannerView.LoadAd(this.CreateAdRequest());
		this.bannerView.Show();
	}

	/// <summary>
	/// Each call replaces the interstitial field with a new ad object and starts loading it;
	/// IsLoaded stays false until that load completes.
	/// </summary>
	private void RequestInterstitial()
	{
		this.interstitial = new InterstitialAd(this.interstitialID);
		interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += this.HandleInterstitialOpened;
		interstitial.OnAdClosed += this.HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		this.interstitial.LoadAd(this.CreateAdRequest());
	}

	private void ShowInterstitial()
	{
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
		else
		{
			Debug.Log("Interstitial is not ready yet");
		}
	}

	private void ShowRewardBasedVideo()
	{
		if (this.rewardBasedVideo.IsLoaded())
		{
			this.rewardBasedVideo.Show();
		}
		else
		{
			Debug.Log("Reward based video ad is not ready yet");
		}
	}

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		// On the first banner load in scene 0, it shows the banner and requests a new one;
		// oncebanner stops this from repeating when that new banner loads.
		if (this.scene.buildIndex == 0 && !this.oncebanner)
		{
			this.bannerView.Show();
			this.oncebanner = true;
			this.RequestBanner();
		}
		Debug.Log("HandleAdLoaded event received");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		Debug.Log("HandleAdOpened event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		Debug.Log("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		Debug.Log("HandleAdLeftApplication event received");
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		Debug.Log("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
	}
}
