/*
 * Ends a round. GameOver turns off hearts, hides the shapes and fades the game canvas.
 * From_Game_To_Lose, 0.3 seconds later, records the score and saves diamonds, switches to the lose
 * screen, may show an interstitial and reports to game services.
 */
using UnityEngine;
using UnityEngine.UI;

public class Listener_Lose_game : MonoBehaviour {
	public static Listener_Lose_game listener_Lose_game;

	//Objects

	public GameObject canvas_game_GO;
	Animator canvas_game_AC;
	void Awake () {
		listener_Lose_game = this;
		canvas_game_AC = canvas_game_GO.GetComponent <Animator> ();
	}
	void Start () {
		
	}

	public void GameOver(){
		PoolObjects.poolObjects.isHeartAvailable = false;
		Solid.solid.DeactiveAllObjects ();
		canvas_game_AC.SetTrigger ("disappear");
		Invoke ("From_Game_To_Lose", 0.3f);
	}

	private void From_Game_To_Lose(){		
		bool isBestScoreIndate = false;
		PoolObjects.poolObjects.secondTime = 0;
		PoolObjects.poolObjects.SecondChanceDialog.SetActive (false);

		// The score is copied before ResetPoints clears it; the copy drives the best-score,
		// last-score and submit steps.
		int current_points = Points.points.currentPoints;

		Points.points.ResetPoints ();

		// The comparison is strict, so tying the best score is not a record.
		if (current_points > DataManager.dataManager.data_best_score) {
			DataManager.dataManager.UpdateBestScore (current_points);
			isBestScoreIndate = true;
		}
		DataManager.dataManager.UpdateTotalDiamonds ();
		DataManager.dataManager.Change_Game_Icon_Cup (false);
		SceneActivator.scene.scenes_Array [2].SetActive (false);
		SceneActivator.scene.scenes_Array [3].SetActive (true);
		MusicManager.musicManager.PlaySound(2);
		if (isBestScoreIndate) {
			DataManager.dataManager.Change_Lose_Icon_Cup (true);
		}
		LastScore.lastScore.lastScoreGame = current_points;
		LastScore.lastScore.SetLastScore ();

		Listener_Buttons_lose.listener_buttons_lose.EnableAllButtonsWithDelay ();

		// Example: a 2-point round skips the interstitial call entirely, so it doesn't count
		// toward the every-third-call rule in Ads.
		if (current_points >= 3) {
			Ads.adsHandler.ShowAdmobInterstitial ();
		}
		Prime31.GameServicesManager_Handler.SubmitScore (current_points);
		Prime31.GameServicesManager_Handler.UnlockGamesPlayed ();
		SoundsFX.soundsFx.PlaySoundFX (8);
	}
}
