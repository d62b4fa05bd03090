/*
 * Scales a tile up after a delay, and on request shrinks it and destroys it. The shared destroy
 * flag halts a grow that is still running once shrinking starts.
 */
using UnityEngine;
using System.Collections;

public class AvailableTile : MonoBehaviour {
	public float growSpeed = 1f;
	public float shrinkSpeed = 2f;
	public float delaySpeed = 10f;
	public float tileSize = 0.8f;
	public float lerpStepSize = 0.1f;
	private bool destroy;
	
	public void Create(float delay) {
		destroy = false;
 		// The delay is divided by delaySpeed, so with the default 10 a delay of 5 waits 0.5
 		// seconds.
 		StartCoroutine(WaitAndCreate(delay / delaySpeed));
    }
    
	public void DestroyTile () {
		StartCoroutine(DisableTileAnimation());
	}
	
	//Animations
	private IEnumerator WaitAndCreate(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		StartCoroutine(EnableTileAnimation());
	}
	
	private IEnumerator EnableTileAnimation() {
		while(transform.localScale.x < tileSize && !destroy) {
			// Lerps toward a target slightly past tileSize so the loop's x < tileSize test is
			// actually met rather than only approached.
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(tileSize + lerpStepSize, tileSize + lerpStepSize, 1), growSpeed * Time.deltaTime);
			yield return null;
		}
		yield return null;
	}
	
	private IEnumerator DisableTileAnimation() {
		destroy = true;
		while(transform.localScale.x > 0.01f) {
			transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, shrinkSpeed * Time.deltaTime);
			yield return null;
		}
		Destroy(gameObject);
		yield return null;
	}
}
