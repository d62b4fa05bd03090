/*
 * Loads scene 0 through the Play helpers and checks the intro fade, the main menu's buttons, the
 * match setup form and the idle animations by feeding text commands and reading the screen through
 * Commands.Show and Play.Buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void IntroFadesInAndSpaceSendsTheLogoAwayForTheMenu()
	{
		// Scene already ends with a "wait 0" command, so the fade is still fully opaque after that
		// step.
		Play.Scene(0);
		Material fade = Play.Get<Renderer>("FadeToBlack").material;
		Assert.Equal(1, fade.color.a);
		Play.Run("wait 2");
		Assert.True(fade.color.a <= 0);
		Assert.True(Play.Get<AudioSource>("Music").volume > 0.5f);
		Assert.DoesNotContain("TitleText", Commands.Show());
		// Play.Find returns only active objects, so the Null check passes whether the logo was
		// destroyed or just hidden.
		Play.Run("press Space", "wait 3");
		Assert.Null(Play.Find("Logo"));
		Assert.Contains("TitleText: ", Commands.Show());
		Assert.Equal("buttons: HotSeat, Credits, Exit", Play.Buttons());
	}

	[Fact]
	public void MainMenuOpensTheSetupGoesBackShowsCreditsAndExits()
	{
		// Menu replays the intro, presses Space and waits three seconds, so the three menu buttons
		// are in place before the first click.
		Play.Menu();
		ButtonClick sounds = Play.Get<ButtonClick>("Sounds");
		Play.Run("button HotSeat", "wait 2");
		Assert.Equal("buttons: Start, Back", Play.Buttons());
		Assert.True(sounds.buttonClick.isPlaying);
		Play.Run("button Back", "wait 2");
		Assert.Equal("buttons: HotSeat, Credits, Exit", Play.Buttons());
		Assert.True(sounds.buttonClick2.isPlaying);
		Play.Run("button Credits", "wait 3");
		Assert.NotNull(Play.Find("Scroller"));

		// Credits leaves the menu, so the scene is loaded again before Exit; Scene resets
		// Host.quit to false, so a true value can only come from this Exit.
		Play.Menu();
		Play.Run("button Exit", "wait 3");
		Assert.True(Host.quit);
	}

	[Fact]
	public void MatchSetupSavesNamesAndSlidersThenStartsTheGame()
	{
		// Settings seeds Anna, Bob and different slider values, so the later checks show that the
		// form overwrote what was stored.
		Play.Settings(0, 0);
		Play.Menu();
		Play.Run("button HotSeat", "wait 2", "type Player1 Anna Lee", "type Player2 Bob", "slide CoinsToWin 30", "slide StartCoins 7", "slide StartCrawfish 4", "slide SpawnCoins 2", "wait 0");
		string screen = Commands.Show();
		Assert.Contains("CoinsToWinLabel: 30", screen);
		Assert.Contains("SpawnCoinsLabel: 2", screen);
		Play.Run("button Start", "wait 3");
		Assert.Equal("Anna Lee", PlayerPrefs.GetString("Player1"));
		Assert.Equal("Bob", PlayerPrefs.GetString("Player2"));
		// The keys are listed in the same order as the expected values, 30, 7, 4 and 2, and each
		// is read with the key-only GetInt.
		Assert.Equal(new[] { 30, 7, 4, 2 }, new[] { "CoinsToWin", "StartCoins", "StartCrawfish", "SpawnCoins" }.Select(PlayerPrefs.GetInt));
		Assert.NotNull(Play.Find("Game"));
	}

	[Fact]
	public void BubblesRiseAndVanishWhileFishAndCameraSway()
	{
		Play.Scene(0);
		Quaternion fish = Play.Find("Fish").transform.localRotation;
		float twirl = Play.Get<TwirlEffect>("Main Camera").angle;
		float vortex = Play.Get<VortexEffect>("Main Camera").angle;
		Play.Run("wait 10");
		Bubble[] bubbles = Play.All<Bubble>();
		// About twenty have spawned; those past y 5 are gone.
		Assert.InRange(bubbles.Length, 3, 12);
		// Every surviving bubble must lie between y -2 and 5, and at least one must have risen
		// above 0.
		Assert.All(bubbles, b => Assert.InRange(b.transform.position.y, -2, 5));
		Assert.Contains(bubbles, b => b.transform.position.y > 0);
		Assert.NotEqual(fish, Play.Find("Fish").transform.localRotation);
		Assert.NotEqual(twirl, Play.Get<TwirlEffect>("Main Camera").angle);
		Assert.NotEqual(vortex, Play.Get<VortexEffect>("Main Camera").angle);
	}
}
