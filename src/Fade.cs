/*
 * Fades a black quad out and the music up on Start. The first mouse press then fades back to
 * black, lowers the music and loads scene 0.
 */
using UnityEngine;
using System.Collections;

public class Fade : MonoBehaviour {
	public GameObject fadeQuad;
	public float fadeSpeed;
	
	void Start() {
		StartCoroutine(Fadeout());
	}
	
	void Update () {
		if (Input.GetMouseButton(0)) {
			StartCoroutine(Fadein());
			// Disabling the component stops Update, so Fadein starts only once.
			enabled = false;
		}
	}
	
	IEnumerator Fadeout() {
		int i = 0;
        while(fadeQuad.renderer.material.color.a > 0)
        {
        	// Lerping toward -0.1 instead of 0 lets alpha pass 0 so the loop ends. The factor
        	// i*deltaTime*fadeSpeed grows each frame, so the fade speeds up.
        	fadeQuad.renderer.material.color = new Color(0, 0, 0, Mathf.Lerp(fadeQuad.renderer.material.color.a, -0.1f, i * Time.deltaTime * fadeSpeed));
			gameObject.audio.volume = Mathf.Lerp(gameObject.audio.volume, 1, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		} 
		yield return null;
	}
	
	IEnumerator Fadein() {
		int i = 0;
        while(fadeQuad.renderer.material.color.a < 1)
        {
        	fadeQuad.renderer.material.color = new Color(0, 0, 0, Mathf.Lerp(fadeQuad.renderer.material.color.a, 1.1f, i * Time.deltaTime * fadeSpeed * 1.4f));
			gameObject.audio.volume = Mathf.Lerp(gameObject.audio.volume, 0, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		} 
		Application.LoadLevel(0);
		yield return null;
	}
}
