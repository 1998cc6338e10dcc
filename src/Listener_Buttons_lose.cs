/*
 * Runs the game-over screen. Its buttons become active half a second after
 * EnableAllButtonsWithDelay. Play and Back fade the canvas and, 0.3 seconds later, swap to the
 * game or main scene object. The leaderboard and achievement buttons set isToLoadScore when the
 * player is signed out, so Update submits the last score once sign-in succeeds. Escape returns to
 * the main menu unless a replay is already pending.
 */
using UnityEngine;
using UnityEngine.UI;

public class Listener_Buttons_lose : MonoBehaviour {
	public static Listener_Buttons_lose listener_buttons_lose;

	//Buttons Array
	public Button[] buttons_array_lose;


	//Objects
	public GameObject canvas_lose_GO;
	Animator canvas_lose_AC;


	/// <summary>
	/// While true, Update polls the sign-in state every frame; it is cleared after one submission
	/// or when the screen is left.
	/// </summary>
	bool isToLoadScore = false;
	void Awake () {
		isToLoadScore = false;
		listener_buttons_lose = this;
		canvas_lose_AC = canvas_lose_GO.GetComponent <Animator> ();
		DisableAllButtons();
	}
	void Start () {
		EnableAllButtonsWithDelay ();
	}
	void DisableAllButtons(){
		foreach (Button bt in buttons_array_lose) {
			bt.enabled = false;
		}			
	}

	void EnableAllButtons(){		
		foreach (Button bt in buttons_array_lose) {
			bt.enabled = true;
		}
	}
	public void EnableAllButtonsWithDelay(){
		Invoke ("EnableAllButtons", 0.5f);
	}

	public void Pressed_PlayButton(){
		DisableAllButtons ();
		canvas_lose_AC.SetTrigger ("disappear");
		Invoke ("From_lose_To_play", 0.3f);
	}
	public void Pressed_BackMenuButton(){
		DisableAllButtons ();
		canvas_lose_AC.SetTrigger ("disappear");
		Invoke ("From_lose_To_main", 0.3f);
	}



	public void PressedLeaderBoard(){
		if (Prime31.GameServicesManager_Handler.isLogged ()) {
			isToLoadScore = false;
		} else {
			isToLoadScore = true;
		}
		Prime31.GameServicesManager_Handler.ShowLeaderboard ();
	}


	public void PressedAchievement(){
		if (Prime31.GameServicesManager_Handler.isLogged ()) {
			isToLoadScore = false;
		} else {
			isToLoadScore = true;
		}
		Prime31.GameServicesManager_Handler.ShowAchievements ();
	}


	private void From_lose_To_main(){
		isToLoadScore = false;
		SceneActivator.scene.scenes_Array[3].SetActive(false);
		SceneActivator.scene.scenes_Array [0].SetActive (true);
		MusicManager.musicManager.PlaySound(0);

		Listener_Buttons_main.listener_buttons_main.EnableAllButtonsWithDelay ();
	}
	private void From_lose_To_play(){
		// Both cup icons go back to the normal sprite before replaying. Solid reactivates the
		// shape already chosen, since currentSolidIndex is not changed here.
		DataManager.dataManager.Change_Lose_Icon_Cup (false);
		isToLoadScore = false;
		SceneActivator.scene.scenes_Array[3].SetActive(false);
		SceneActivator.scene.scenes_Array [2].SetActive (true);
		MusicManager.musicManager.PlaySound(1);
		DataManager.dataManager.Change_Game_Icon_Cup (false);
		Solid.solid.ActiveOneObject ();
		Game_state_handler.game_state_handler.StartGameWithDelay ();
	}

	public void ShareSreenshot(){
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("GameOver:Share:Screenshot");
		// Joins localized string 29, the last score, localized string 30 and the game link, with
		// single spaces between them.
		string msg_g = CustomLocalizationText.customLoc.allStrings [29] + " " + LastScore.lastScore.lastScoreGame.ToString () + " " + CustomLocalizationText.customLoc.allStrings [30] + " " + SocialLinks.urlGame.ToString();
		MobileNative.ShareScreenshot (msg_g);
	}

	void Update() {
		// A pending replay blocks Escape, so a back press can't override Play.
		if (Input.GetKeyDown (KeyCode.Escape) && !IsInvoking ("From_lose_To_play")) {
			Pressed_BackMenuButton ();
		}

		// Submits at most once per pending request, on the first frame the player is signed in.
		if (isToLoadScore) {
			if(Prime31.GameServicesManager_Handler.isLogged()){
				Prime31.GameServicesManager_Handler.SubmitScore(LastScore.lastScore.lastScoreGame);
				isToLoadScore = false;
			}
		}
	}
}
