// Stand-in for Google's mobile ads SDK: the game only holds a field of this type.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
	}
}
