/*
 * Each frame, if a camera is attached, swings its Twirl and Vortex angles sinusoidally; the
 * constant phase offset and 1.1 rate factor keep the two out of step.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour {

	public float speed;
	public float intensity;
	
	// Update is called once per frame
	void Update () {
		if (camera != null)
		{
			camera.GetComponent<TwirlEffect>().angle =  Mathf.Sin(Time.time * speed) * intensity;
			camera.GetComponent<VortexEffect>().angle =  Mathf.Sin(12345 + Time.time * speed * 1.1f) * intensity;
		}
	}
}
