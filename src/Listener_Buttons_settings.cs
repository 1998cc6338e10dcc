/*
 * Runs the settings screen. It uses the same delayed-enable and fade-out pattern as the other
 * menus, returning to the main menu 0.3 seconds after Back or Escape. The login button signs in
 * when signed out and signs out otherwise. The music and sound buttons flip mute flags on
 * CustomLocalizationText, then refresh the matching label and audio manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Listener_Buttons_settings : MonoBehaviour {
	public static Listener_Buttons_settings listener_Buttons_settings;

	//Buttons Array
	public Button[] buttons_array_settings;


	//Objects
	public GameObject canvas_settings_GO;
	Animator canvas_settings_AC;


	void Awake () {
		listener_Buttons_settings = this;
		canvas_settings_AC = canvas_settings_GO.GetComponent <Animator> ();
		DisableAllButtons();
	}
	void Start () {
		EnableAllButtonsWithDelay ();
	}
	void DisableAllButtons(){
		foreach (Button bt in buttons_array_settings) {
			bt.enabled = false;
		}			
	}

	public void EnableAllButtonsWithDelay(){
		Invoke ("EnableAllButtons", 0.5f);
	}
	void EnableAllButtons(){		
		foreach (Button bt in buttons_array_settings) {
			bt.enabled = true;
		}
	}


	public void PressedLoginOrLockOUT(){
		if (!Prime31.GameServicesManager_Handler.isLogged ()) {
			Prime31.GameServicesManager_Handler.LogIn ();
		} else {			
			// When signed in, the login label is updated before LogOut is called.
			CustomLocalizationText.customLoc.SetLoginText ();
			Prime31.GameServicesManager_Handler.LogOut ();
		}
	}
	public void PressedRestore(){
		
	}
	public void PressedNoAds(){
		
	}
	public void PressedMusic(){
		// The flag is flipped before the label and the music manager are refreshed.
		CustomLocalizationText.customLoc.isMusicMute = !CustomLocalizationText.customLoc.isMusicMute;
		CustomLocalizationText.customLoc.SetMusicStatusText ();
		MusicManager.musicManager.SetMusicONorOFF ();
	}
	public void PressedSounds(){
		CustomLocalizationText.customLoc.isSoundsMute = !CustomLocalizationText.customLoc.isSoundsMute;
		CustomLocalizationText.customLoc.SetSoundsStatusText ();
		SoundsFX.soundsFx.SetSoundsONorOFF ();
	}


	public void Pressed_BackButton(){
		DisableAllButtons ();
		canvas_settings_AC.SetTrigger ("disappear");
		Invoke ("From_settings_To_Main", 0.3f);
	}

	private void From_settings_To_Main(){
		SceneActivator.scene.scenes_Array[4].SetActive(false);
		SceneActivator.scene.scenes_Array [0].SetActive (true);
		Listener_Buttons_main.listener_buttons_main.EnableAllButtonsWithDelay ();
	}

	void Update() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Pressed_BackButton ();
		}
	}
}
