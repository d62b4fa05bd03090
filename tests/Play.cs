using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one world of static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and drives them with its commands, as a player would.
/// </summary>
static class Play
{
	public static void Scene(int index)
	{
		Scenes.Register();
		Host.quit = false;
		Host.Load(index);
		Run("wait 0");
	}

	public static string Run(params string[] commands)
	{
		return string.Concat(commands.Select(Commands.Run));
	}

	public static string Buttons()
	{
		return Commands.Show().Split('\n').First(line => line.StartsWith("buttons:"));
	}

	public static GameObject Find(string name)
	{
		return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static T[] All<T>() where T : Component
	{
		return Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	// The menu after its intro.
	public static void Menu()
	{
		Scene(0);
		Run("wait 2", "press Space", "wait 3");
	}

	public static void Settings(int startCoins, int spawnCoins)
	{
		PlayerPrefs.SetString("Player1", "Anna");
		PlayerPrefs.SetString("Player2", "Bob");
		PlayerPrefs.SetInt("CoinsToWin", 20);
		PlayerPrefs.SetInt("StartCoins", startCoins);
		PlayerPrefs.SetInt("StartCrawfish", 3);
		PlayerPrefs.SetInt("SpawnCoins", spawnCoins);
	}

	// The game scene once its opening fade is over; no coins fall unless asked for.
	public static Game Match(int startCoins = 5)
	{
		Settings(startCoins, 0);
		Scene(1);
		Run("wait 3");
		return Get<Game>("Game");
	}

	// Test setup: stands a placed unit on another cell, as a move would.
	public static void Put(Unit unit, float x, float z)
	{
		Vector3 cell = new Vector3(x, 0, z);
		Get<MapInformation>("Map").MoveUnit(unit.transform.position, cell, unit.gameObject);
		unit.transform.position = cell;
	}
}
