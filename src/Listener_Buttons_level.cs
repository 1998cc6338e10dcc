/*
 * Runs the shape-selection screen. Its buttons start disabled and are enabled half a second after
 * Start or after EnableAllButtonsWithDelay. Any choice disables them, plays the canvas "disappear"
 * trigger and swaps the active scene object 0.3 seconds later. A locked heptagon or octagon opens
 * the purchase popup instead of starting a game. Escape closes an open popup once; otherwise it
 * goes back to the main menu, unless a move to the game is already pending.
 */
using UnityEngine;
using UnityEngine.UI;

public class Listener_Buttons_level : MonoBehaviour {
	public static Listener_Buttons_level listener_Buttons_level;

	//Buttons Array
	public Button[] buttons_array_level;


	//Objects
	public GameObject canvas_level_GO;
	Animator canvas_level_AC;


	//Extra Varibales

	public bool isDisappearing;

	/// <summary>
	/// Shape index passed to Solid when play starts; it stays 100 until a shape is picked.
	/// </summary>
	int currentIndexSolid = 100;

	void Awake () {
		listener_Buttons_level = this;
		canvas_level_AC = canvas_level_GO.GetComponent <Animator> ();
		DisableAllButtons();
		// isDisappearing keeps Escape from calling DisappearPopUp again while the popup closes;
		// each scene change clears it.
		isDisappearing = false;
	}
	void Start () {
		EnableAllButtonsWithDelay ();
	}
	void DisableAllButtons(){
		foreach (Button bt in buttons_array_level) {
			bt.enabled = false;
		}			
	}
	public void EnableAllButtonsWithDelay(){
		Invoke ("EnableAllButtons", 0.5f);
	}
	void EnableAllButtons(){		
		foreach (Button bt in buttons_array_level) {
			bt.enabled = true;
		}
	}

	public void Pressed_BackButton(){
		DisableAllButtons ();
		canvas_level_AC.SetTrigger ("disappear");
		Invoke ("From_level_To_Main", 0.3f);
	}
	/// <summary>
	/// Index 1 is the heptagon and index 2 the octagon, both gated by saved unlock flags; any other
	/// index starts right away. Example: choosing 2 while the octagon is locked disables the
	/// buttons and opens popup item 8.
	/// </summary>
	public void Pressed_Poligon(int poligonIndex){
		if (poligonIndex == 1) {
			//Heptagon
			if (PreferencesManager.GetHeptagonUnlock ()) {
				DisableAllButtons ();
				currentIndexSolid = poligonIndex;
				canvas_level_AC.SetTrigger ("disappear");
				Invoke ("From_level_To_Game", 0.3f);
			} else {
				DisableAllButtons ();
				popup_IAP.popup.OnItemPressed (7);
			}
		} else if (poligonIndex == 2) {
			//Octagon
			if (PreferencesManager.GetOctagonUnlock ()) {
				DisableAllButtons ();
				currentIndexSolid = poligonIndex;
				canvas_level_AC.SetTrigger ("disappear");
				Invoke ("From_level_To_Game", 0.3f);
			} else {
				DisableAllButtons ();
				popup_IAP.popup.OnItemPressed (8);
			}
		} else {
			DisableAllButtons ();
			currentIndexSolid = poligonIndex;
			canvas_level_AC.SetTrigger ("disappear");
			Invoke ("From_level_To_Game", 0.3f);
		}
	}
	public void PressedBuyOrUnlock(){
		popup_IAP.popup.OnBuyOrUnlockPressed ();
	}
	private void From_level_To_Main(){
		isDisappearing = false;
		// scenes_Array slots used by these screens: 0 main, 1 shape select, 2 game, 3 lose, 4
		// settings.
		SceneActivator.scene.scenes_Array[1].SetActive(false);
		SceneActivator.scene.scenes_Array [0].SetActive (true);
		Listener_Buttons_main.listener_buttons_main.EnableAllButtonsWithDelay ();
	}
	private void From_level_To_Game(){
		isDisappearing = false;
		SceneActivator.scene.scenes_Array[1].SetActive(false);
		SceneActivator.scene.scenes_Array [2].SetActive (true);
		MusicManager.musicManager.PlaySound(1);
		Solid.solid.currentSolidIndex = currentIndexSolid;
		Solid.solid.ActiveOneObject ();
		// In the tutorial, play is not started; the first tutorial panel is shown and swipe input
		// is turned on instead.
		if (!DataManager.dataManager.isTutorial) {
			//StartGame
			Game_state_handler.game_state_handler.StartGameWithDelay ();
		} else {
			DataManager.dataManager.game_tutorial_1.SetActive (true);
			TouchHandlerSlide.touchHandler.isEnabled = true;
		}
	}
	void Update() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (popup_IAP.popup.panel.GetComponent<Image>().enabled) {
				//reviusamos popUp
				if (!isDisappearing) {
					popup_IAP.popup.DisappearPopUp ();
					isDisappearing = true;
				}
			} else if (!IsInvoking ("From_level_To_Game")) {
				Pressed_BackButton ();
			}
		}
	}
}
