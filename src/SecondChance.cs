/*
 * A singleton second-chance panel whose buttons are disabled except while showPanel has it open;
 * one button offers a rewarded video and the other ends the run.
 */
using UnityEngine;
using UnityEngine.UI;
public class SecondChance : MonoBehaviour
{
	public static SecondChance secondChance;

	public Button[] buttons;

	public GameObject panel;


	void Awake () {
		secondChance = this;

		EnableOrNotButton(false);
	}

	public void showPanel () {
		panel.SetActive(true);

		EnableOrNotButton(true);
	}
	public void PressedYes () {
		EnableOrNotButton(false);
		Ads.adsHandler.ShowRewaredVideo();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Clears heart availability and resets obstacles, disables the buttons and hides the panel,
	/// then calls GameOver.
	/// </summary>
	public void PressedNO () {
		PoolObjects.poolObjects.isHeartAvailable = false;
		PoolObjects.poolObjects.ResetObstacles();
		EnableOrNotButton(false);
		panel.SetActive(false);
		Listener_Lose_game.listener_Lose_game.GameOver ();
	}

	public void EnableOrNotButton (bool isEnable) {
		
		foreach (var item in buttons) {
			item.GetComponent<Button>().enabled = isEnable;
		}
	}

	/// <summary>
	/// Enables every button at once, which has the same effect as EnableOrNotButton(true).
	/// </summary>
	public void EnableButtonWithDelay () {
		foreach (var item in buttons) {
			item.GetComponent<Button>().enabled = true;
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}

}
