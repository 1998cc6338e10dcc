using UnityEngine;

/// <summary>
/// Continue button shown after the second chance video: a watched video resumes the run as a held heart
/// does, an interrupted one ends it.
/// </summary>
public class ButtonSecondChance : MonoBehaviour {
	public static ButtonSecondChance secondChanceButton;

	bool isVideoComplete;

	void Awake () {
		secondChanceButton = this;
	}

	public void OnVideoComplete () {
		isVideoComplete = true;
	}

	public void OnVideoInterruped () {
		isVideoComplete = false;
	}

	public void PressedContinue () {
		gameObject.SetActive (false);
		if (isVideoComplete) {
			PoolObjects.poolObjects.velocityBallToResume = Ball.ball.ballSpeed;
			PoolObjects.poolObjects.isHeartAvailable = true;
			Game_state_handler.game_state_handler.StartGameWithDelay ();
		} else {
			SecondChance.secondChance.PressedNO ();
		}
	}
}
