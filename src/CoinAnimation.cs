/*
 * On Start, animates a coin model dropping from startHeight above its placed position while it
 * grows from zero to its original scale. DestroyCoin disables the collider, then lifts and shrinks
 * the model. It then emits particles, plays the sound and destroys the object after two seconds.
 */
using UnityEngine;
using System.Collections;

public class CoinAnimation : MonoBehaviour {
	public GameObject model;
	public float startHeight;
	public float dropSpeed;
	public float destroySpeed;
	private Vector3 startPosition;
	private Vector3 startScale;

	void Start () {
		//Get startdata
		startPosition = model.transform.position;
		startScale = model.transform.localScale;
		
		//Set to start position (above startpoint)
		model.transform.position = new Vector3(startPosition.x, startPosition.y + startHeight, startPosition.z);
		model.transform.localScale = Vector3.zero;
		
		//Activate model
		model.SetActive(true);
		
		StartCoroutine(SpawnCoin());
	}
	
	public void DestroyCoin() {
		// Disabling the collider first keeps physics raycasts from hitting a coin that is already
		// being removed.
		gameObject.collider.enabled = false;
		StartCoroutine(ShrinkCoin());
	}
	
	IEnumerator ShrinkCoin() {
		Vector3 endPosition = new Vector3(model.transform.position.x, model.transform.position.y + 1, model.transform.position.z);
		
		int i = 0;
	    // The lerp factor grows with the frame count i, so the motion speeds up every frame. Once
	    // i * deltaTime * destroySpeed reaches 1, Lerp clamps it and the model snaps to the
	    // target.
	    while(Vector3.Distance(model.transform.position, endPosition) > 0.05f || model.transform.localScale.x > 0.05f)
	    {
			model.transform.position = Vector3.Lerp(model.transform.position, endPosition, i * Time.deltaTime * destroySpeed);
			model.transform.localScale = Vector3.Lerp(model.transform.localScale, Vector3.zero, i * Time.deltaTime * destroySpeed);
			i++;
			yield return null;
		}
		model.particleSystem.Emit(20);
		audio.Play();
		yield return StartCoroutine(WaitAndDestroy());
	}
	
	IEnumerator WaitAndDestroy() {
    	yield return new WaitForSeconds(2f);
    	Destroy(gameObject);
	}
	
	IEnumerator SpawnCoin() {
		int i = 0;
	    // Runs until the model is within 0.05 of startPosition and its x scale is within 0.05 of
	    // the original.
	    while(Vector3.Distance(model.transform.position, startPosition) > 0.05f || model.transform.localScale.x < startScale.x - 0.05f)
	    {
			model.transform.position = Vector3.Lerp(model.transform.position, startPosition, i * Time.deltaTime * dropSpeed);
			model.transform.localScale = Vector3.Lerp(model.transform.localScale, startScale, i * Time.deltaTime * dropSpeed);
			i++;
			yield return null;
		}
		yield return null;
	}
}
