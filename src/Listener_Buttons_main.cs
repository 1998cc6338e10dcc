/*
 * Runs the main menu. Its buttons are enabled half a second after Start or after
 * EnableAllButtonsWithDelay. Play and Settings fade the canvas and switch the scene object 0.3
 * seconds later, then ask the next screen to enable its buttons. Social and game-service buttons
 * act at once, and Escape quits the app.
 */
using UnityEngine;
using UnityEngine.UI;

public class Listener_Buttons_main : MonoBehaviour {
	public static Listener_Buttons_main listener_buttons_main;

	//Buttons Array
	public Button[] buttons_array_main;


	//Objects
	public GameObject canvas_main_GO;
	Animator canvas_main_AC;


	void Awake () {
		listener_buttons_main = this;
		canvas_main_AC = canvas_main_GO.GetComponent <Animator> ();
		DisableAllButtons();
	}
	void Start () {
		EnableAllButtonsWithDelay ();
	}
	void DisableAllButtons(){
		foreach (Button bt in buttons_array_main) {
			bt.enabled = false;
		}			
	}
	void EnableAllButtons(){		
		foreach (Button bt in buttons_array_main) {
			bt.enabled = true;
		}
	}
	public void EnableAllButtonsWithDelay(){
		Invoke ("EnableAllButtons", 0.5f);
	}
	public void PressedLeaderBoard(){
		Prime31.GameServicesManager_Handler.ShowLeaderboard ();
	}
	public void PressedAchievement(){
		Prime31.GameServicesManager_Handler.ShowAchievements ();
	}
	public void Pressed_PlayButton(){
		DisableAllButtons ();
		canvas_main_AC.SetTrigger ("disappear");
		// The 0.3 second wait lets the disappear animation play before the menu object is
		// deactivated.
		Invoke ("From_play_To_levels", 0.3f);
	}

	public void Pressed_SettingsButton(){
		DisableAllButtons ();
		canvas_main_AC.SetTrigger ("disappear");
		Invoke ("From_play_To_settings", 0.3f);
	}

	public void Pressed_Facebook(){
		SocialLinks.socialLinks.OpenWeldarexFacebook ();
	}
	public void Pressed_Twitter(){
		SocialLinks.socialLinks.OpenWeldarexTwitter ();
	}
	public void Pressed_Rate(){
		SocialLinks.socialLinks.OpenRateLink ();
	}

	private void From_play_To_levels(){
		SceneActivator.scene.scenes_Array[0].SetActive(false);
		SceneActivator.scene.scenes_Array [1].SetActive (true);
		// That screen enables its own buttons another 0.5 seconds later, so none can be pressed
		// during the fade.
		Listener_Buttons_level.listener_Buttons_level.EnableAllButtonsWithDelay ();
	}
	private void From_play_To_settings(){
		SceneActivator.scene.scenes_Array[0].SetActive(false);
		SceneActivator.scene.scenes_Array [4].SetActive (true);
		Listener_Buttons_settings.listener_Buttons_settings.EnableAllButtonsWithDelay ();
	}
	void Update() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
}
