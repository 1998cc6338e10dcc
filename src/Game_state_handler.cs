/*
 * Singleton that tells the object pool to start play 0.3 seconds after StartGameWithDelay is
 * called.
 */
using UnityEngine;

public class Game_state_handler : MonoBehaviour {

	public static Game_state_handler game_state_handler;

	void Awake () {
		game_state_handler = this;	
	}
	void Start () {
	
	}

	void Update () {
	
	}

	public void StartGameWithDelay(){
		Invoke ("StartGame", 0.3f);
	}

	public void StartGame(){
		PoolObjects.poolObjects.StartPlay ();

	}
}
