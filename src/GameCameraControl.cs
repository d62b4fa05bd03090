/*
 * Moves the game camera each frame from keys, the screen-edge mouse and the scroll wheel. Speeds
 * ramp up to a cap and brake when released, then the camera is clamped inside the configured box.
 * SwitchCamera stores the current pose for the player whose turn ends and flies to the other
 * player's saved pose. Manual movement is blocked during the flight, and the UI is reactivated on
 * arrival.
 */
using UnityEngine;
using System.Collections;

public class GameCameraControl : MonoBehaviour {
	//Parameters
	public int margin = 10;
	public float maxSpeed = 2.4f;
	public float cameraSpeed = 0.05f;
	public float scrollWheelSpeed = 0.05f;
	public float rotationSpeed = 0.05f;
	
	public Vector3 position1;
	public Quaternion rotation1;

	public Vector3 position2;
	public Quaternion rotation2;
	
	public bool mouseMovementEnabled = false;
	
	public float xMin;
	public float xMax;
	public float yMin;
	public float yMax;
	public float zMin;
	public float zMax;
	
	public float turnMoveSpeed;
	
	public Camera mainCamera;
	
	private Vector3 speed = Vector3.zero;
	private float xSpeed;
	private float ySpeed;
	private float zSpeed;
	private float yRotSpeed;
	
	/// <summary>
	/// Tells which of the two saved poses is in use; SwitchCamera toggles it between 1 and 2.
	/// </summary>
	private int player = 1;

	
	//In game
	private float mouseX;
	private float mouseY;
	private bool movementEnabled;
	
	void Start () {
		movementEnabled = true;
		SetToStartPosition();
	}
	
	void Update () {
		if(movementEnabled) {
			CameraMovement();
			LimitCamera();
		}
	}
	
	public bool MovementEnabled {
		get {
			return movementEnabled;
		}
		set {
			movementEnabled = value;
		}
	}
	
	public void SetToStartPosition () {
		transform.position = position1;
		transform.rotation = rotation1;
	}
	
    public void SwitchCamera (UIFeedback uiFeedback) {
        if(player == 1)
        {
			position1 = transform.position;
			rotation1 = transform.rotation;
			
        	StartCoroutine(MoveCameraRoutine(position2, rotation2, uiFeedback));
        	player = 2;
        }
        else if (player == 2)
        {
			position2 = transform.position;
			rotation2 = transform.rotation;
        	
        	StartCoroutine(MoveCameraRoutine(position1, rotation1, uiFeedback));
        	player = 1;
        }
    }
    
    private IEnumerator MoveCameraRoutine (Vector3 targetPosition, Quaternion targetRotation, UIFeedback uiFeedback) {
    	movementEnabled = false;
    	Vector3 startPosition = transform.position;
		Quaternion startRotation = transform.rotation;
    	float startTime = Time.time;
    	
    	float translateLength = Vector3.Distance(startPosition, targetPosition);
    	
		// Ends only when the distance is exactly 0, which happens once Lerp clamps fracJourney at
		// 1. fracJourney is elapsed time times turnMoveSpeed over the start distance, so 10 units
		// at speed 5 takes 2 seconds, and rotation finishes at the same moment.
		while (Vector3.Distance(transform.position, targetPosition) != 0) {
			float distCovered = (Time.time - startTime) * turnMoveSpeed;
			float fracJourney = distCovered / translateLength;
			transform.position = Vector3.Lerp(startPosition, targetPosition, fracJourney);
			transform.rotation = Quaternion.Lerp(startRotation, targetRotation, fracJourney );
			yield return null;
		}
		uiFeedback.UIActive(true);
		movementEnabled = true;
		yield return null;
    }
    
