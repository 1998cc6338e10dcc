using UnityEngine;

/// <summary>
/// Background music: clip 0 menu, 1 game, 2 lose. The mute state is saved in the preferences.
/// </summary>
public class MusicManager : MonoBehaviour {
	public static MusicManager musicManager;

	public AudioClip[] music_array;

	private AudioSource audioSource;

	void Awake () {
		musicManager = this;
		audioSource = GetComponent<AudioSource> ();
		audioSource.mute = PreferencesManager.GetIsMusicMute ();
		PlaySound (0);
	}

	public void PlaySound (int index) {
		audioSource.clip = music_array [index];
		audioSource.Play ();
	}

	public void SetMusicONorOFF () {
		audioSource.mute = !audioSource.mute;
		PreferencesManager.SetMusicStatus (audioSource.mute);
	}
}
