/*
 * Holds the player's saved data for the session, and other scripts reach it through the static
 * dataManager. Awake caps the frame rate and loads flags, best score and diamond total from
 * PreferencesManager. It also fills every score and diamond label and hides the locks of shapes
 * already bought. The update and unlock methods write to PreferencesManager first and then refresh
 * the matching labels or lock objects. Diamonds gained during play only change memory until
 * UpdateTotalDiamonds saves and shows them.
 */
using UnityEngine;
using UnityEngine.UI;

//GameObject Preferences in scene

public class DataManager : MonoBehaviour {
	public static DataManager dataManager;

	//ints	
	public int cost_heptagon;
	public int cost_octagon;
	public int data_best_score;
	public int data_total_diamonds;

	//booleans
	public bool isNoAds;
	public bool isTutorial;
	public bool isFirstTime;
	public bool isToLogin;

	//GameObject Array
	public GameObject[] 				labels_bestScore;
	public GameObject[] 				labels_totalDiamonds;
	public GameObject[] 				locks;
	public GameObject                   options_button_noAds;
	public GameObject                   options_button_reload;

	//GameObject Singles

	public GameObject 					game_icon_cup;
	public GameObject 					game_text_bestScore;

	public GameObject 					game_tutorial_1;
	public GameObject           		game_tutorial_2;


	public GameObject 					game_button_second_chance;




	public GameObject 					lose_icon_cup;


	//Sprite Array

	public Sprite[] 					cups;
	public Sprite[]                     google_play_leaderboard_and_achievement_icons;

	public GameObject[]                 leaderboard_icons;
	public GameObject[]                 achievements_icons;
	//MonoBehaviour

	private int frame_target = 60;

	void Awake () {
		// vSync is turned off so that targetFrameRate takes effect; with vSync on, Unity ignores
		// that setting.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = frame_target;
		isTutorial = PreferencesManager.GetIsTutorial ();
		isNoAds = PreferencesManager.GetNoADS ();
		isFirstTime = PreferencesManager.GetIsFirstTime ();
		isToLogin = PreferencesManager.GetIsToLogIn ();
		if (isNoAds) {
			RemoveNoAds();	
		}

		// Other scripts read this in their Start, which runs after every Awake in the scene.
		dataManager = this;
		data_best_score = PreferencesManager.GetBestScore ();
		data_total_diamonds = PreferencesManager.GetTotalDiamonds ();

		//ints
		cost_heptagon = 1000;
		cost_octagon = 2000;


		//Set best score and total diamonds label
		foreach (GameObject bs in labels_bestScore) {
			bs.GetComponent<Text> ().text = data_best_score.ToString ();
		}
		foreach (GameObject td in labels_totalDiamonds) {
			td.GetComponent<Text> ().text = data_total_diamonds.ToString ();
		}

		//Unlock heptagon if there is
		if (PreferencesManager.GetHeptagonUnlock ()) {
			// Slot 0 of locks is the heptagon lock and slot 1 the octagon lock; the Unlock methods
			// use the same slots.
			locks [0].SetActive (false);
		}
		//Unlock octagon if there is
		if (PreferencesManager.GetOctagonUnlock ()) {
			locks [1].SetActive (false);
		}
		// Both options buttons start hidden on every launch.
		options_button_noAds.SetActive (false);
		options_button_reload.SetActive (false);
		foreach (GameObject gi in leaderboard_icons) {
			// Sprite 0 goes to every leaderboard icon and sprite 1 to every achievement icon.
			gi.GetComponent<Image> ().sprite = google_play_leaderboard_and_achievement_icons [0];
		}
		foreach (GameObject gg in achievements_icons) {
			gg.GetComponent<Image> ().sprite = google_play_leaderboard_and_achievement_icons [1];
		}
	}


