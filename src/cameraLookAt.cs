/*
 * On enable and every frame, turns the object's forward axis to point directly away from mainCam.
 */
using UnityEngine;

public class cameraLookAt : MonoBehaviour {

	public Camera mainCam;

	void OnEnable() {
		transform.rotation = Quaternion.LookRotation(transform.position - mainCam.transform.position);
	}
	
	void Update() {
		transform.rotation = Quaternion.LookRotation(transform.position - mainCam.transform.position);
	}
}
