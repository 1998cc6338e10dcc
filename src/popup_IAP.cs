/*
 * Dialog for unlocking the heptagon or octagon with diamonds. OnItemPressed records the side
 * count, sets the dialog text, plays the in animation and enables the buttons 0.3 seconds later. A
 * successful purchase disables the buttons, spends the diamonds and plays the out animation, then
 * hides the backdrop image 0.1 seconds after.
 */
using UnityEngine;
using UnityEngine.UI;

public class popup_IAP : MonoBehaviour
{
	public static popup_IAP popup;
	
	public GameObject[] dialogButtons;

	public GameObject panel;

	public int poligonSidesPressed;

	void Awake () {
		popup = this;
		
		EnableOrNotDialogButtons (false);
	}

	public void OnItemPressed (int sides) {
		poligonSidesPressed = sides;
		CustomLocalizationText.customLoc.SetLevelsDialogText (sides);
		GetComponent<Animator> ().SetTrigger ("dialogIN");
		panel.GetComponent<Image>().enabled = true;
		Invoke ("EnableButtonsWhitDelay", 0.3f);
	}

	/// <summary>
	/// Only 7 and 8 are handled; with too few diamonds, or any other side count, nothing changes
	/// and the dialog stays open.
	/// </summary>
	public void OnBuyOrUnlockPressed () {

		if (poligonSidesPressed == 7) {
			if (DataManager.dataManager.data_total_diamonds >= DataManager.dataManager.cost_heptagon) {
				EnableOrNotDialogButtons(false);
				// The 7-sides branch passes 0 to UseDiamonds and the 8-sides branch passes 1,
				// matching the cost each one just checked.
				DataManager.dataManager.UseDiamonds (0);
				DisappearPopUp ();
			}

		} else if (poligonSidesPressed == 8) {
			if (DataManager.dataManager.data_total_diamonds >= DataManager.dataManager.cost_octagon) {
				EnableOrNotDialogButtons(false);
				DataManager.dataManager.UseDiamonds (1);
				DisappearPopUp ();
			}
		}

	}

	public void DisappearPopUp () {
		GetComponent<Animator> ().SetTrigger ("dialogOUT");
		Listener_Buttons_level.listener_Buttons_level.EnableAllButtonsWithDelay ();
		Invoke ("RemovePanel", 0.1f);
	}

	public void RemovePanel () {
		panel.GetComponent<Image> ().enabled = false;
	}

	public void EnableOrNotDialogButtons (bool isEnable) {
		
		foreach (var item in dialogButtons) {
			item.GetComponent<Button>().enabled = isEnable;
		}
	}

	public void EnableButtonsWhitDelay () {
		EnableOrNotDialogButtons (true);
	}
	
	// Update is called once per frame
	void Update () {
	}

}
