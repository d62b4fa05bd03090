/*
 * Fades three UI canvas groups in and out. Enabling the object hides all three. Show methods
 * schedule a delayed fade-in by calling Invoke with a private method name, and Hide methods start
 * a fade-out at once. Input is enabled only after a fade-in ends and disabled before a fade-out
 * begins.
 */
using UnityEngine;
using System.Collections;

public class MenuCanvas : MonoBehaviour {
	public float speed;
	public CanvasGroup Title;
	public CanvasGroup MainMenu;
	public CanvasGroup HotseatMenu;

	void OnEnable () {
		Title.interactable = false;
		Title.alpha = 0;
		Title.blocksRaycasts = false;

		MainMenu.interactable = false;
		MainMenu.alpha = 0;
		MainMenu.blocksRaycasts = false;
		
		HotseatMenu.interactable= false;
		HotseatMenu.alpha = 0;
		HotseatMenu.blocksRaycasts = false;

	}

	public void ShowTitle(float delay){
		Invoke ("ShowTitleInvoke", delay);
	}

	public void ShowMainMenu(float delay){
		Invoke ("ShowMainMenuInvoke", delay);
	}

	public void ShowHotseatMenu(float delay){
		// The string must match the private method name exactly, including its casing, or Invoke
		// finds nothing to call.
		Invoke ("ShowHotSeatmenuInvoke", delay);
	}
	public void HideAll(float delay){
		StartCoroutine (HideCanvasGroupAnimation (Title));
		StartCoroutine (HideCanvasGroupAnimation (HotseatMenu));
		StartCoroutine (HideCanvasGroupAnimation (MainMenu));
	}

	public void HideMainMenu(){
		StartCoroutine (HideCanvasGroupAnimation (MainMenu));
	}

	public void HideHotSeatMenu(){
		StartCoroutine (HideCanvasGroupAnimation (HotseatMenu));
	}

	void ShowTitleInvoke(){
		StartCoroutine (ShowCanvasGroupAnimation (Title));
	}
	
	void ShowMainMenuInvoke(){
		StartCoroutine (ShowCanvasGroupAnimation (MainMenu));
	}

	void ShowHotSeatmenuInvoke(){
		StartCoroutine (ShowCanvasGroupAnimation (HotseatMenu));
	}

	
	IEnumerator ShowCanvasGroupAnimation(CanvasGroup group){
		int i = 0;
		while (group.alpha < 1.0f)  {
			// The target 1.1 lies past 1, so alpha crosses 1 and the loop ends. Lerp clamps t, so
			// with speed 1 at 50 fps, t reaches 1 by frame 50 at the latest.
			group.alpha = Mathf.Lerp(group.alpha, 1.1f, (i * Time.deltaTime) * speed );
			i++;
			yield return null;
		}
		group.interactable = true;
		group.blocksRaycasts = true;
		yield return null;
	}

	
	IEnumerator HideCanvasGroupAnimation (CanvasGroup group){
		group.interactable = false;
		group.blocksRaycasts = false;
		int i = 0;
		while (group.alpha > 0.0f)  {
			group.alpha = Mathf.Lerp(group.alpha, -0.1f, (i * Time.deltaTime) * speed *1.2f );
			i++;
			yield return null;
		}	
		yield return null;

	}
}
