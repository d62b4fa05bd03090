/*
 * Checks the game's rules: map bounds and cells, moves and attacks, placement, unit buttons, the
 * fish list, cages, chests, coins and the tooltip. Most tests start from Play.Match, which seeds
 * Anna and Bob with no falling coins, loads scene 1 and waits three seconds. They then click at
 * cell centres such as 0.5, and use Play.Put to move a unit through the map without a turn.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
	[Fact]
	public void MapBoundsCheckTheRawPositionAndCellsTruncate()
	{
		MapInformation map = new GameObject().AddComponent<MapInformation>();
		map.GenerateMap(10, 10);
		Assert.True(map.ValidPosition(new Vector3(0, 0, 9.9f)));
		// -0.5 would truncate to cell 0, but the bounds check uses the raw position, so it is
		// rejected.
		Assert.False(map.ValidPosition(new Vector3(-0.5f, 0, 0)));
		Assert.False(map.ValidPosition(new Vector3(10, 0, 0)));
		Assert.False(map.ValidPosition(new Vector3(0, 0, 10)));
		GameObject unit = new GameObject();
		// 3.7, 2.2 and 3.1, 2.9 both truncate to cell 3, 2, so the lookup finds the unit.
		map.AddUnit(new Vector3(3.7f, 0, 2.2f), unit);
		Assert.Same(unit, map.Info(new Vector3(3.1f, 0, 2.9f)));
		map.AddUnit(new Vector3(-1, 0, 2), unit);
		Assert.Null(map.Info(new Vector3(-1, 0, 2)));
		// A move to x 12 is off the map, so the unit stays in its old cell.
		map.MoveUnit(new Vector3(3.5f, 0, 2.5f), new Vector3(12, 0, 2), unit);
		Assert.Same(unit, map.Info(new Vector3(3.5f, 0, 2.5f)));
	}

	[Fact]
	public void MovesKeepToThePatternTheMapTheCrawfishAndOneAttackATurn()
	{
		Game game = Play.Match();
		Player anna = game.ActivePlayer;
		// Anna places Dottie at 0.5, 0.5 and Tang at 1.5, 1.5, then selects Dottie again.
		Play.Run("button Dottie", "click 0.5 0.5", "button Tang", "click 1.5 1.5", "click 0.5 0.5");
		Unit dottie = Play.Get<Unit>("Dottie(Clone)"), tang = Play.Get<Unit>("Tang(Clone)");
		// Only the diagonal that lies on the map is shown.
		Assert.Single(Play.All<AvailableTile>());
		// A cell outside the pattern does not move Dottie, and the cell of Anna's own Tang takes
		// no damage.
		Play.Run("rclick 1.5 0.5", "rclick 1.5 1.5");
		Assert.Equal(new Vector3(0.5f, 0, 0.5f), dottie.transform.position);
		Assert.Equal(3, tang.health);

		Play.Run("button NextTurn", "wait 3", "button Chest", "click 2.5 8.5");
		Unit chest = Play.Get<Unit>("Chest(Clone)");
		// Put stands Bob's chest next to Tang; the two attacks in Anna's next turn leave it at 2
		// health.
		Play.Put(chest, 2.5f, 1.5f);
		Play.Run("button NextTurn", "wait 3", "click 1.5 1.5", "rclick 2.5 1.5", "click 1.5 1.5", "rclick 2.5 1.5");
		Assert.Equal(2, chest.health);
		anna.Crawfish = 0;
		Play.Run("click 1.5 1.5", "rclick 1.5 2.5");
		Assert.Equal(new Vector3(1.5f, 0, 1.5f), tang.transform.position);
	}

	[Fact]
	public void PlacementNeedsAFreeCellOfOnesOwnGalleyAndRightClickCancels()
	{
		Game game = Play.Match();
		// Rows 2 and 8 are not Anna's galley, so placement goes on with no buttons shown until the
		// right-click cancels it.
		Play.Run("button Dottie", "click 3.5 2.5", "click 3.5 8.5");
		Assert.Equal(Game.GameState.Placement, game.ActiveGameState);
		Assert.Equal("buttons: ", Play.Buttons());
		Play.Run("rclick 3.5 1.5");
		Assert.Equal(Game.GameState.Idle, game.ActiveGameState);
		Assert.Null(Play.Find("Dottie(Clone)"));
		// Dottie cannot share Tang's cell, and the cancel leaves coins at 3 of the starting 5.
		Play.Run("button Tang", "click 3.5 1.5", "button Dottie", "click 3.5 1.5", "rclick 0 0");
		Assert.Null(Play.Find("Dottie(Clone)"));
		Assert.Equal(3, game.ActivePlayer.Coins);

		// Bob is refused rows 1 and 7 and takes row 9.
		Play.Run("button NextTurn", "wait 3", "button Mimosa", "click 3.5 1.5", "click 3.5 7.5", "click 3.5 9.5");
		Assert.Equal(new Vector3(3.5f, 0, 9.5f), Play.Get<Unit>("Mimosa(Clone)").transform.position);
	}

	[Fact]
	public void UnitButtonsNeedCoinsCrawfishAndAFishNotOnTheBoard()
	{
		Game game = Play.Match(2);
		Assert.Equal("buttons: NextTurn, Dottie, SirSquirt, Tang, CrawfishCage", Play.Buttons());
		game.ActivePlayer.Crawfish = 0;
		game.UpdateUI();
		// Crawfish was changed directly, so UpdateUI has to be called before the buttons reflect
		// it.
		Assert.Equal("buttons: NextTurn, CrawfishCage", Play.Buttons());
	}

	[Fact]
	public void AvailableFishComparesByName()
	{
		Play.Match();
		AvailableFish available = Play.Get<AvailableFish>("HUD");
		Unit dottie = Play.Get<UnitButtonLinker>("Dottie").unit, tang = Play.Get<UnitButtonLinker>("Tang").unit;
		// A copy of Dottie blocks Dottie, and removing Dottie once frees the copy, even though the
		// copy was added twice.
		Unit clone = ((GameObject) Object.Instantiate(dottie.gameObject)).GetComponent<Unit>();
		available.AddUnit(clone);
		available.AddUnit(clone);
		Assert.False(available.UnitAvailable(dottie));
		Assert.True(available.UnitAvailable(tang));
		available.RemoveUnit(dottie);
		Assert.True(available.UnitAvailable(clone));
	}

	[Fact]
	public void CageRaisesCrawfishAndAtItsOwnersTurnTheChestPaysAndFishHeal()
	{
		Game game = Play.Match(6);
		Player anna = game.ActivePlayer;
		Play.Run("button CrawfishCage", "click 0.5 0.5", "button Chest", "click 1.5 0.5", "button Dottie", "click 2.5 0.5");
		// Six coins pay for all three units; the cage raises the cap to 4, and the crawfish count
		// is then 3.
		Assert.Equal((4, 4, 0), (anna.CrawfishCap, anna.Crawfish + 1, anna.Coins));
		UnitMobile dottie = Play.Get<UnitMobile>("Dottie(Clone)");
		dottie.health = 1;
		dottie.hasAttacked = true;
		// Bob's turn leaves Anna's coins and Dottie's health alone; at Anna's turn the chest pays
		// 1, crawfish refill to 4, and Dottie heals to 2 and may attack again.
		Play.Run("button NextTurn", "wait 3");
		Assert.Equal((0, 1), (anna.Coins, dottie.health));
		Play.Run("button NextTurn", "wait 3");
		Assert.Equal((1, 4, 2), (anna.Coins, anna.Crawfish, dottie.health));
		Assert.False(dottie.hasAttacked);
		Assert.Equal(5, dottie.healParticle.particleCount);
	}

	[Fact]
	public void CoinTagsPayOneFiveOrTakeFive()
	{
		Game game = Play.Match();
		Play.Run("button Dottie", "click 3.5 0.5");
		GameObject prefab = Play.Get<CoinSpawner>("Game").coin;
		// Placing Dottie leaves 4 coins; coins dropped on Dottie's cell then add 1 to reach 5, add
		// 5 to reach 10 and take 5 to return to 5.
		foreach ((string tag, int coins) in new[] { ("Coin1", 5), ("Coin5", 10), ("CoinNegative5", 5) })
		{
			GameObject coin = (GameObject) Object.Instantiate(prefab, new Vector3(3.5f, 0, 0.5f), Quaternion.identity);
			coin.tag = tag;
			Play.Run("wait 0");
			Assert.Equal(coins, game.ActivePlayer.Coins);
		}
	}

	[Fact]
	public void SpawnerAtOneInTwoDropsBothCoinKinds()
	{
		Play.Match();
		CoinSpawner spawner = Play.Get<CoinSpawner>("Game");
		// With greenCoinOneIn at 2 and a SpawnCoins(40, 40) call, the distinct sorted tags must be
		// exactly Coin1 and Coin5.
		spawner.greenCoinOneIn = 2;
		spawner.SpawnCoins(40, 40);
		Assert.Equal(new[] { "Coin1", "Coin5" }, Play.All<CoinAnimation>().Select(coin => coin.gameObject.tag).Distinct().OrderBy(tag => tag));
	}

	[Fact]
	public void HealthBarColoursAndTimerFormat()
	{
		Play.Match();
		UIFeedback ui = Play.Get<UIFeedback>("HUD");
		Unit chest = Play.Get<UnitButtonLinker>("Chest").unit;
		chest.health = 2;
		// At 2 health the bar is orange and scaled to two thirds; the chest shows attack 0 and the
		// empty movement grid.
		ui.ShowTooltip(chest.gameObject);
		Assert.Equal(new Color(1, 0.6f, 0), ui.healthBar.GetComponent<Image>().color);
		Assert.Equal(2f / 3, ui.healthBar.transform.localScale.x, 4);
		Assert.Equal(("0", ui.emptyMovementGrid), (ui.attack.text, ui.pattern.sprite));
		chest.health = 1;
		ui.ShowTooltip(chest.gameObject);
		Assert.Equal(Color.red, ui.healthBar.GetComponent<Image>().color);
		// 125 seconds is 2 minutes and 5 seconds, and the seconds are padded to two digits.
		ui.UpdateTimer(125);
		Assert.Equal("2:05", ui.timer.text);
	}
}
