/*
 * Runs the in-game HUD on this object's CanvasGroup. UpdateUI copies the active player's turn,
 * name, crawfish and coins into texts and caches that player for the build buttons, and
 * ShowTooltip fills a unit panel. Coroutines fade the HUD, the win screen and the turn banner. A
 * player switch runs two fades at once: the banner fades in then out, while the HUD fades out, is
 * refreshed for the new player and only then asks the camera control to switch. Each fade Lerps
 * toward a target just past its limit with a fraction that grows every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIFeedback : MonoBehaviour
{
	public float fadeSpeed;
	public CanvasGroup winScreen;
	public AvailableFish availableFish;
	public Text playerName;
	public Text turn;
	public Text timer;
	public Text crawfish;
	public Text coins;
	public Text unitName;
	public Text description;
	public Text health;
	public Text attack;
	public Text move;
	public Text playerTurnText;
	public Text playerTurnTextShadow;
	public Text buildCostCoin;
	public Image pattern;
	public GameObject healthBar;
	public GameObject[] unitButtons;
	public Button turnButton;
	public GameObject playerPanel;
	public GameObject buildPanel;
	public GameObject turnPanel;
	public GameObject tooltip;
	public GameObject playerTurn;
	public Sprite emptyMovementGrid;
	/// <summary>
	/// Set only by UpdateUI and read by UpdateUnitButtons, so UpdateUI with a non-null player must
	/// run before InteractionEnabled(true).
	/// </summary>
	private Player activePlayer;
	/// <summary>
	/// When false, ShowTooltip ignores its calls and the tooltip keeps its last state.
	/// </summary>
	private bool mouseTooltip = true;
	
	public void UIStart ()
	{
		// Starts hidden and non-interactive; UIActive(true) fades it back in.
		gameObject.GetComponent<CanvasGroup>().alpha = 0;
		gameObject.GetComponent<CanvasGroup>().interactable = false;
	}
	
	public void SwitchPlayer(GameCameraControl cameraControl, Player activePlayer)
	{
		// Both coroutines run concurrently; the banner fade does not wait on the HUD fade-out.
		StartCoroutine (FadeInPlayerName(activePlayer));
		StartCoroutine (FadeOutChangeCamera(cameraControl, activePlayer));
	}
	
	public void UIActive (bool state)
	{
		if (state)
		{
			StartCoroutine(FadeIn());
		}
		
		else
		{
			StartCoroutine(FadeOut());
		}
	}
	
	public void UpdateUI (Player activePlayer)
	{
		if (activePlayer != null)
		{
			this.activePlayer = activePlayer;
			turn.text = "turn " + activePlayer.Turn;
			playerName.text = activePlayer.Name;
			crawfish.text = activePlayer.Crawfish + "/" + activePlayer.CrawfishCap;
			coins.text = activePlayer.Coins + "/" + PlayerPrefs.GetInt("CoinsToWin");
			UpdateUnitButtons();
		}
		
		else
		{
			// Nothing is updated or cached, so the previous player's data stays on screen.
			Debug.Log("activePlayer is NULL");
		}
	}
	
	public void UpdateTimer(int seconds)
	{
		// Integer division gives the minutes and the remainder is padded to two digits, so 125
		// seconds shows 2:05.
		timer.text = (seconds / 60).ToString() + ":" + (seconds % 60).ToString("00");
	}
	
	public void InteractionEnabled (bool state)
	{
		turnButton.interactable = state;
		
		if (state)
		{
			UpdateUnitButtons();
		}
		
		else
		{
			foreach (GameObject o in unitButtons)
			{
				if (o != null)
				{
					o.GetComponent<Button>().interactable = false;
				}
			}
		}
	}
	
	public void ShowTooltip (GameObject unit)
	{
		if (mouseTooltip)
		{
			// A null object, or one without a Unit, hides the tooltip.
			if (unit != null && unit.GetComponent<Unit>() != null)
			{
				unitName.text = unit.GetComponent<Unit>().UnitName;
				description.text = unit.GetComponent<Unit>().description;
				move.text = unit.GetComponent<Unit>().moveCost.ToString();
				health.text = unit.GetComponent<Unit>().health + "/" + unit.GetComponent<Unit>().healthCap;
				buildCostCoin.text = unit.GetComponent<Unit>().costCoins.ToString();
				
				// The float cast avoids integer division, so health 3 of cap 4 scales the bar to
				// 0.75 wide.
				healthBar.GetComponent<RectTransform>().localScale = new Vector3((float)unit.GetComponent<Unit>().health / unit.GetComponent<Unit>().healthCap, 1, 1);
				
				// The full-health test comes first, so a unit with cap 1 shows green, not red.
				if (unit.GetComponent<Unit>().health == unit.GetComponent<Unit>().healthCap)
				{
					healthBar.GetComponent<Image>().color = Color.green;
				}
				
				else if (unit.GetComponent<Unit>().health == 1)
				{
					healthBar.GetComponent<Image>().color = Color.red;
				}
				
				else
				{
					healthBar.GetComponent<Image>().color = new Color(1, 0.6f, 0);
				}
					
				if (unit.GetComponent<UnitMobile>())
				{
					pattern.sprite = unit.GetComponent<UnitMobile>().patternSprite;
					attack.text = unit.GetComponent<UnitMobile>().attack.ToString();
				}
				
				else
				{
					// Units that are not UnitMobile get the empty grid and show attack 0.
					pattern.sprite = emptyMovementGrid;
					attack.text = "0";
				}
				
				tooltip.SetActive(true);
			}
			
			else
			{
				tooltip.SetActive(false);
			}
		}
	}
	
	public void MouseTooltip (bool state)
	{
		mouseTooltip = state;
	}
	
	private void UpdateUnitButtons()
	{
		// Player 1 sees buttons 0, 2, 5 and 6, and any other number sees 1, 3, 4 and 7, so the
		// array needs at least eight entries.
		if (activePlayer.Nr == 1)
		{
			unitButtons[0].SetActive(true);
			unitButtons[1].SetActive(false);
			unitButtons[2].SetActive(true);
			unitButtons[3].SetActive(false);
			unitButtons[4].SetActive(false);
			unitButtons[5].SetActive(true);
			unitButtons[6].SetActive(true);
			unitButtons[7].SetActive(false);
		}
		
		else
		{
			unitButtons[0].SetActive(false);
			unitButtons[1].SetActive(true);
			unitButtons[2].SetActive(false);
			unitButtons[3].SetActive(true);
			unitButtons[4].SetActive(true);
			unitButtons[5].SetActive(false);
			unitButtons[6].SetActive(false);
			unitButtons[7].SetActive(true);
		}

		// Hidden buttons are updated too; a button whose linked unit is null keeps its current
		// interactable state.
		foreach (GameObject o in unitButtons)
		{
			Unit unit = o.GetComponent<UnitButtonLinker>().unit;
			
			if (unit != null)
			{
				// A button is clickable only if the player can pay both costs and availableFish
				// allows the unit.
				if (unit.costCoins <= activePlayer.Coins &&
					unit.costCrawfish <= activePlayer.Crawfish &&
					availableFish.UnitAvailable(unit))
				{
					o.GetComponent<Button>().interactable = true;
				}
				
				else
				{
					o.GetComponent<Button>().interactable = false;
				}
			}
		}
	}
	
	public void FadeOutAll()
	{
		StartCoroutine(FadeOut());
	}
	
	public void FadeInWin()
	{
		StartCoroutine(FadeInWinAnimation());
	}
	
	public void FadeOutWin()
	{
		StartCoroutine(FadeOutWinAnimation());
	}
	
	private IEnumerator FadeOut ()
	{
		int i = 0;
		
		while (gameObject.GetComponent<CanvasGroup>().alpha > 0)
		{
			// Target -0.1 lets alpha drop past 0 so the loop ends; alpha is then set to exactly 0.
			gameObject.GetComponent<CanvasGroup>().alpha = Mathf.Lerp(gameObject.GetComponent<CanvasGroup>().alpha, -0.1f, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		}
		
		gameObject.GetComponent<CanvasGroup>().alpha = 0;
		gameObject.GetComponent<CanvasGroup>().interactable = false;
		yield return null;
	}
	
	private IEnumerator FadeOutChangeCamera (GameCameraControl cameraControl, Player activePlayer)
	{
		int i = 0;
		// Input is blocked before the fade, so no button can be used mid-switch.
		gameObject.GetComponent<CanvasGroup>().interactable = false;
		
		while (gameObject.GetComponent<CanvasGroup>().alpha > 0)
		{
			gameObject.GetComponent<CanvasGroup>().alpha = Mathf.Clamp(Mathf.Lerp(gameObject.GetComponent<CanvasGroup>().alpha, -0.1f, i * Time.deltaTime * fadeSpeed), 0, 1);
			i++;
			yield return null;
		}
		
		gameObject.GetComponent<CanvasGroup>().alpha = 0;
		
		// The HUD is refreshed for the new player while invisible, and the camera switches only
		// after the fade completes.
		UpdateUI(activePlayer);
		
		cameraControl.SwitchCamera(this);
		yield return null;
	}
	
	private IEnumerator FadeIn ()
	{
		int i = 0;
		// The canvas accepts input at once, but the turn button stays off until the HUD is fully
		// visible, so a turn cannot be ended mid-fade.
		gameObject.GetComponent<CanvasGroup>().interactable = true;
		turnButton.interactable = false;
		
		while (gameObject.GetComponent<CanvasGroup>().alpha < 1)
		{
			// The clamp turns the overshoot toward 1.1 into exactly 1, which ends the loop.
			gameObject.GetComponent<CanvasGroup>().alpha = Mathf.Clamp(Mathf.Lerp(gameObject.GetComponent<CanvasGroup>().alpha, 1.1f, i * Time.deltaTime * fadeSpeed), 0, 1);
			i++;
			yield return null;
		}
		
		turnButton.interactable = true;
		yield return null;
	}
	
	private IEnumerator FadeInWinAnimation()
	{
		int i = 0;
		winScreen.interactable = true;
		
		while (winScreen.alpha < 1)
		{
			winScreen.alpha = Mathf.Clamp(Mathf.Lerp(winScreen.alpha, 1.1f, i * Time.deltaTime * fadeSpeed), 0, 1);
			i++;
			yield return null;
		}
		
		yield return null;
	}
	
	private IEnumerator FadeOutWinAnimation()
	{
		int i = 0;
		winScreen.interactable = false;
		
		while (winScreen.alpha > 0)
		{
			// Dividing by 2 makes the win screen fade out at half the HUD rate.
			winScreen.alpha = Mathf.Clamp(Mathf.Lerp(winScreen.alpha, -0.1f, i * Time.deltaTime * fadeSpeed / 2), 0, 1);
			i++;
			yield return null;
		}
		
		winScreen.alpha = 0;
		yield return null;
	}
	
	private IEnumerator FadeInPlayerName (Player activePlayer)
	{
		int i = 0;
		playerTurnText.text = activePlayer.Name + "'s turn";
		playerTurnTextShadow.text = activePlayer.Name + "'s turn";
		
		while (playerTurn.GetComponent<CanvasGroup>().alpha < 1)
		{
			playerTurn.GetComponent<CanvasGroup>().alpha = Mathf.Clamp(Mathf.Lerp(playerTurn.GetComponent<CanvasGroup>().alpha, 1.1f, i * Time.deltaTime * fadeSpeed / 2), 0, 1);
			i++;
			yield return null;
		}
		playerTurn.GetComponent<CanvasGroup>().alpha = 1;
		// Waits on the nested fade-out, so the banner fades in fully and then straight back out,
		// both at half rate.
		yield return StartCoroutine(FadeOutPlayerName());
	}
	
	private IEnumerator FadeOutPlayerName()
	{
		int i = 0;
		
		while (playerTurn.GetComponent<CanvasGroup>().alpha > 0)
		{
			playerTurn.GetComponent<CanvasGroup>().alpha = Mathf.Clamp(Mathf.Lerp(playerTurn.GetComponent<CanvasGroup>().alpha, -0.1f, i * Time.deltaTime * fadeSpeed / 2), 0, 1);
			i++;
			yield return null;
		}
		
		playerTurn.GetComponent<CanvasGroup>().alpha = 0;
		yield return null;
	}
}
