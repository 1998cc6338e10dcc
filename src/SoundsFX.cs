/*
 * Plays the game's sound effects through AndroidNativeAudio, with an AudioSource's mute flag
 * acting as the on/off switch. Awake loads all eleven effects into a native pool and releases the
 * pool at once if the saved setting is muted. Toggling the setting later releases or reloads the
 * pool to match. PlaySoundFX maps an effect index from 0 to 10 to the id that load returned for
 * that effect.
 */
using UnityEngine;

public class SoundsFX : MonoBehaviour {

	public static SoundsFX soundsFx;

	public float volume;

	public AudioClip[] sounds_array;

	private AudioSource audioSource;


	/// <summary>
	/// Ids returned by AndroidNativeAudio.load, one per effect file, which PlaySoundFX passes to
	/// play by index.
	/// </summary>
	int soundID_0;
	int soundID_1;
	int soundID_2;
	int soundID_3;
	int soundID_4;
	int soundID_5;
	int soundID_6;
	int soundID_7;
	int soundID_8;
	int soundID_9;
	int soundID_10;


	/// <summary>
	/// Values returned by play for each effect, overwritten each time that effect plays.
	/// </summary>
	int streamID_0;
	int streamID_1;
	int streamID_2;
	int streamID_3;
	int streamID_4;
	int streamID_5;
	int streamID_6;
	int streamID_7;
	int streamID_8;
	int streamID_9;
	int streamID_10;

	// Use this for initialization
	void Awake () {
		soundsFx = this;
		LoadPool ();
		// The AudioSource must sit on the same GameObject; its mute flag is the only state
		// PlaySoundFX checks before playing.
		audioSource = GetComponent<AudioSource>();
		if (PreferencesManager.GetIsSoundsMute () == true) {
			audioSource.mute = true;
			AndroidNativeAudio.releasePool();
		} else {
			audioSource.mute = false;
		}
	}

	/// <summary>
	/// Creates the pool and loads the files in the same order as the effect indexes, so index 3
	/// plays the diamond-collected file.
	/// </summary>
	public void LoadPool () {
		AndroidNativeAudio.makePool(4);
		soundID_0 = AndroidNativeAudio.load("00_sounds_button.wav",false);
		soundID_1 = AndroidNativeAudio.load("01_sounds_toggle_on_off.wav",false);
		soundID_2 = AndroidNativeAudio.load("02_sounds_polygon_bounce.wav",false);
		soundID_3 = AndroidNativeAudio.load("03_sounds_diamond_collected.wav",false);
		soundID_4 = AndroidNativeAudio.load("04_sounds_heart_appear.wav",false);
		soundID_5 = AndroidNativeAudio.load("05_sounds_heart_collected.wav",false);
		soundID_6 = AndroidNativeAudio.load("06_sounds_bouncer_hit.wav",false);
		soundID_7 = AndroidNativeAudio.load("07_sounds_heart_used.wav",false);
		soundID_8 = AndroidNativeAudio.load("08_sounds_game_over.wav",false);
		soundID_9 = AndroidNativeAudio.load("09_sounds_new_record_in_game.wav",false);
		soundID_10 = AndroidNativeAudio.load("10_sounds_level_unlocked.wav",false);
	}

	public void SetSoundsONorOFF () {
		audioSource.mute = !audioSource.mute;

		// Saves the new mute flag, so muting stores 1 and GetIsSoundsMute reads true on the next
		// launch.
		PreferencesManager.SetSoundsStatus (audioSource.mute);

		if (audioSource.mute == true) {
			ReleasePool ();
		} else {
			LoadPool ();
		}
	}

	public void ReleasePool () {
		AndroidNativeAudio.releasePool();
	}

	public void PlaySoundFX (int effectIndex) {

		// Indexes past the last sounds_array entry are ignored: with 11 clips, index 11 returns
		// here. Negative indexes pass this test but match no branch, so nothing plays.
		if (effectIndex > sounds_array.LongLength - 1) {
			return;
		}
		if (audioSource.mute == false) {

			if(effectIndex == 0){
				streamID_0 = AndroidNativeAudio.play(soundID_0, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==1){
				streamID_1 = AndroidNativeAudio.play(soundID_1, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==2){
				streamID_2 = AndroidNativeAudio.play(soundID_2, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==3){
				streamID_3 = AndroidNativeAudio.play(soundID_3, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==4){
				streamID_4 = AndroidNativeAudio.play(soundID_4, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==5){
				streamID_5 = AndroidNativeAudio.play(soundID_5, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==6){
				streamID_6 = AndroidNativeAudio.play(soundID_6, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==7){
				streamID_7 = AndroidNativeAudio.play(soundID_7, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==8){
				streamID_8 = AndroidNativeAudio.play(soundID_8, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==9){
				streamID_9 = AndroidNativeAudio.play(soundID_9, 1f, -1f, 1,0,1f);
			}else if(effectIndex ==10){
				streamID_10 = AndroidNativeAudio.play(soundID_10, 1f, -1f, 1,0,1f);
			}
		}
	}

}
