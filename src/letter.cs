/*
 * Moves one letter sprite sideways, bobs it on a sine wave, and destroys it once x drops below -6.
 */
using UnityEngine;

public class letter : MonoBehaviour {
	public Vector3 startPos;
	
	public float speed;
	public float offset;
	public float wobbleSpeed;
	public float wobbleSize;
	private float scrollerOffset;

	// Use this for initialization
	void Start () {
		gameObject.transform.position = startPos;
		// Each letter adds to the shared static sum and keeps the total as its phase, so
		// successive letters sit further along the wave.
		scroller.offset += offset;
		scrollerOffset = scroller.offset;
	}
	// Update is called once per frame
	void Update () {
		gameObject.transform.Translate (new Vector3(speed*Time.deltaTime,0,0));
		float newY = Mathf.Sin(scrollerOffset + wobbleSpeed*Time.time)* wobbleSize;
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, startPos.y + newY, gameObject.transform.position.z);
		if (gameObject.transform.position.x < -6) {
			Destroy(gameObject);
		}
	}
}
