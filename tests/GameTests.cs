/*
 * Drives whole games through Play and checks Globals, PlayerPrefs and the drawn HUD text. The
 * tests cover chest looting, the HUD and music, the Status panel and shop, fame titles, retiring,
 * sinking, and a save and reload. Where a test reloads, it calls Application.Quit and Play.Restart
 * so the game rebuilds itself from the same preferences file.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using GlobalsU;
using UnityEngine;
using Xunit;

public class GameTests {
	[Fact]
	public void AClickedChestIsTakenWithinFiveUnitsAndStaysTakenAfterAReload() {
		Play.NewGame();
		Play.ClickAt(8, -24.57f, 12);
		Assert.True(Globals.pick);
		Assert.True(Play.Until(() => Globals.ChestsFound == 1, 500));
		var ship = Play.Find("Ship").transform.position;
		// The ship stops once it is within five units of the clicked chest at x 8, z 12, so it can
		// end anywhere in this box.
		Assert.InRange(ship.x, 3, 13);
		Assert.InRange(ship.z, 7, 17);
		Play.Frames(1);
		// This is the starting 100 gold plus the chest's 250. TotalGold counts only looted gold,
		// and fame rises by 50.
		Assert.Equal(350, Globals.Gold);
		Assert.Equal(250, Globals.TotalGold);
		Assert.Equal(50, Globals.Fame);
		Assert.True(Play.Shows("+ 250"));
		// The chest stores its loot under its own name. After the reload below, Chest1 is not
		// rebuilt, but the unlooted Chest2 is.
		Assert.Equal("250", PlayerPrefs.GetString("Chest1"));
		Assert.True(Play.Until(() => Play.Find("Chest1") == null, 700));

		Application.Quit();
		Play.Restart();
		Play.Button("Load Game");
		Play.Frames(1);
		Assert.Null(Play.Find("Chest1"));
		Assert.NotNull(Play.Find("Chest2"));
	}

	[Fact]
	public void TheHudShowsTheStatsMusicAndStatusAndSaveAndExitQuits() {
		Play.NewGame();
		foreach (var text in new[] { "30/30", "100", "Fame: None", "Treasure: 0/32", "Gold Looted: 0" })
			Assert.True(Play.Shows(text));
		var hearts = Enumerable.Range(0, 100).Select(i => {
			Play.Frames(1);
			return Host.drawn.Single(d => d.text == "heart").rect.width;
		}).Distinct().OrderBy(w => w);
		// Over 100 frames the heart's drawn width takes only the values 29 and 33, so it pulses
		// between those two sizes.
		Assert.Equal(new float[] { 29, 33 }, hearts);
		Assert.True(Play.Find("RegularMusic").activeSelf);
		Assert.False(Play.Find("BattleMusic").activeSelf);
		Play.ClickAt(-20, -24.07f, 40);
		Assert.True(Play.Find("BattleMusic").activeSelf);
		Assert.False(Play.Find("RegularMusic").activeSelf);

		Play.Button("Status");
		Assert.True(Play.Shows("You are poor and unknown.\n Attack enemy towns and ships\n for the glory of the English Crown."));
		// The Status panel pauses play by setting timeScale to 0, and Close sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		Play.Button("Close");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Shows("Close"));
		Play.Button("Status");
		Play.Button("Save and Exit");
		Assert.True(Host.quit);
		// Save and Exit writes to the file that Play.Start created, with HPTotal at its starting
		// 30, and asks the host to quit.
		Assert.Contains("HPTotal\t30", File.ReadAllLines(Host.prefsPath));
	}

	[Fact]
	public void AChestThatWasNotClickedIsNotTaken() {
		Play.NewGame();
		Play.ClickAt(6, Play.Water, 12);
		Play.Frames(400);
		Assert.Equal(0, Globals.ChestsFound);
		Assert.Equal(100, Globals.Gold);
	}

	[Fact]
	public void StatusOpensTheShopNearAFriendlyPortAndTellsAPirateApart() {
		Play.LoadGame("English", "playerX\t-20", "playerZ\t-5");
		Play.Frames(1);
		Play.Button("Status");
		Assert.True(Play.Shows("Sail Away"));
		Assert.False(Play.Shows("Save and Exit"));

		Play.NewGame("Pirate");
		Play.Button("Status");
		Assert.True(Play.Shows("You are poor and unknown Pirate.\n Attack enemy towns and ships\n"));
	}

	[Theory]
	[InlineData(250, "None")]
	[InlineData(251, "Notable")]
	[InlineData(2000, "Prominent")]
	[InlineData(3500, "Renowned")]
	[InlineData(7000, "Infamous")]
	[InlineData(7001, "Glorious")]
	public void TheFameTitleFollowsTheFameBands(int fame, string title) {
		Play.NewGame();
		Globals.Fame = fame;
		Play.Frames(1);
		Assert.True(Play.Shows("Fame: " + title));
	}

	[Fact]
	public void RetireShowsTheRetireTextAndPlayAgainRestarts() {
		Play.LoadGame("English", "Gold\t900", "Fame\t300", "playerX\t-20", "playerZ\t-5");
		Play.ClickAt(-20, -24.07f, -10);
		Play.Button("Retire");
		const string constable = "You retired with some fame and some gold,\n you retire in a small village \n as the local Constable";
		Assert.True(Play.Shows(constable));
		Assert.Equal(1, Time.timeScale);
		Play.Button("Don't Retire");
		Assert.False(Globals.Finish);
		Assert.True(Play.Shows("Status"));

		// With 26 enemies destroyed, the retire text shows on the next frame without pressing
		// Retire.
		Globals.EnemiesDestroyed = 26;
		Play.Frames(1);
		Assert.True(Play.Shows(constable));
		Play.Button("Play Again!");
		Assert.Equal(100, Globals.Gold);
		Assert.Equal(0, Globals.Fame);
		Assert.True(Play.Shows("Continue"));
	}

	[Fact]
	public void AtZeroHpTheShipSinksAndRetryStartsOver() {
		Play.NewGame();
		Globals.CurrHP = 1;
		Globals.Gold = 999;
		Play.ClickAt(22, Play.Water, 0);
		Assert.True(Play.Until(() => Globals.gameOver, 1500));
		var ship = Play.Find("Ship").transform;
		float y = ship.position.y;
		Play.Frames(50);
		// After game over, the ship sinks 2 units over the next 50 frames.
		Assert.Equal(y - 2, ship.position.y, 1);
		Assert.True(Play.Shows("Game Over!"));
		Play.Button("Retry");
		Assert.False(Globals.gameOver);
		Assert.Equal(100, Globals.Gold);
		Assert.Equal(30, Globals.CurrHP);
		Assert.True(Play.Shows("Continue"));
		Assert.False(PlayerPrefs.HasKey("HPTotal"));
	}

	[Fact]
	public void SaveAndExitThenLoadGameBringsTheStatsAndPositionBack() {
		Play.NewGame();
		Play.ClickAt(8, -24.57f, 12);
		Assert.True(Play.Until(() => Globals.ChestsFound == 1, 500));
		Globals.AtkPow = 3;
		Globals.HPTotal = 40;
		Play.Frames(100);
		Play.Button("Status");
		Play.Button("Save and Exit");
		var at = Play.Find("Ship").transform.position;

		Play.Restart();
		Assert.True(Play.Shows("There is a Saved Game!"));
		Play.Button("Load Game");
		// The stats set before saving, the chest's gold, fame and TotalGold, and the untouched
		// defaults all come back.
		Assert.Equal((40, 3, 1, 1, 350, 30, 0, 1, 50, 250),
			(Globals.HPTotal, Globals.AtkPow, Globals.AtkSpd, Globals.Spd, Globals.Gold, Globals.CurrHP,
			 Globals.EnemiesDestroyed, Globals.ChestsFound, Globals.Fame, Globals.TotalGold));
		var ship = Play.Find("Ship").transform.position;
		Assert.Equal(at.x, ship.x, 3);
		Assert.Equal(at.z, ship.z, 3);
	}
}
