/*
 * Sets the object's local rotation every frame from three sine waves, one per axis. Each wave is
 * shifted by a random per-instance phase of 0 to 39 plus a fixed constant, so the axes and
 * separate fish move out of step.
 */
using UnityEngine;

public class FishFlow : MonoBehaviour {
	//Flow
	public Vector3 flowSpeed;
	public Vector3 flowSize;
	private int random;
	
	void Start () {
		random = Random.Range(0, 40);
	}

	void Update () {
		gameObject.transform.localRotation = Quaternion.Euler(
			gameObject.transform.localRotation.x + (Mathf.Sin((Time.time * flowSpeed.x) + random + 124) * flowSize.x),
			gameObject.transform.localRotation.y + (Mathf.Sin((Time.time * flowSpeed.y) + random + 431) * flowSize.y), 
			gameObject.transform.localRotation.z + (Mathf.Sin((Time.time * flowSpeed.z) + random + 901) * flowSize.z));
	}
}
