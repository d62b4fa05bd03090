/*
 * Gives each bubble a random uniform scale at start, then each frame moves it in its local axes by
 * speed upward plus a sine-based sideways wobble, destroying it once its world height passes 5.
 */
using UnityEngine;

public class Bubble : MonoBehaviour
{

	public float sizeMin, sizeMax;
	public float speed;
	public float wobbleSpeed;
	public float wobbleAmount;

	private float wobbleOffset;

	// Use this for initialization
	void Start ()
	{
		float size = Random.Range(sizeMin, sizeMax);
		gameObject.transform.localScale = new Vector3(size, size, size);

		// A random phase shift so bubbles spawned together wobble out of step.
		wobbleOffset = Random.Range(0, 1488);
	}
	
	// Update is called once per frame
	void Update ()
	{
		gameObject.transform.Translate(new Vector3(Mathf.Sin(Time.time * wobbleSpeed + wobbleOffset) * wobbleAmount, speed, 0));

		if (gameObject.transform.position.y > 5)
		{
			GameObject.Destroy(gameObject);
		}
	}
}
