/*
 * Walks the opening menus: the title screen, the intro's Continue and nation buttons, and the
 * saved-game prompt. Each test checks what is drawn and which Globals values are set before the
 * game scene exists.
 */
using GlobalsU;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void TheTitleShowsAndAClickLoadsTheGame() {
		Play.Start(title: true);
		Assert.Contains(Host.drawn, d => d.kind == "texture" && d.text == "title");
		Play.Click(100, 100);
		Assert.NotNull(Play.Find("Ship"));
		Assert.True(Play.Shows("Status"));
	}

	[Fact]
	public void ContinueAndANationStartTheGameWithThatFaction() {
		Play.Start();
		Assert.True(Play.Shows("Continue"));
		// No ad has been shown on the intro; picking a nation shows one.
		Assert.False(AdMobUnityPlugin.shown);
		Play.Button("Continue");
		Assert.True(Play.Shows("Choose Your Nation"));
		foreach (var nation in new[] { "English", "Spanish", "French", "Duch" })
			Assert.True(Play.Shows(nation));
		Play.Button("Pirate");
		Assert.Equal("Pirate", Globals.Faction);
		Assert.NotNull(Play.Find("Ship"));
		Assert.Contains(Host.drawn, d => d.text == "PirateFlag");
		Assert.True(AdMobUnityPlugin.shown);
	}

	[Fact]
	public void ASavedGameLoadsOrNewGameGoesBackToTheIntro() {
		Play.Start(false, "HPTotal\t50", "Gold\t999");
		Assert.True(Play.Shows("There is a Saved Game!"));
		Play.Button("Load Game");
		Assert.Equal(50, Globals.HPTotal);
		Assert.Equal(999, Globals.Gold);
		Assert.NotNull(Play.Find("Ship"));

		Play.Start(false, "HPTotal\t50");
		Play.Button("New Game");
		Play.Frames(1);
		Assert.True(Play.Shows("Continue"));
		// New Game deletes the saved preferences before returning to the intro.
		Assert.False(PlayerPrefs.HasKey("HPTotal"));
	}
}