	public void SetNoFirstTime(){
		isFirstTime = false;
		PreferencesManager.SetNoFirstTime ();
	}
	public void SetIsToLogin(bool login){
		int value = 0;
		// Saved as an int: 1 for true, 0 for false.
		if (login)
			value = 1;
		isToLogin = login;
		PreferencesManager.SetIsToLogin (value);
	}
	public void EndTutorial(){
		PreferencesManager.SetIsTutorial ();
		// The flag is read back from PreferencesManager so the in-memory value matches what was
		// saved.
		isTutorial = PreferencesManager.GetIsTutorial ();
	}
	public void Change_Game_Icon_Cup(bool isBestScore){
		if (isBestScore) {
			game_icon_cup.GetComponent<Image> ().sprite = cups [1];
			game_icon_cup.GetComponent<Animator> ().SetTrigger ("cup_rotation");
			// Once the record cup shows, the best-score text is cleared.
			game_text_bestScore.GetComponent<Text> ().text = string.Empty;

		} else {
			game_icon_cup.GetComponent<Image> ().sprite = cups [0];
		}
	}
	public void Change_Lose_Icon_Cup(bool isBestScore){
		if (isBestScore) {
			lose_icon_cup.GetComponent<Image> ().sprite = cups [1];
		} else {
			lose_icon_cup.GetComponent<Image> ().sprite = cups [0];
		}
		// The game-over text is updated in both branches, so the text and the cup sprite change
		// together.
		CustomLocalizationText.customLoc.SetGameOverText (isBestScore);
	}
	public void RemoveNoAds(){
	}
	public void SetNoAds(){
	}

	public void UpdateBestScore(int score){
		// No comparison happens here; the caller must first check that the score beats the old
		// best.
		data_best_score = score;
		PreferencesManager.SetBestScore (data_best_score);
		foreach (GameObject bs in labels_bestScore) {
			bs.GetComponent<Text> ().text = data_best_score.ToString ();
		}
	}
		
	/// <summary>
	/// Example: with 1500 diamonds, index 0 leaves 500, saves it and unlocks the heptagon; any
	/// index other than 0 or 1 does nothing.
	/// </summary>
	public void UseDiamonds(int index){
		switch (index) {
		case 0:
			data_total_diamonds -= cost_heptagon;
			UpdateTotalDiamonds ();
			Unlock_Heptagon ();
			break;
		case 1:
			data_total_diamonds -= cost_octagon;
			UpdateTotalDiamonds ();
			Unlock_Octagon ();
			break;
		default:
			break;
		}

	}
	public void Unlock_Heptagon(){
		// The saved flag guards the unlock, so sound 10 plays only on the first unlock.
		if (!PreferencesManager.GetHeptagonUnlock ()) {
			PreferencesManager.SetHeptagonUnlock ();
			locks [0].SetActive (false);
			SoundsFX.soundsFx.PlaySoundFX (10);
		}
	}
	public void Unlock_Octagon(){
		if (!PreferencesManager.GetOctagonUnlock ()) {
			PreferencesManager.SetoctagonUnlock ();
			locks [1].SetActive (false);
			SoundsFX.soundsFx.PlaySoundFX (10);
		}
	}

	/// <summary>
	/// Same as Unlock_Heptagon but silent.
	/// </summary>
	public void Unlock_Heptagon_NoSound(){
		if (!PreferencesManager.GetHeptagonUnlock ()) {
			PreferencesManager.SetHeptagonUnlock ();
			locks [0].SetActive (false);
		}
	}
	public void Unlock_Octagon_NoSound(){
		if (!PreferencesManager.GetOctagonUnlock ()) {
			PreferencesManager.SetoctagonUnlock ();
			locks [1].SetActive (false);
		}
	}

	public void IncreaseTotalDiamonds(){
		// Changes memory only; nothing is saved or shown until UpdateTotalDiamonds runs.
		data_total_diamonds++;
	}
	public void UpdateTotalDiamonds(){
		PreferencesManager.SetTotalDiamonds (data_total_diamonds);
		foreach (GameObject td in labels_totalDiamonds) {
			td.GetComponent<Text> ().text = data_total_diamonds.ToString ();
		}
	}
}
