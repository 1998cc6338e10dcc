using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tap-to-rotate: a press on the right half of the world (x &gt;= 0) turns clockwise, left half
/// counterclockwise, while the finger is held.
/// </summary>
public class TouchHandler : MonoBehaviour {

	public static TouchHandler touchHandler;

	public GameObject solid;

	public bool isRotationpositive;

	public bool isEnabled;

	private Vector2 touchPosition;

	private Vector3 worldPosition;

	public float speed = 100;

	public float rotationToMove;

	private Transform _endTrasform;

	private bool _isLerping;

	/**
	 * Awake is always called before any Start functions
	 * This allows you to reference other scripts to set up any variables that you need for initialisation.
	 **/
	void Awake()
	{
		touchHandler = this;
		isEnabled = false;
	}

	/**
	 * Begins the rotation
	 **/
	private void StartLerping()
	{
		_isLerping = true;
	}

	/**
	 * Use this for initialization
	 **/
	void Start()
	{
		_isLerping = false;
	}

	/**
	 * Update is called once per frame
	 **/
	void Update()
	{
		// Input is ignored until ResetPosition turns it on.
		if (!isEnabled) {return;}

		if (Input.touchCount > 0) {
			var touch = Input.GetTouch(0);
			if (Input.touchCount == 1) {
				if (touch.phase == TouchPhase.Began) {
					touchPosition = touch.position;
					// Assumes a camera tagged MainCamera; a centred one puts world x = 0 in the
					// middle of the screen.
					worldPosition = Camera.main.ScreenToWorldPoint(new Vector3(touchPosition.x,touchPosition.y,0));

					if (worldPosition.x >= 0) {
						isRotationpositive = true;
					}else {isRotationpositive = false;}
					StartLerping();

				} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					_isLerping = false;
				}
			}else if (Input.touchCount > 1) {
				_isLerping = false;
			}
		}
	}

	void FixedUpdate () {
		if (isEnabled) {
			if (_isLerping) {
				if (isRotationpositive) {
					// Fixed 4 degrees per physics step, so the speed follows the fixed timestep,
					// not the frame rate.
					rotationToMove -= 4;
				} else {
					rotationToMove += 4;
				}

				solid.transform.rotation = Quaternion.AngleAxis (rotationToMove, Vector3.forward);
			}
		}else {return;}
	}

	public void ResetPosition () {
		solid.transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
		rotationToMove = 0;
		_isLerping = false;
		isEnabled = true;
	}

}
