namespace AudienceNetwork
{

	using System;

	/// <summary>
	/// Enum that is used when selecting ad size on banner ad request.
	/// </summary>
	public enum AdSize
	{
		/// <summary>
		/// The explicit values are the ones a native bridge sees.
		/// </summary>
		BANNER_HEIGHT_50 = 0,
		BANNER_HEIGHT_90 = 1,
		RECTANGLE_HEIGHT_250 = 2,
	}

	/// <summary>
	/// Public callbacks carry no ad id; the internal external variants below carry a uniqueId to
	/// route native events back.
	/// </summary>
	public delegate void FBAdViewBridgeCallback();
	public delegate void FBAdViewBridgeErrorCallback(string error);

	internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
	internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

	public delegate void FBInterstitialAdBridgeCallback();
	public delegate void FBInterstitialAdBridgeErrorCallback(string error);

	internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
	internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

	public delegate void FBNativeAdBridgeCallback();
	public delegate void FBNativeAdBridgeErrorCallback(string error);

	internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
	internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);

	/// <summary>
	/// A callback function that will be called when ad is clicked.
	/// </summary>
	public delegate void FBNativeAdHandlerValidationCallback(bool success);

	/// <summary>
	/// Settings calls passed through to the native Audience Network SDK.
	/// </summary>
	internal interface IAdSettingsBridge
	{
		void setUrlPrefix(string urlPrefix);
		void addTestDevice(string deviceID);
	}
}
