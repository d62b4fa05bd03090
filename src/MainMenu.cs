/*
 * Drives the title screen: Start fades the black overlay out and the music in, the first click or
 * Space moves the logo and brings up the menu through MenuCanvas, and the button handlers either
 * swap menu panels or hide everything and fade to black before loading scene 1 or 2 or quitting.
 * Every fade coroutine works on the same overlay alpha and AudioSource volume.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// True until the first click or Space, so the intro transition fires only once.
	/// </summary>
	private bool intro;
	public GameObject logo;
	public MenuCanvas menuCanvas;
	public GameObject fadeToBlack;
	public float fadeSpeed;
	
	void Start () {

		intro = true;
		// Starts fully black and silent so FadeInStart has something to reveal.
		fadeToBlack.renderer.material.color = new Color(0,0,0,1);
		audio.volume = 0;
		StartCoroutine(FadeInStart());
		
	}
	
	void Update () {
	
		if (intro)
		{
			if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
			{
				intro = false;
				logo.GetComponent<Logo>().MoveLogo();
				menuCanvas.ShowTitle(1);
				menuCanvas.ShowMainMenu(2);
			}
		}
	}
	
	// Button functions
	
	public void LoadMainMenu()
	{
		menuCanvas.HideHotSeatMenu();
		menuCanvas.ShowMainMenu(0.3f);
	}
	
	public void LoadHotseatMenu()
	{
		menuCanvas.HideMainMenu();
		menuCanvas.ShowHotseatMenu(0.3f);
	}
	
	public void LoadCredits()
	{
		StartCoroutine(FadeOutCredits());
	}
	
	public void ExitGame()
	{
		StartCoroutine(FadeOutQuit());
	}
	
	public void StartGame()
	{
		StartCoroutine (FadeOutStart());
	}
	
	private IEnumerator FadeOutStart ()
	{
		menuCanvas.HideAll(0);
		int i = 0;
		
		while (fadeToBlack.renderer.material.color.a < 1)
		{
			// Lerping toward 1.1 rather than 1 lets alpha pass 1 so the loop ends; the fraction
			// grows with i, so each step covers more of the remaining gap.
			fadeToBlack.renderer.material.color = new Color(0, 0, 0, Mathf.Lerp(fadeToBlack.renderer.material.color.a, 1.1f, i * Time.deltaTime * fadeSpeed));
			audio.volume = Mathf.Lerp(audio.volume, 0, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		}
		Application.LoadLevel(1);
		yield return null;
	}
	
	private IEnumerator FadeInStart ()
	{
		int i = 0;
		
		while (fadeToBlack.renderer.material.color.a > 0)
		{
			fadeToBlack.renderer.material.color = new Color(0, 0, 0, Mathf.Lerp(fadeToBlack.renderer.material.color.a, -0.1f, i * Time.deltaTime * fadeSpeed));
			// Uses the same shrinking factor as alpha: alpha stops once within 0.1 of -0.1, a
			// remaining factor of 1/11, which leaves the volume at about 0.91 or higher.
			audio.volume = Mathf.Lerp(audio.volume, 1, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		}
		
		yield return null;
	}
	
	private IEnumerator FadeOutQuit ()
	{
		menuCanvas.HideAll(0);
		int i = 0;
		
		while (fadeToBlack.renderer.material.color.a < 1)
		{
			// The quit and credits fades darken 1.4 times faster than the start fade, while the
			// volume still fades at the base rate.
			fadeToBlack.renderer.material.color = new Color(0, 0, 0, Mathf.Lerp(fadeToBlack.renderer.material.color.a, 1.1f, i * Time.deltaTime * fadeSpeed * 1.4f));
			audio.volume = Mathf.Lerp(audio.volume, 0, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		}
		Application.Quit();
		yield return null;
	}
	
	private IEnumerator FadeOutCredits ()
	{
		menuCanvas.HideAll(0);
		int i = 0;
		
		while (fadeToBlack.renderer.material.color.a < 1)
		{
			fadeToBlack.renderer.material.color = new Color(0, 0, 0, Mathf.Lerp(fadeToBlack.renderer.material.color.a, 1.1f, i * Time.deltaTime * fadeSpeed * 1.4f));
			audio.volume = Mathf.Lerp(audio.volume, 0, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		}
		Application.LoadLevel(2);
		yield return null;
	}
}
