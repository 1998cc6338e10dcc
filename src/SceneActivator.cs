using UnityEngine;

/// <summary>
/// Holds the scene roots and exposes the last woken instance as a static.
/// </summary>
public class SceneActivator : MonoBehaviour {

	public static SceneActivator scene;

	public GameObject[] scenes_Array;

	// Use this for initialization
	void Awake () {
		scene = this;
		// Only the first entry is activated here; the array must have at least one element or
		// Awake throws.
		scenes_Array[0].SetActive(true);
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
