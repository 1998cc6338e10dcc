/*
 * Button handler that hides the second tutorial screen and then asks the game state handler to
 * start the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGameFromTutorial : MonoBehaviour
{

	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void StartGame () 
	{
		DataManager.dataManager.game_tutorial_2.SetActive (false);

		Game_state_handler.game_state_handler.StartGameWithDelay ();
	}
}
