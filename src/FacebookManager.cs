using UnityEngine;
using Facebook.Unity;

public class FacebookManager : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
	
	}

	/// <summary>
	/// ActivateApp runs on both paths, so it happens whether or not the SDK was already
	/// initialized.
	/// </summary>
	void Awake () {
		// Initialize FB SDK
		if(FB.IsInitialized) {
			FB.ActivateApp();

		} else {
			// Use FB.IsInitialized instead of FB.initialized to see intermediary state.
			FB.Init(delegate() {
				FB.ActivateApp();
			});
		}
	}

	void InitCallback () {
		if (FB.IsInitialized) {
			FB.ActivateApp ();

		} else {
			Debug.Log ("Failed to Initialize the Facebook SDK");
		}
	}
	/// <summary>
	/// While the game is hidden, time is frozen with timeScale 0 and restored to 1 when it shows
	/// again.
	/// </summary>
	void OnHideUnity(bool isGameShown) {
		if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}
}
