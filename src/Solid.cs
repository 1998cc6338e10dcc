/*
 * Holds the three playable polygon instances, created from prefabs in Awake as index 0 hexagon, 1
 * heptagon and 2 octagon, and all hidden until one is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Solid : MonoBehaviour {

	public static Solid solid;

	public List<GameObject> poligons;

	/// <summary>
	/// 100 lies outside the list and marks that no polygon is chosen; ActiveOneObject needs 0 to 2
	/// set first, or the list index throws.
	/// </summary>
	public int currentSolidIndex = 100;

	void Awake () {
		solid = this;
		poligons = new List<GameObject>();
		poligons.Add ((GameObject)Instantiate (Resources.Load ("Prefabs/prefab_hexagon")));
		poligons.Add ((GameObject)Instantiate (Resources.Load ("Prefabs/prefab_heptagon")));
		poligons.Add ((GameObject)Instantiate (Resources.Load ("Prefabs/prefab_octagon")));
		DeactiveAllObjects ();
	}

	public void DeactiveAllObjects () {
		foreach (var poligon in poligons) {
			poligon.SetActive (false);
		}
	}

	public void ActiveOneObject () {
		poligons [currentSolidIndex].SetActive (true);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
