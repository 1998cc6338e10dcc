/*
 * Turns horizontal one-finger swipes into rotation of the polygon selected in Solid. Each
 * qualifying Moved event becomes a speed, and StartLerping rotates the polygon once by a clamped
 * step. Lifting, holding still or adding a second finger stops rotation. While the first tutorial
 * screen is shown, the first rotation hides it. Three seconds later, EndTutorial_1 resets the
 * polygon, disables input and shows the second tutorial screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchHandlerSlide : MonoBehaviour {

	public static TouchHandlerSlide touchHandler;

	public bool isRotationpositive;

	public bool isEnabled;

	public float speed;

	public float deltaTime;

	public float rotationFactor;

	public float ScreenW;

	public float rotationToMove;

	private Transform _endTrasform;

	private bool _isLerping;

	void Awake()
	{
		touchHandler = this;
		isEnabled = false;
		// Captured once here and not per frame, so RotateSolid always scales by the frame time
		// measured at Awake.
		deltaTime = Time.deltaTime;
		ScreenW = Screen.width;
		// Maps a swipe across the full screen width to 360 units; ScreenW is a float, so fractions
		// are kept, and a width of 1080 gives 0.333.
		rotationFactor = 360 / ScreenW;
	}

	private void StartLerping()
	{
		_isLerping = true;
		RotateSolid ();
	}

	void Start()
	{
		_isLerping = false;
	}

	void Update()
	{

		if (!isEnabled || Solid.solid.currentSolidIndex == 100) {return;}

		if (Input.touchCount > 0) {
			var touch = Input.GetTouch(0);

			if (Input.touchCount == 1) {
				if (touch.phase == TouchPhase.Moved) {
					// Requires more than half a pixel of horizontal movement that also outweighs
					// the vertical movement; any other move stops rotation.
					if ((touch.deltaPosition.x > 0.5f || touch.deltaPosition.x < -0.5f) && Mathf.Abs(touch.deltaPosition.x) > Mathf.Abs(touch.deltaPosition.y)) {
						float deltaX = touch.deltaPosition.x * rotationFactor;

						if (touch.deltaPosition.x >= 0) {
							isRotationpositive = true;
						}else {isRotationpositive = false;}
						speed = deltaX / touch.deltaTime;
						StartLerping();

					}else {_isLerping = false;}
					

				} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary) {
					_isLerping = false;
				}
			}else if (Input.touchCount > 1) {
				_isLerping = false;
			}
		}

	}

	private void RotateSolid () {
		if (isEnabled && Solid.solid.currentSolidIndex != 100) {
			if (_isLerping) {
				// Example: on a 1080 px screen, a 30 px move over 0.02 s gives deltaX 10 and speed
				// 500. With deltaTime 0.02 this step is 30, which is clamped to 10 degrees.
				rotationToMove = 3 * speed * deltaTime;
				if (rotationToMove > 10) { rotationToMove = 10; }
				if (rotationToMove < -10) { rotationToMove = -10; }
				Solid.solid.poligons [Solid.solid.currentSolidIndex].transform.Rotate(Vector3.forward, rotationToMove);
				if (DataManager.dataManager.isTutorial && DataManager.dataManager.game_tutorial_1.activeSelf)
				{
					DataManager.dataManager.game_tutorial_1.SetActive(false);
					Invoke("EndTutorial_1", 3);
				}
			}
		}else {return;}
	}

	public void EndTutorial_1 () {
		ResetAndDeactivate ();
		DataManager.dataManager.game_tutorial_2.SetActive(true);
	}

	public void ResetAndDeactivate () {
		Solid.solid.poligons [Solid.solid.currentSolidIndex].transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
		rotationToMove = 0;
		_isLerping = false;
		isEnabled = false;
		PoolObjects.poolObjects.ball.GetComponent<Ball>().Activate();
		PoolObjects.poolObjects.ActiveDiamond ();
	}

	public void ResetPosition () {
		Solid.solid.poligons [Solid.solid.currentSolidIndex].transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
		rotationToMove = 0;
		_isLerping = false;
		isEnabled = true;
	}

}
