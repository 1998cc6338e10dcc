/*
 * Loads per-language UI strings from an XML text resource into a static dictionary and writes them
 * into Unity Text components. Awake picks a language code from the system language, and through
 * SetLanguage that can rebuild the dictionary. Start then calls SetLabels, which looks up a fixed
 * set of keys into allStrings, and the other public setters read that list by position. The
 * dictionary and the language code are static, so all instances share them. GetText loads the
 * content on first use if the dictionary is still empty.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

public class CustomLocalizationText : MonoBehaviour 
{
	public bool isMusicMute;
	public bool isSoundsMute;

	/// <summary>
	/// Filled by SetLabels in a fixed order, and every setter below reads it by position. Inserting
	/// or reordering a GetText call there shifts all indices; for example, index 14 is
	/// lbl_options_on and 15 is lbl_options_off.
	/// </summary>
	public List<string> allStrings = new List<string>();
	/// <summary>
	/// Set in Awake to the most recently awakened instance.
	/// </summary>
	public static CustomLocalizationText customLoc;

	public GameObject levels_hexagon;
	public GameObject levels_heptagon;
	public GameObject levels_octagon;

	public GameObject levles_dialog_cost;
	public GameObject levels_dialog_text;
	public GameObject levels_dialog_button;

	public GameObject game_dialog_text;
	public GameObject game_dialog_yes;
	public GameObject game_dialog_no;

	public GameObject game_tut_message_1;
	public GameObject game_tut_message_2;
	public GameObject game_tut_button_start;

	public GameObject game_secondchance_continue_button;

	public GameObject options_login_service;
	public GameObject options_login_status;
	public GameObject options_music;
	public GameObject options_music_status;
	public GameObject options_sounds;
	public GameObject options_sounds_status;
	public GameObject options_remove_ads;
	public GameObject options_restore;

	public GameObject lose_gameOver_text;

	#region properties

	/// <summary>
	/// Holds key-to-text pairs for the current language only; CreateContent clears and refills it.
	/// </summary>
	static private IDictionary<string, string> _content = new Dictionary<string, string>();
	/// <summary>
	/// Starts as EN, so on an English system SetLanguage("EN") leaves the value unchanged and Awake
	/// loads nothing. The first GetText then loads the content lazily through Content.
	/// </summary>
	static private string _language = "EN";

	void Awake()
	{
		isMusicMute = PreferencesManager.GetIsMusicMute();
		isSoundsMute = PreferencesManager.GetIsSoundsMute();

		customLoc = this;

		#region records
		// Chinese and ChineseSimplified both map to ZHS, and any language not listed falls back to
		// EN.
		if (Application.systemLanguage == SystemLanguage.Italian)
		{
			SetLanguage("IT");
			_language = GetLanguage();
		}
		else if (Application.systemLanguage == SystemLanguage.German)
		{
			SetLanguage("DE");
			_language = GetLanguage();
		}
		else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			SetLanguage("ES");
			_language = GetLanguage();
		}
		else if (Application.systemLanguage == SystemLanguage.French)
		{
			SetLanguage("FR");
			_language = GetLanguage();
		}
		else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			SetLanguage("PT");
			_language = GetLanguage();
		}
		else if (Application.systemLanguage == SystemLanguage.Russian)
		{
			SetLanguage("RU");
			_language = GetLanguage();
		}
		else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
		{
			SetLanguage("ZHS");
			_language = GetLanguage();
		}
		else if(Application.systemLanguage == SystemLanguage.Chinese)
		{
			SetLanguage("ZHS");
			_language = GetLanguage();
		}
		else if(Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			SetLanguage("ZHT");
			_language = GetLanguage();
		}
		else if (Application.systemLanguage == SystemLanguage.Czech)
		{
			SetLanguage("CZ");
			_language = GetLanguage();
		}
		else
		{
			SetLanguage("EN"); 
			_language = GetLanguage();
		}
		#endregion
	}

	void Start()
	{
		// Runs after Awake, so the language is already chosen. It also reads
		// DataManager.dataManager through SetLevelsDialogText, which must exist by this point.
		SetLabels();
	}

	/// <summary>
	/// Each call appends 31 entries, and the indices used below assume the list was empty before
	/// the call.
	/// </summary>
	public void SetLabels()
	{
		allStrings.Add(GetText("lbl_hexagon"));
		allStrings.Add(GetText("lbl_heptagon"));
		allStrings.Add(GetText("lbl_octagon"));

		allStrings.Add(GetText("lbl_dialog_cost_heptagon"));
		allStrings.Add(GetText("lbl_dialog_cost_octagon"));
		allStrings.Add(GetText("lbl_dialog_have"));
		allStrings.Add(GetText("lbl_dialog_diamonds"));
		allStrings.Add(GetText("lbl_dialog_button_buy"));
		allStrings.Add(GetText("lbl_dialog_unlock"));
		allStrings.Add(GetText("lbl_dialog_second_chance"));
		allStrings.Add(GetText("lbl_yes"));
		allStrings.Add(GetText("lbl_no"));

		allStrings.Add(GetText("lbl_options_login"));
		allStrings.Add(GetText("lbl_options_logout"));
		allStrings.Add(GetText("lbl_options_on"));
		allStrings.Add(GetText("lbl_options_off"));
		allStrings.Add(GetText("lbl_options_music"));
		allStrings.Add(GetText("lbl_options_sounds"));
		allStrings.Add(GetText("lbl_options_google"));
		allStrings.Add(GetText("lbl_options_gamecenter"));
		allStrings.Add(GetText("lbl_options_ads"));
		allStrings.Add(GetText("lbl_options_restore"));
		allStrings.Add(GetText("lbl_options_connected"));

		allStrings.Add(GetText("lbl_lose_gameover"));
		allStrings.Add(GetText("lbl_lose_bestscore"));

		allStrings.Add(GetText("lbl_tut_message_1"));
		allStrings.Add(GetText("lbl_tut_message_2"));
		allStrings.Add(GetText("lbl_tut_button_start"));

		allStrings.Add(GetText("lbl_secondchance_button_continue"));

		allStrings.Add(GetText("lbl_share_message_1"));
		allStrings.Add(GetText("lbl_share_message_2"));

		// Index map: 0–2 shape labels, 3–4 costs, 5–6 have/diamonds, 8 unlock, 9 second-chance
		// dialog text, 10–11 yes/no, 12–13 login/logout, 14–15 on/off, 16–17 music/sounds, 18
		// google, 20 ads, 21 restore, 23–24 game over/best score, 25–28 tutorial and continue.
		levels_hexagon.GetComponent<Text>().text = allStrings[0];
		levels_heptagon.GetComponent<Text>().text = allStrings[1];
		levels_octagon.GetComponent<Text>().text = allStrings[2];

		game_dialog_text.GetComponent<Text>().text = allStrings[9];
		game_dialog_yes.GetComponent<Text>().text = allStrings[10];
		game_dialog_no.GetComponent<Text>().text = allStrings[11];

		options_login_service.GetComponent<Text>().text = allStrings[18];
		options_music.GetComponent<Text>().text = allStrings[16];
		options_sounds.GetComponent<Text>().text = allStrings[17];
		options_remove_ads.GetComponent<Text>().text = allStrings[20];
		options_restore.GetComponent<Text>().text = allStrings[21];

		game_tut_message_1.GetComponent<Text>().text = allStrings[25];
		game_tut_message_2.GetComponent<Text>().text = allStrings[26];
		game_tut_button_start.GetComponent<Text>().text = allStrings[27];

		game_secondchance_continue_button.GetComponent<Text>().text = allStrings[28];

		SetLoginText();
		SetMusicStatusText();
		SetSoundsStatusText();
		// Sets up the shared levels dialog for the heptagon case (7) and shows the game over text
		// for a score that is not a best score.
		SetLevelsDialogText(7);
		SetGameOverText(false);
	}

	/// <summary>
	/// Uses index 23 for a normal game over and 24 when isBestScore is true.
	/// </summary>
	public void SetGameOverText(bool isBestScore)
	{
		if(!isBestScore)
		{
			lose_gameOver_text.GetComponent<Text>().text = allStrings[23];
		}
		else
		{
			lose_gameOver_text.GetComponent<Text>().text = allStrings[24];
		}
	}

	/// <summary>
	/// Reads isMusicMute when called, so callers change the field first and then call this to
	/// refresh. Unmuted shows the on text (14) and muted shows the off text (15).
	/// </summary>
	public void SetMusicStatusText()
	{
		if(!isMusicMute)
		{
			options_music_status.GetComponent<Text>().text = allStrings[14];
		}
		else
		{
			options_music_status.GetComponent<Text>().text = allStrings[15];
		}
	}

	/// <summary>
	/// Same rule as the music status, driven by isSoundsMute.
	/// </summary>
	public void SetSoundsStatusText()
	{
		if(!isSoundsMute)
		{
			options_sounds_status.GetComponent<Text>().text = allStrings[14];
		}
		else
		{
			options_sounds_status.GetComponent<Text>().text = allStrings[15];
		}
	}

	public void SetLoginText()
	{
		options_login_status.GetComponent<Text>().text = allStrings[12];
	}

	public void SetLogOutText()
	{
		options_login_status.GetComponent<Text>().text = allStrings[13];
	}

	/// <summary>
	/// Item 7 shows the heptagon cost and item 8 the octagon cost; any other value changes nothing.
	/// The message reads, for example, "&lt;have&gt; 120 &lt;diamonds&gt;". The unlock button shows
	/// only when the total reaches the cost: with 120 diamonds it is hidden for a cost of 150 and
	/// shown for a cost of 120.
	/// </summary>
	public void SetLevelsDialogText(int item)
	{
		switch(item)
		{
		case 7:
			levles_dialog_cost.GetComponent<Text>().text = allStrings[3];
			
			levels_dialog_text.GetComponent<Text>().text = allStrings[5] + " " 
				+ DataManager.dataManager.data_total_diamonds.ToString() 
					+ " " + allStrings[6];

			if(DataManager.dataManager.data_total_diamonds >= DataManager.dataManager.cost_heptagon)
			{
				levels_dialog_button.SetActive(true);
				levels_dialog_button.GetComponentInChildren<Text>().text = allStrings[8];
			}
			else
			{
				levels_dialog_button.SetActive(false);
			}
			break;
			
		case 8:
			levles_dialog_cost.GetComponent<Text>().text = allStrings[4];
			
			levels_dialog_text.GetComponent<Text>().text = allStrings[5] + " " 
				+ DataManager.dataManager.data_total_diamonds.ToString() 
					+ " " + allStrings[6];
			
			if(DataManager.dataManager.data_total_diamonds >= DataManager.dataManager.cost_octagon)
			{
				levels_dialog_button.SetActive(true);
				levels_dialog_button.GetComponentInChildren<Text>().text = allStrings[8];
			}
			else
			{
				levels_dialog_button.SetActive(false);
			}
			break;

		default:
			break;
		}
	}
	#endregion
	
	#region privates
	/// <summary>
	/// A new code is stored before CreateContent runs, which matters because AddContent filters by
	/// _language. Setting the same code again does nothing.
	/// </summary>
	static private string Language
	{
		get { return _language; }
		set { 
			if (_language != value)
			{
				_language = value;
				CreateContent();
			}
		}
	}
	/// <summary>
	/// Reading Content may trigger the XML load. A missing key or an empty text returns a marker
	/// such as "lbl_yes[EN] No Text defined" instead of null.
	/// </summary>
	static public string GetText(string key)
	{
		string data = string.Empty;

		Content.TryGetValue(key,out data);
		
		if (string.IsNullOrEmpty(data))
		{
			return key + "[" + Language + "] No Text defined";
		}

		return data;
	}
	
	static public string GetLanguage()
	{
		return Language;
	}
	
	static public void SetLanguage(string language)
	{
		Language = language;
	}

		
	/// <summary>
	/// Loads lazily: when the dictionary is null or empty, it is rebuilt before being returned.
	/// </summary>
	static private IDictionary<string, string> Content
	{
		get
		{
			if (_content == null || _content.Count == 0)
			{
				CreateContent();
			}
			
			return _content;
		}
	}
		
	/// <summary>
	/// Same lazy-load rule as the Content property.
	/// </summary>
	static private IDictionary<string, string> GetContent()
	{
		if (_content == null || _content.Count == 0 )
		{
			CreateContent();
		}
		
		return _content;
	}

	/// <summary>
	/// Reads only the TextKey children of the given node. Each key's text comes from the first
	/// child whose local name equals the current language code. Keys with no such child are not
	/// added, so GetText reports them as undefined.
	/// </summary>
	static private void AddContent(XmlNode xNode)
	{
		foreach (XmlNode node in xNode.ChildNodes)
		{
			if (node.LocalName == "TextKey")
			{
				string key = node.Attributes.GetNamedItem("name").Value;
				
				string text = string.Empty;
				foreach (XmlNode kNode in node)
				{
					if (kNode.LocalName == _language)
					{
						text = kNode.InnerText;
						
						// A key found twice for the current language gets an error message as its
						// text, so the duplicate shows on screen.
						if (_content.ContainsKey(key))
						{
							_content.Remove(key);
							_content.Add(key, key + " has been found multiple times in the XML allowed only once!");
						}
						else
						{
							// A translation that is present but empty is stored as a "No Text for
							// <key> found" marker.
							_content.Add(key, (!string.IsNullOrEmpty(text) ? text : "No Text for " + key + " found"));
						}
						
						// Any later child with the same language code under this key is ignored.
						break;
					}
				}
			}
		}
	}
	
	static private void CreateContent()
	{
		XmlDocument xDoc = new XmlDocument();
		// A null resolver stops the parser from fetching external DTDs or entities.
		xDoc.XmlResolver = null;
		// Loads a resource named CustomLocalizationText and parses its text. If the resource is
		// missing, Resources.Load returns null and this line throws.
		xDoc.LoadXml(Resources.Load("CustomLocalizationText").ToString());

		if(xDoc == null)
		{
			System.Console.WriteLine("Couldnt Load Xml");
			return;
		}

		
		if (_content != null)
		{
			// Clearing first keeps strings from a previous language out of the new set.
			_content.Clear();
		}


		// The path is positional, so an extra top-level node, such as a comment before the root,
		// would change which node is read.
		XmlNode textRoot = xDoc.ChildNodes.Item(1).ChildNodes.Item(0); // root node of the language set, which contains all TextKeys
		
		AddContent(textRoot);

	}
	
	#endregion
}
