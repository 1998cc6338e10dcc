/*
 * Opens the store, social and web pages through Application.OpenURL. Awake registers the singleton
 * and picks the Facebook link once. It uses the app-scheme link on Android when
 * checkPackageAppIsPresent finds the given package, and the web page link in every other case.
 */
using UnityEngine;

public class SocialLinks : MonoBehaviour {

	public static SocialLinks socialLinks;
	public static string urlGame = "http://game.example";
	private string urlStore = "market://details?id=com.example.game";
	private string urlFacebook = string.Empty;
	private string urlFacebook_appinstalled = "fb://page/PAGE_ID";
	private string urlFacebook_app_not_installed = "http://facebook.com/PAGE_ID";

	private string urlTwitter = "https://twitter.com/example_account";
	private string urlMidnight = "http://www.studio.example";

	void Awake () {
		socialLinks = this;

		// The platform test runs first, so the Android Java calls in checkPackageAppIsPresent are
		// reached only on Android.
		if (Application.platform == RuntimePlatform.Android && checkPackageAppIsPresent("com.facebook.katana")) {
			urlFacebook = urlFacebook_appinstalled;
		} else {
			urlFacebook = urlFacebook_app_not_installed;
		}
	}

	public void OpenWeldarexFacebook () {
		Application.OpenURL(urlFacebook);
	}  

	public void OpenRateLink () {
		Application.OpenURL(urlStore);
	}  

	public void OpenWeldarexTwitter () {
		Application.OpenURL(urlTwitter);
	}  

	public void OpenWeldarexWWW () {
		Application.OpenURL(urlMidnight);
	}

	/// <summary>
	/// Asks the current Unity activity's PackageManager for the installed packages and compares
	/// each packageName with the argument. It returns true at the first match and false after the
	/// whole list has been checked.
	/// </summary>
	public bool checkPackageAppIsPresent(string package){

		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages",0);

		int size = appList.Call<int>("size");

		for (int i = 0; i < size; i++) {
			AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get",i);
			string packageNew = appInfo.Get<string>("packageName");
			if(packageNew.CompareTo(package)==0)
				return true;
		}

		return false;
	}

}
