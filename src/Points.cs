/*
 * Keeps the round score and shows it in this object's Text. AddPoint adds one, marks a new record
 * the first time the score passes the saved best, reports achievement progress and speeds up the
 * ball.
 */
using UnityEngine;

public class Points : MonoBehaviour {
	public static Points points;

	public int currentPoints;

	public bool isNewRecord;


	public int GetCurrentPoints(){
		return currentPoints;
	}
	void SetCurrentPoints(int _points){
		currentPoints = _points;
		GetComponent <UnityEngine.UI.Text> ().text = currentPoints.ToString ();
	}


	void Awake () {
		points = this;
	}
	void Start () {
		ResetPoints ();
	}

	void Update () {
	
	}
	public void ResetPoints(){
		SetCurrentPoints (0);
		isNewRecord = false;
	}

	public void AddPoint(){
		SetCurrentPoints (GetCurrentPoints() + 1);
		// isNewRecord limits the cup change and sound 9 to once per round; for example, with a
		// best of 5 they happen on point 6 only.
		if (!isNewRecord && GetCurrentPoints () > DataManager.dataManager.data_best_score) {
			DataManager.dataManager.Change_Game_Icon_Cup (true);
			SoundsFX.soundsFx.PlaySoundFX (9);
			isNewRecord = true;
		}

		Prime31.GameServicesManager_Handler.UnlockAchievementsPoints (GetCurrentPoints ());


		Ball.ball.GetComponent<Ball> ().IncreseVelocity ();
	}
}
