using UnityEngine;

/// <summary>
/// The ball: sent off from the centre in a random direction, always moving at ballSpeed, which each point
/// raises by a step.
/// </summary>
public class Ball : MonoBehaviour {
	public static Ball ball;

	public float ballSpeed;
	public float startSpeed = 150f;
	public float speedStep = 5f;

	Rigidbody2D body;

	void Awake () {
		ball = this;
		body = GetComponent<Rigidbody2D> ();
	}

	public void Activate () {
		transform.position = Vector3.zero;
		gameObject.SetActive (true);
		PoolObjects.poolObjects.box.SetActive (true);
		ballSpeed = startSpeed;
		float angle = Random.Range (0f, 360f) * Mathf.Deg2Rad;
		body.velocity = new Vector2 (Mathf.Cos (angle), Mathf.Sin (angle)) * ballSpeed;
	}

	public void IncreseVelocity () {
		ballSpeed += speedStep;
	}

	void FixedUpdate () {
		body.velocity = body.velocity.normalized * ballSpeed;
	}

	void OnCollisionEnter2D (Collision2D collision) {
		if (collision.gameObject.tag == "Obstacle") {
			SoundsFX.soundsFx.PlaySoundFX (6);
		} else {
			SoundsFX.soundsFx.PlaySoundFX (2);
		}
	}
}
