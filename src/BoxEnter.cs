using UnityEngine;

/// <summary>
/// Trigger around the polygon: the ball entering it has left the polygon, and the run is lost once.
/// </summary>
public class BoxEnter : MonoBehaviour {
	public static BoxEnter boxEnter;

	public bool check;

	void Awake () {
		boxEnter = this;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (check) {
			check = false;
			PoolObjects.poolObjects.Lose ();
		}
	}
}
