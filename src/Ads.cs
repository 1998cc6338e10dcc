/*
 * Wraps the Heyzap ad SDK behind a scene singleton. Awake starts the SDK, registers the banner and
 * rewarded-video listeners and prefetches a rewarded video. Start then shows a bottom banner
 * unless DataManager's no-ads flag is set. While ads are enabled, only every third call of
 * ShowAdmobInterstitial can show an interstitial. Rewarded-video results are sent back to the
 * second-chance button and DataManager's button object.
 */
using UnityEngine;
using Heyzap;

public class Ads : MonoBehaviour {

	public static Ads adsHandler;
	/// <summary>
	/// Counts interstitial requests while ads are enabled; it resets to zero on every third
	/// request, whether or not an ad was shown.
	/// </summary>
	int counter_interstitial;



	//ADMOB

	private GoogleMobileAds.Api.InterstitialAd interstitial;



	//HEYZAP

	public HZBannerShowOptions showOption;

	/// <summary>
	/// Banner callback keyed by a state string; on "error" it destroys the current banner and shows
	/// a new one through the singleton, so each error leads to a fresh request.
	/// </summary>
	public HZBannerAd.AdDisplayListener listenerBanner = (adState, adTag) => {
		if(adState == "loaded") {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ads:Banner:Loaded");
			Debug.Log("HeyZap: Banner loaded.");
		}
		if(adState == "error") {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ads:Banner:Error");
			Debug.Log("HeyZap: Banner error. Requesting a new one.");
			HZBannerAd.Destroy();
			adsHandler.RequestHzBanner();
		}
		if(adState == "click") {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ads:Banner:Clicked");
			Debug.Log("HeyZap: Banner clicked.");
		}
	};

	//Listener for reward videos
	private HZIncentivizedAd.AdDisplayListener listenerIcentivized = (state, tag) => {
		//User has successfully finished the videos
		if (state.Equals ("incentivized_result_complete")) {
			// A replacement video is fetched before the button is reshown, so a later
			// second-chance offer can find one cached.
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Ads:RewaredVideoInterstial:complete");
			HZIncentivizedAd.Fetch ();
			DataManager.dataManager.game_button_second_chance.SetActive (true);
			ButtonSecondChance.secondChanceButton.OnVideoComplete ();
		}	
		//User has interrupped the video complete
		if (state.Equals ("incentivized_result_incomplete")) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Ads:RewaredVideoInterstial:incomplete");
			HZIncentivizedAd.Fetch ();
			DataManager.dataManager.game_button_second_chance.SetActive (true);
			ButtonSecondChance.secondChanceButton.OnVideoInterruped ();
		}
	};



	//inicializamos heyzap
	void Awake () {
		// Set first, because the banner listener registered below calls RequestHzBanner through
		// adsHandler.
		adsHandler = this;

		counter_interstitial = 0;

		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.SetDisplayListener (listenerIcentivized);
		HZBannerAd.SetDisplayListener(listenerBanner);


		// Prefetching at startup gives IsIncentivizedVideoLoaded a chance to report true by the
		// time a round ends.
		RequestRewaredVideo ();
	}

	public void RequestRewaredVideo(){
		// Fetches only when nothing is cached, so repeated calls don't start extra requests.
		if (!HZIncentivizedAd.IsAvailable ()) {
			HZIncentivizedAd.Fetch ();
		}	
	}

	void Start () {
		// Start runs after the Awake of scene objects, so DataManager has already read isNoAds
		// from preferences here.
		if (!DataManager.dataManager.isNoAds) {
			RequestHzBanner ();	
		}
	}
	//HEYZAP *********************
	public void RequestHzBanner(){
		showOption = new HZBannerShowOptions ();
		showOption.Position = HZBannerShowOptions.POSITION_BOTTOM; 
		HZBannerAd.ShowWithOptions (showOption);
	}

	//CHECKERS

	public bool IsIncentivizedVideoLoaded(){
		return HZIncentivizedAd.IsAvailable ();
	}

	//SHOWERS

	public void ShowAdmobInterstitial(){
		if (!DataManager.dataManager.isNoAds) {
			counter_interstitial++;
			// Example: calls 1 and 2 only raise the counter; call 3 sets it back to 0 and shows an
			// interstitial if one is cached. If none is cached, the chance is lost until three
			// more calls.
			if (counter_interstitial >= 3) {
				counter_interstitial = 0;
				if (HZInterstitialAd.IsAvailable ()) {
					Debug.Log ("Ads Manager: Static Interstitial will show");
					HZInterstitialAd.Show ();
					GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Ads:Interstial:Showed");
				}
			}
		}
	}

	public void ShowRewaredVideo(){
		Debug.Log ("Ads Manager: Rewared Video  will show");
		// No availability check here; IsIncentivizedVideoLoaded provides one.
		HZIncentivizedAd.Show ();
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Ads:RewaredVideoInterstial:Showed");
	}


	public void DestroyBannerView(){
		HZBannerAd.Destroy();
	}
}
