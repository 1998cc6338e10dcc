// Stand-in for the Heyzap ads SDK: no ad network here. It prints what it shows; a test may say that the
// viewer closes the next video early or that banners fail to load.
using UnityEngine;

namespace Heyzap
{
	public class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static bool started;

		public static void Start(string publisherId, int options)
		{
			started = true;
			Debug.Log("Heyzap: started");
		}
	}

	public class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		static AdDisplayListener listener;
		/// <summary>Whether a fetched video is ready to show.</summary>
		public static bool available;
		/// <summary>Set by a test: the viewer closes the videos before they end.</summary>
		public static bool viewerClosesEarly;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Fetch()
		{
			available = true;
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			available = false;
			Debug.Log("Heyzap: rewarded video shown" + (viewerClosesEarly ? ", closed early" : ", watched to the end"));
			listener(viewerClosesEarly ? "incentivized_result_incomplete" : "incentivized_result_complete", "");
		}
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_BOTTOM = "bottom";
		public string Position;
	}

	public class HZBannerAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		static AdDisplayListener listener;
		/// <summary>Set by a test: how many of the next banners fail to load.</summary>
		public static int failingLoads;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			if (failingLoads > 0)
			{
				failingLoads--;
				listener("error", "");
				return;
			}
			Debug.Log("Heyzap: banner shown at the " + options.Position);
			listener("loaded", "");
		}

		public static void Destroy()
		{
			Debug.Log("Heyzap: banner destroyed");
		}
	}

	public class HZInterstitialAd
	{
		public static bool IsAvailable()
		{
			return HeyzapAds.started;
		}

		public static void Show()
		{
			Debug.Log("Heyzap: interstitial shown");
		}
	}
}
