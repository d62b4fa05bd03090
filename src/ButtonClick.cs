/*
 * Plays one of two assigned audio sources, one public method per source.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {
	public AudioSource buttonClick;
	public AudioSource buttonClick2;
	
	public void PlayClickSound() {
		buttonClick.Play();
	}
	
	public void PlayClick2Sound() {
		buttonClick2.Play();
	}
}
