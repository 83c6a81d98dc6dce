using System;
using UnityEngine;

using GoogleMobileAds.Api;

[AddComponentMenu("GoogleMobileAds/Demo")]
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private float deltaTime = 0.0f;

	private int AdCount;
	public static bool isAdShown;


    private static string outputMessage = string.Empty;
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }


    public void Start()
    {
        // The rewarded-video instance is shared, so these handlers are removed again in OnDestroy.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;


		isAdShown = false;

		// AdCount is persisted across Starts and cycles 1,2,3,4,0,1... On the first ever run the
		// key is missing, so the field's default 0 becomes 1.
		if (!PlayerPrefs.HasKey ("AdCount")) {
			
			PlayerPrefs.SetInt ("AdCount", 0);

		} else {

			// The key exists on this branch, so the fallback argument is never used.
			AdCount = PlayerPrefs.GetInt ("AdCount", AdCount);

		}


		// The interstitial is only shown when AdCount is 1, which is once in every five Starts.
		if (AdCount >= 4) {

			AdCount = 0;

		} else {
			
			AdCount++;

		}

		PlayerPrefs.SetInt ("AdCount", AdCount);

		// Update calls IsLoaded on interstitial, so it must be created here before any Update
		// runs.
		RequestInterstitial ();
    }

    void OnDestroy()
    {
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
        interstitial.Destroy();
    }

    public void Update()
    {
        // Calculate simple moving average for time to render screen. 0.1 factor used as smoothing
        // value.
        this.deltaTime += (Time.deltaTime - this.deltaTime) * 0.1f;

		// The ad is shown only after the score panel appears, at most once per scene, and only if
		// loading has already finished.
		if (GameController.isreloadPanelShown && !isAdShown && interstitial.IsLoaded() && AdCount == 1) {


			// The flag is set before Show so that later frames cannot show the ad a second time.
			isAdShown = true;
			interstitial.Show ();
		
		}
    }

    private void RequestBanner()
    {

		string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";

        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is shown.
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Create an ad request.
        AdRequest request = createAdRequest();

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }


    private void RequestInterstitial()
    {

		string adUnitId = "INSERT_ANDROID_INTERSTITIAL_AD_UNIT_ID_HERE";

        // A new interstitial is created on each Start, and its handlers belong to that instance
        // only.
        interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Create an ad request.
        AdRequest request = createAdRequest();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }


    private AdRequest createAdRequest()
    {
        // Every banner, interstitial and rewarded request carries this same extra.
        return new AdRequest.Builder()
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }


    private void RequestRewardBasedVideo()
    {

		string adUnitId = "INSERT_ANDROID_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";

        // Create an ad request.
        AdRequest request = createAdRequest();
        // Load the rewardBasedVideo with the request.
        rewardBasedVideo.LoadAd(request, adUnitId);
    }


    private void ShowInterstitial()
    {
        // Show is only called once loading has finished.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }


    private void ShowRewardBasedVideo()
    {
        // Show is only called once loading has finished.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }


    #region BannerView callback methods
    
    public void HandleAdLoaded(object sender, EventArgs args)
    {
    }


    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
    }


    public void HandleAdClosed(object sender, EventArgs args)
    {
    }


    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }

    #endregion


    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
    }

    #endregion

    #region RewardBasedVideo callback handlers


    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

	#endregion

}
