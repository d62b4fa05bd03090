/*
 * Mirrors each slider value into its label every frame, and on StartGame stores both player names
 * and the four slider settings in PlayerPrefs before handing control to MainMenu.StartGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HotSeatMenu : MonoBehaviour
{
	public MainMenu mainMenu;
	public InputField player1Name;
	public InputField player2Name;
	public Slider nrOfCoins;
	public Text nrOfCoinsText;
	public Slider startCoins;
	public Text startCoinsText;
	public Slider startCrawfish;
	public Text startCrawfishText;
	public Slider spawnCoins;
	public Text spawnCoinsText;
	
	void Update()
	{
		nrOfCoinsText.text = nrOfCoins.value.ToString();
		startCoinsText.text = startCoins.value.ToString();
		startCrawfishText.text = startCrawfish.value.ToString();
		spawnCoinsText.text = spawnCoins.value.ToString();
	}
	
	public void StartGame()
	{
		PlayerPrefs.SetString("Player1", player1Name.text);
		PlayerPrefs.SetString("Player2", player2Name.text);
		// The int cast truncates any fractional slider value; UIFeedback reads CoinsToWin back as
		// the coin goal.
		PlayerPrefs.SetInt("CoinsToWin", (int)nrOfCoins.value);
		PlayerPrefs.SetInt("StartCoins", (int)startCoins.value);
		PlayerPrefs.SetInt("StartCrawfish", (int)startCrawfish.value);
		PlayerPrefs.SetInt("SpawnCoins", (int)spawnCoins.value);
		// Written out before MainMenu.StartGame begins the fade that loads another scene.
		PlayerPrefs.Save();
		mainMenu.StartGame();
	}
}
