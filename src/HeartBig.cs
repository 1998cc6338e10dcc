using UnityEngine;

/// <summary>
/// The big heart shown while a heart is held; on losing it moves away and play resumes.
/// </summary>
public class HeartBig : MonoBehaviour {
	public float moveTime = 0.5f;

	public void Move () {
		GetComponent<Animator> ().SetTrigger ("heart_big_move");
		Invoke ("EndMove", moveTime);
	}

	void EndMove () {
		gameObject.SetActive (false);
		Game_state_handler.game_state_handler.StartGameWithDelay ();
	}
}
