using UnityEngine;
using UnityEngine.UI;

public class TextSettings_levels : MonoBehaviour {

	public GameObject button_exagon;
	
	void Awake () {
		// Reads index 1 of the localized strings, so CustomLocalizationText must be set up before
		// this Awake.
		button_exagon.GetComponentInChildren<Text> ().text = CustomLocalizationText.customLoc.allStrings[1]; 

	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	}


}
