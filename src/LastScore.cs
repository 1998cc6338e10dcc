using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lose screen's label of the score just made.
/// </summary>
public class LastScore : MonoBehaviour {
	public static LastScore lastScore;

	public int lastScoreGame;

	void Awake () {
		lastScore = this;
	}

	public void SetLastScore () {
		GetComponent<Text> ().text = lastScoreGame.ToString ();
	}
}