	void CameraMovement () {
		if(mouseMovementEnabled) {
			mouseX = Input.mousePosition.x;
			mouseY = Input.mousePosition.y;
		} else {
			// With edge scrolling off, the mouse is treated as sitting inside the margin, so only
			// the keys pan.
			mouseX = margin + 10;
			mouseY = margin + 10;
		}
			
		//X-axis
		if ((mouseX > Screen.width - margin || Input.GetKey("d") || Input.GetKey("right")) && !Input.GetMouseButton(2)) {
			// Speed rises by cameraSpeed each frame while it is below maxSpeed, so it can
			// overshoot by at most one step. With 0.05 and 2.4 it takes about 48 frames to reach
			// full speed.
			if(xSpeed < maxSpeed) {
				xSpeed += cameraSpeed;
			}
		}
		else if ((mouseX < margin || Input.GetKey("a") || Input.GetKey("left")) && !Input.GetMouseButton(2)) {
			if(xSpeed > -maxSpeed) {
				xSpeed -= cameraSpeed;
			}
		}
		else {
			// On release, speed brakes at twice the step and is clamped at 0 so it does not flip
			// direction.
			if(xSpeed > 0) {
				xSpeed -= cameraSpeed * 2;
				if(xSpeed < 0) {
					xSpeed = 0;
				}
			}
			else if(xSpeed < 0) {
				xSpeed += cameraSpeed * 2;
				if(xSpeed > 0) {
					xSpeed = 0;
				}
			}
		}

		//Z-axis
		if ((mouseY > Screen.height - margin || Input.GetKey("w") || Input.GetKey("up")) && !Input.GetMouseButton(2)) {
			if(zSpeed < maxSpeed) {
				zSpeed += cameraSpeed;
			}
		}
		else if ((mouseY < margin || Input.GetKey("s") || Input.GetKey("down")) && !Input.GetMouseButton(2)) {
			if(zSpeed > -maxSpeed) {
				zSpeed -= cameraSpeed;
			}
		}
		else {
			if(zSpeed > 0) {
				zSpeed -= cameraSpeed * 2;
				if(zSpeed < 0) {
					zSpeed = 0;
				}
			}
			else if(zSpeed < 0) {
				zSpeed += cameraSpeed * 2;
				if(zSpeed > 0) {
					zSpeed = 0;
				}
			}
		}
		
		//y-axis (mouse scroll wheel)
		if (Input.GetAxis ("Mouse ScrollWheel") > 0 && !Input.GetMouseButton(2)) {
			ySpeed += scrollWheelSpeed;

			
		} else if (Input.GetAxis("Mouse ScrollWheel") < 0 && !Input.GetMouseButton(2)) {
			ySpeed -= scrollWheelSpeed;
		} else {
			if(ySpeed > 0) {
				ySpeed -= cameraSpeed * 2;
				if(ySpeed < 0) {
					ySpeed = 0;
				}
			} else {
				ySpeed += cameraSpeed * 2;
				if(ySpeed > 0) {
					ySpeed = 0;
				}
			}
		}

		speed = new Vector3(xSpeed, ySpeed, zSpeed);
		
		// Translate works in the camera's local space by default, so panning follows the current
		// yaw.
		transform.Translate(speed * Time.deltaTime);
		
		//YRotation
		if (Input.GetMouseButton(2) && Input.GetAxis ("Mouse X") > 0) {
			yRotSpeed += rotationSpeed;
    	}
    	else if (Input.GetMouseButton(2) && Input.GetAxis ("Mouse X") < 0) {
    		yRotSpeed -= rotationSpeed;
    	}
    	else {
			if(yRotSpeed > 0) {
				yRotSpeed -= rotationSpeed * 2;
				if(yRotSpeed < 0) {
					yRotSpeed = 0;
				}
			} else {
				yRotSpeed += rotationSpeed * 2;
				if(yRotSpeed > 0) {
					yRotSpeed = 0;
				}
			}
		}
		
		transform.Rotate(Vector3.up, yRotSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// Runs after movement each frame so the bounds override both input and momentum. Speeds are
	/// not reset, so pushing against a bound keeps the built-up speed.
	/// </summary>
	private void LimitCamera () {
		Vector3 currentLocation = transform.position;
		
		currentLocation.x = Mathf.Clamp(transform.position.x, xMin, xMax);
		
		currentLocation.y = Mathf.Clamp(transform.position.y, yMin, yMax);
		
		currentLocation.z = Mathf.Clamp(transform.position.z, zMin, zMax);
		
		transform.position = currentLocation;
	}
}
