/*
 * Runs the match. Start collects sibling components, creates the players and fades in, then Update
 * acts on the current GameState. In Idle, left click selects, right click acts, and the turn timer
 * triggers NextTurn. Reaching the CoinsToWin pref or pressing Escape shows the win screen, and a
 * click there fades out and loads scene 0. Placement hands every frame to the Placement component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game : MonoBehaviour {
	//Stats
	public int nrOfPlayers = 2;
	
	//Map
	public UIFeedback uiFeedback;
	public GameCameraControl cameraControl;
	public MapInformation mapInformation;
	
	//Mouse action
	private Selection selection;
	/// <summary>
	/// Starts at the enum default StartMenu until StartGame sets Idle.
	/// </summary>
	private Game.GameState gameState;
	/// <summary>
	/// Gates all Idle handling; NextTurn clears it while switching, and the InputEnabled setter can
	/// clear it from outside.
	/// </summary>
	private bool inputEnabled = true;
	
	//Player
	private Player activePlayer;
	private List<Player> players;
	private int activePlayerNr;
	private TurnTimer turnTimer;
	private CoinSpawner coinSpawner;
	private Mouse mouse;
	private Move move;
	
	//Fade out
	public GameObject fadeToBlack;
	public float fadeSpeed;
	
	private void Start () {
		players = new List<Player>();
		// These are looked up on this same GameObject, and StartGame and its fade coroutine use
		// them, so they must be set before StartGame runs.
		mouse = gameObject.GetComponent<Mouse>();
		selection = gameObject.GetComponent<Selection>();
		move = gameObject.GetComponent<Move>();
		coinSpawner = gameObject.GetComponent<CoinSpawner>();
		turnTimer = gameObject.GetComponent<TurnTimer>();
		StartGame();
	}
	
	void Update() {
		switch(gameState) 
		{
		case GameState.Idle:
			if (inputEnabled) {
				
				//On mouse click
				if (Input.GetMouseButtonDown(0)) {
					selection.SelectUnit(activePlayer);
				}
				if (Input.GetMouseButtonDown(1)) {
					move.UnitAction();
				}
				
				//Cheat
				if (Input.GetKeyDown(KeyCode.C)) {
					activePlayer.Coins += 10;
				}
				if (Input.GetKeyDown(KeyCode.M)) {
					activePlayer.Crawfish += 10;
				}
				
				//Mouse tooltip
				mouse.ShowToolTip();
				
				//Switch player after idle time
				if (turnTimer.UpdateTimer()) {
					NextTurn();
				}
				
				//Win win situation
				if (activePlayer.Coins >= PlayerPrefs.GetInt("CoinsToWin") || Input.GetKeyDown(KeyCode.Escape)) {
					InputEnabled = false;
					
					uiFeedback.FadeOutAll();
					uiFeedback.FadeInWin();
					gameState = GameState.Win;
				}
			}
			break;
		case GameState.Win:
			if (Input.GetMouseButton(0)) {
				uiFeedback.FadeOutWin();
				StartCoroutine(FadeOutToStartMenu());
				// Update has no StartMenu case, so after this the win click is handled only once.
				gameState = GameState.StartMenu;
			}
			break;
		case GameState.Placement:
			gameObject.GetComponent<Placement>().UnitPlacementMode();
			break;
		}
	}
	
	//Starting
	private void StartGame () {
		uiFeedback.UIStart();
		SetPlayers(nrOfPlayers, PlayerPrefs.GetInt("StartCrawfish"), PlayerPrefs.GetInt("StartCoins"));
		StartCoroutine(FadeInStart());
		gameState = GameState.Idle;
	}
	
	/// <summary>
	/// Each player is a Player prefab loaded from Resources. The first is red and named from the
	/// Player1 pref, every other one is blue and named from Player2, and Nr counts from 1.
	/// </summary>
	private void SetPlayers(int nrOfPlayers, int crawfish, int coins) {
		players.Clear();
		for (int i = 0; i < nrOfPlayers; i++) {
			players.Add(((GameObject) Instantiate(Resources.Load("Player"))).GetComponent<Player>());
			players[i].SetResources(crawfish, coins);
			
			//Player color
			if(i == 0) {
				players[i].UnitColor = new Color(0.8f,0,0);
				players[i].Name = PlayerPrefs.GetString("Player1");	
			}
			else {
				players[i].UnitColor = new Color(0,0,0.8f);
				players[i].Name = PlayerPrefs.GetString("Player2");	
			}
			players[i].Nr = i + 1;
		}
		
		//UI
		activePlayer = players[0];
		UpdateUI();
	}
	
	public void NextTurn () {
		inputEnabled = false;
		//Next player
        if(activePlayerNr < nrOfPlayers - 1) {
        	activePlayerNr ++;
  		}
		else {
			activePlayerNr = 0;
		}
		activePlayer = players[activePlayerNr];
		
		//Spawn coins
		coinSpawner.SpawnCoins(0, PlayerPrefs.GetInt("SpawnCoins"));

		//Set UI
		uiFeedback.SwitchPlayer(cameraControl, activePlayer);

		//Deselect Unit
		selection.DeselectUnit();
		
		//reset timer
		turnTimer.ResetTimer();
		
		//Then start
		activePlayer.StartTurn();
		inputEnabled = true;
	}

	IEnumerator FadeInStart() {
		//Start black
		int i = 0;
		fadeToBlack.SetActive(true);
		fadeToBlack.renderer.material.color = new Color(0, 0, 0, 1);
		gameObject.audio.volume = 0f;
        // Alpha lerps toward -0.1 so it passes 0 and the loop ends. The growing i speeds the fade
        // up each frame.
        while(fadeToBlack.renderer.material.color.a > 0)
        {
        	fadeToBlack.renderer.material.color = new Color(0, 0, 0, Mathf.Lerp(fadeToBlack.renderer.material.color.a, -0.1f, i * Time.deltaTime * fadeSpeed));
			gameObject.audio.volume = Mathf.Lerp(gameObject.audio.volume, 0.9f, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		} 
		// The opening coins appear only after the fade, exactly SpawnCoins of them because min
		// equals max.
		coinSpawner.SpawnCoins(PlayerPrefs.GetInt("SpawnCoins"), PlayerPrefs.GetInt("SpawnCoins"));
		fadeToBlack.SetActive(false);
		uiFeedback.UIActive(true);
		yield return null;
	}

	IEnumerator FadeOutToStartMenu() {
		int i = 0;
		uiFeedback.UIActive(false);
		fadeToBlack.SetActive(true);
		fadeToBlack.renderer.material.color = new Color(0, 0, 0, 0);
        while(fadeToBlack.renderer.material.color.a < 1)
        {
        	fadeToBlack.renderer.material.color = new Color(0, 0, 0, Mathf.Lerp(fadeToBlack.renderer.material.color.a, 1.1f, i * Time.deltaTime * fadeSpeed));
			gameObject.audio.volume = Mathf.Lerp(gameObject.audio.volume, 0, i * Time.deltaTime * fadeSpeed);
			i++;
			yield return null;
		} 
		Application.LoadLevel(0);
		yield return null;
	}
	
	//Properties
	public bool InputEnabled {
		set {
			inputEnabled = value;
		}
	}
	
    public Player ActivePlayer {
    	get {
    		return activePlayer;
    	}
    }
    
    public GameState ActiveGameState {
    	get {
    		return gameState;
    	}
    	set {
    		gameState = value;
    	}
    }
    
    public void UpdateUI() {
    	uiFeedback.UpdateUI(activePlayer);
    }

    public enum GameState {
    	StartMenu, Idle, Placement, Win
    };
}
