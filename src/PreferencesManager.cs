/*
 * Static wrappers over Unity PlayerPrefs that persist the player's flags and counters under the
 * fixed keys below. Each getter reads an int with a default of 0, so a key that was never written
 * reads as that default. Most flags count any nonzero value as true. The firstTime and Tutorial
 * flags are inverted: an unset key reads as true, and the matching setter writes 1 to make it read
 * false.
 */
using UnityEngine;


public class PreferencesManager : MonoBehaviour {

	private const string key_bestScore="BEST_SCORE";
	private const string key_total_diamonds="TOTAL_DIAMONDS";
	private const string key_heptagon="Heptagon";
	private const string key_octagon="Octagon";
	private const string key_ads="ADS";
	private const string key_sounds="Sounds";
	private const string key_music="Music";
	private const string key_tutorial="Tutorial";
	private const string key_firstTime="firstTime";
	private const string key_isToLogin="isToLogin";

	/// <summary>
	/// Only an exact 1 counts as true; SetIsToLogin stores its int unchanged, so a stored 2 reads
	/// back as false.
	/// </summary>
	public static bool GetIsToLogIn(){
		if (PlayerPrefs.GetInt(key_isToLogin, 0) == 1) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Returns true until SetNoFirstTime has stored 1.
	/// </summary>
	public static bool GetIsFirstTime () {
		if (PlayerPrefs.GetInt(key_firstTime, 0) == 1) {
			return false;
		} else
			return true;
	}

	public static bool GetIsTutorial () {
		if (PlayerPrefs.GetInt(key_tutorial, 0) == 1) {
			return false;
		}
		else {
			return true;
		}
	}

	public static bool GetIsMusicMute () {
		if (PlayerPrefs.GetInt(key_music, 0) == 0) {
			return false;
		}
		else {
			return true;
		}
	}

	public static bool GetIsSoundsMute () {
		if (PlayerPrefs.GetInt(key_sounds, 0) == 0) {
			return false;
		}
		else {
			return true;
		}
	}

	public static bool GetNoADS () {
		if (PlayerPrefs.GetInt(key_ads, 0) == 0) {
			return false;
		}
		else {
			return true;
		}
	}

	public static bool GetHeptagonUnlock () {
		if (PlayerPrefs.GetInt(key_heptagon, 0) == 0) {
			return false;
		}
		else {
			return true;
		}
	}

	public static bool GetOctagonUnlock () {
		if (PlayerPrefs.GetInt(key_octagon, 0) == 0) {
			return false;
		}
		else {
			return true;
		}
	}

	public static int GetBestScore () {
		return PlayerPrefs.GetInt(key_bestScore, 0);
	}

	public static int GetTotalDiamonds () {
		return PlayerPrefs.GetInt(key_total_diamonds, 0);
	}


	public static void SetIsToLogin (int value) {
		PlayerPrefs.SetInt (key_isToLogin,value);
	}

	public static void SetNoFirstTime() {
		PlayerPrefs.SetInt(key_firstTime, 1);
	}

	public static void SetIsTutorial() {
		PlayerPrefs.SetInt(key_tutorial, 1);
	}

	/// <summary>
	/// Stores true as 1 and false as 0, so passing true makes GetIsMusicMute return true.
	/// </summary>
	public static void SetMusicStatus(bool status) {
		int value = 0;
		if (status == true) {
			value = 1;
		}

		PlayerPrefs.SetInt(key_music, value);
	}

	public static void SetSoundsStatus(bool status) {
		int value = 0;
		if (status == true) {
			value = 1;
		}

		PlayerPrefs.SetInt(key_sounds, value);
	}


	public static void SetNoAds () {
		PlayerPrefs.SetInt(key_ads, 1);
	}

	public static void SetHeptagonUnlock () {
		PlayerPrefs.SetInt(key_heptagon, 1);
	}

	public static void SetoctagonUnlock () {
		PlayerPrefs.SetInt(key_octagon, 1);
	}

	/// <summary>
	/// Writes the given score unconditionally; nothing here compares it with the stored best.
	/// </summary>
	public static void SetBestScore (int score) {
		PlayerPrefs.SetInt(key_bestScore, score);
	}

	public static void SetTotalDiamonds (int diamonds) {
		PlayerPrefs.SetInt(key_total_diamonds, diamonds);
	}
}
