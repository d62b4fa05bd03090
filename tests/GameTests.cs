using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void MatchStartsWithMapPlayersHudAndExactlySpawnCoinsCoins()
	{
		Play.Settings(5, 3);
		Play.Scene(1);
		CanvasGroup hud = Play.Get<CanvasGroup>("HUD");
		Assert.Equal(0, hud.alpha);
		Play.Run("wait 3");
		Assert.Equal(1, hud.alpha);
		// 121 vertices are the 11 by 11 corners of the 10 by 10 cells checked below.
		Assert.Equal(121, Play.Get<MeshFilter>("Map").mesh.vertices.Length);
		MapInformation map = Play.Get<MapInformation>("Map");
		Assert.Equal(100, map.map.Length);
		Player[] players = Play.All<Player>();
		Assert.Equal(new[] { "Anna", "Bob" }, players.Select(p => p.Name));
		Assert.All(players, p => Assert.Equal((5, 3, 3), (p.Coins, p.Crawfish, p.CrawfishCap)));
		Assert.Equal(new[] { 1, 2 }, players.Select(p => p.Nr));
		GameObject[] coins = Host.Objects.Where(o => o.name.EndsWith("Coin(Clone)")).ToArray();
		Assert.Equal(3, coins.Length);
		Assert.All(coins, c => Assert.InRange(c.transform.position.z, 2, 8));
		Assert.All(coins, c => Assert.Same(c, map.Info(c.transform.position)));
	}

	[Fact]
	public void BuildPlacesAFishOnTheGalleyForItsCost()
	{
		Game game = Play.Match();
		Assert.Equal("buttons: NextTurn, Dottie, Mammoth, SirSquirt, Tang, Chest, CrawfishCage", Play.Buttons());
		Material grid = Play.Get<Renderer>("Map").material;
		Play.Run("button Dottie");
		Assert.Equal(1, grid.GetFloat("_EnableGrid"));
		Play.Run("click 3.5 0.5");
		Unit dottie = Play.Get<Unit>("Dottie(Clone)");
		Assert.Equal(new Vector3(3.5f, 0, 0.5f), dottie.transform.position);
		Assert.Same(dottie.gameObject, Play.Get<MapInformation>("Map").Info(dottie.transform.position));
		// Building Dottie took one coin and one crawfish from the starting 5 and 3.
		Assert.Equal((4, 2), (game.ActivePlayer.Coins, game.ActivePlayer.Crawfish));
		Assert.True(dottie.audio.isPlaying);
		Assert.Equal(new Color(0.8f, 0, 0), dottie.model.renderer.material.color);
		Assert.Equal(0, grid.GetFloat("_EnableGrid"));
		Assert.Equal(Game.GameState.Idle, game.ActiveGameState);
		// Dottie's button is gone while she is on the board.
		Assert.Equal("buttons: NextTurn, Mammoth, SirSquirt, Tang, Chest, CrawfishCage", Play.Buttons());
	}

	[Fact]
	public void SelectShowsThePatternAndHoldsTheTooltipUntilAClickElsewhere()
	{
		Play.Match();
		// The second click on her cell selects her. The hover over an empty cell must not replace
		// the tooltip.
		Play.Run("button Dottie", "click 3.5 0.5", "click 3.5 0.5", "wait 1", "hover 8.5 5.5");
		AvailableTile[] tiles = Play.All<AvailableTile>();
		// From (3.5, 0.5) Dottie reaches only the two diagonals one row ahead.
		Assert.Equal(new[] { new Vector3(2.5f, 0, 1.5f), new Vector3(4.5f, 0, 1.5f) }, tiles.Select(t => t.transform.position).OrderBy(p => p.x));
		Assert.All(tiles, t => Assert.True(t.transform.localScale.x > 0.5f));
		Assert.Contains("UnitName: Dottie", Commands.Show());
		Play.Run("click 8.5 5.5", "wait 4");
		Assert.Empty(Play.All<AvailableTile>());
		Assert.DoesNotContain("UnitName", Commands.Show());
	}

	[Fact]
	public void MovePaysCrawfishAndTakesTheCoinOnTheCell()
	{
		Game game = Play.Match();
		MapInformation map = Play.Get<MapInformation>("Map");
		Play.Run("button Dottie", "click 3.5 0.5");
		Unit dottie = Play.Get<Unit>("Dottie(Clone)");
		Vector3 cell = new Vector3(4.5f, 0, 1.5f);
		GameObject coin = (GameObject) Object.Instantiate(Play.Get<CoinSpawner>("Game").coin, cell, Quaternion.identity);
		map.AddCoin(cell, coin);
		// A left click selects and a right click moves onto the cell with the coin.
		Play.Run("wait 2", "click 3.5 0.5", "rclick 4.5 1.5", "wait 0.1");
		Assert.Equal(cell, dottie.transform.position);
		Assert.Same(dottie.gameObject, map.Info(cell));
		Assert.Null(map.Info(new Vector3(3.5f, 0, 0.5f)));
		// The move costs a crawfish (2 to 1) and the coin pays one (4 to 5).
		Assert.Equal((5, 1), (game.ActivePlayer.Coins, game.ActivePlayer.Crawfish));
		Play.Run("wait 5");
		// The coin is destroyed after the pickup, and a destroyed object tests false.
		Assert.False(coin);
	}

	[Fact]
	public void AttackTakesHealthAndAFishAtZeroGoesAndCanBeBuiltAgain()
	{
		Play.Match();
		// Bob builds Greenberg on his side, M gives the crawfish for the moves, and he walks two
		// rows at a time toward Dottie.
		Play.Run("button Dottie", "click 4.5 1.5", "button NextTurn", "wait 3",
			"button Greenberg", "click 4.5 8.5", "press M",
			"click 4.5 8.5", "rclick 4.5 6.5", "click 4.5 6.5", "rclick 4.5 4.5", "click 4.5 4.5", "rclick 4.5 2.5");
		Unit dottie = Play.Get<Unit>("Dottie(Clone)");
		Play.Run("click 4.5 2.5", "rclick 4.5 1.5", "wait 0.1");
		Assert.Equal(0, dottie.health);
		// A fish at zero health is destroyed, so the reference tests false.
		Assert.False(dottie);
		Assert.Null(Play.Get<MapInformation>("Map").Info(new Vector3(4.5f, 0, 1.5f)));
		Play.Run("button NextTurn", "wait 3");
		// Once gone, Dottie can be bought again on Anna's next turn.
		Assert.Contains("Dottie", Play.Buttons());
	}

	[Fact]
	public void TooltipShowsTheUnitUnderTheMouse()
	{
		Play.Match();
		Play.Run("button Dottie", "click 3.5 0.5", "hover 3.5 0.5");
		string screen = Commands.Show();
		foreach (string line in new[] { "UnitName: Dottie", "Description: Hops along the diagonals.", "Health: 2/2", "Attack: 1", "Move: 1", "BuildCost: 1", "HealthBar: width 1.00, colour (0.0, 1.0, 0.0)" })
		{
			Assert.Contains(line, screen);
		}
		Assert.Same(Play.Get<UnitMobile>("Dottie(Clone)").patternSprite, Play.Get<UnityEngine.UI.Image>("Pattern").sprite);
	}

	[Fact]
	public void EndTurnFliesToTheOtherPlayerAndStartsTheirTurn()
	{
		Game game = Play.Match();
		Play.Run("button NextTurn", "wait 0.5");
		Assert.Contains("PlayerTurnText: Bob's turn", Commands.Show());
		Assert.Equal(0, Play.Get<CanvasGroup>("HUD").alpha);
		Play.Run("wait 3");
		Assert.Equal(new Vector3(5, 7, 13), Camera.main.transform.position);
		Assert.Equal(1, Play.Get<CanvasGroup>("HUD").alpha);
		Assert.Equal(2, game.ActivePlayer.Turn);
		string screen = Commands.Show();
		Assert.Contains("PlayerName: Bob", screen);
		Assert.Contains("Turn: turn 2", screen);
		Assert.Equal("buttons: NextTurn, Greenberg, Mimosa, OlBlue, Thlump, Chest, CrawfishCage", Play.Buttons());
	}

	[Fact]
	public void TimerCountsDownAndPassesTheTurnWhenItRunsOut()
	{
		Game game = Play.Match();
		// The turn passes between 56.5 and 57.5 seconds, just after the 0:56 shown at the start
		// runs out.
		Assert.Contains("Timer: 0:56", Commands.Show());
		Play.Run("wait 56.5");
		Assert.Equal("Anna", game.ActivePlayer.Name);
		Play.Run("wait 1");
		Assert.Equal("Bob", game.ActivePlayer.Name);
	}

	[Fact]
	public void CameraPansClimbsAndTurnsWithinItsBox()
	{
		Play.Match();
		Transform camera = Camera.main.transform;
		Play.Run("hold d 1", "wait 2");
		Assert.True(camera.position.x > 5);
		// At full speed one way, the opposite key turns the camera back.
		float x = camera.position.x, z = camera.position.z;
		Play.Run("hold d 1", "hold a 3");
		Assert.True(camera.position.x < x);
		Play.Run("hold w 1", "hold s 3");
		Assert.True(camera.position.z < z);
		float y = camera.position.y;
		Play.Run("scroll 1", "wait 1");
		Assert.True(camera.position.y > y);
		Quaternion rotation = camera.rotation;
		Play.Run("drag 1 1");
		Assert.NotEqual(rotation, camera.rotation);
		// Holding long enough pins the camera at the edge of its box, x -5 and height 12.
		Play.Run("hold left 20", "hold s 20");
		Assert.Equal(-5, camera.position.x);
		Assert.Equal(12, camera.position.y);
	}

	[Fact]
	public void CoinsToWinOrEscapeShowTheWinScreenAndAClickReturnsToTheMenu()
	{
		Play.Match();
		// Each C adds ten coins, and two presses must reach the coins needed to win.
		Play.Run("press C", "press C", "wait 2");
		Assert.Equal(1, Play.Get<CanvasGroup>("WinScreen").alpha);
		Assert.Equal(0, Play.Get<CanvasGroup>("HUD").alpha);
		Assert.Contains("WinText: ", Commands.Show());
		// Further clicks while the fade runs start no second fade, and the win screen takes no input.
		Play.Run("click 5 5", "click 5 5", "click 5 5", "wait 0.2");
		Assert.NotNull(Play.Find("Game"));
		Assert.False(Play.Get<CanvasGroup>("WinScreen").interactable);
		Play.Run("wait 4");
		Assert.NotNull(Play.Find("MenuCanvas"));

		Play.Match();
		// Escape ends the match the same way, without the coins.
		Play.Run("press Escape", "wait 2");
		Assert.Equal(1, Play.Get<CanvasGroup>("WinScreen").alpha);
	}

	[Fact]
	public void CheatsAddCoinsAndCrawfish()
	{
		Game game = Play.Match();
		Play.Run("press C", "press M");
		// Each cheat key adds ten: coins go from 5 to 15, crawfish from 3 to 13.
		Assert.Equal((15, 13), (game.ActivePlayer.Coins, game.ActivePlayer.Crawfish));
	}

	[Fact]
	public void HintAndFlagTurnTowardTheCameraAndTheHintHides()
	{
		Play.Match();
		Transform hint = Play.Find("Hint").transform, flag = Play.Find("Flag").transform, camera = Camera.main.transform;
		Vector3 away = hint.position - camera.position;
		// The hint only turns about the vertical axis: no tilt, and a heading along the
		// camera-to-hint line on the ground.
		Assert.Equal(0, hint.rotation.x, 4);
		Assert.Equal(0, hint.rotation.z, 4);
		Assert.Equal(System.Math.Atan2(away.x, away.z), System.Math.Atan2((hint.rotation * new Vector3(0, 0, 1)).x, (hint.rotation * new Vector3(0, 0, 1)).z), 3);
		Play.Run("hold d 1");
		Vector3 look = flag.rotation * new Vector3(0, 0, 1), fromCamera = flag.position - camera.position;
		// The flag faces straight along the camera-to-flag direction, tilt included.
		Assert.Equal(0, Vector3.Distance(look, fromCamera * (1 / Vector3.Distance(fromCamera, Vector3.zero))), 3);
		Play.Run("wait 27");
		// The hint removes itself within the 27 seconds.
		Assert.Null(Play.Find("Hint"));
	}
}
