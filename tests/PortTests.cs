/*
 * Sails the ship to ports and checks healing, the shop, and capture. A friendly port heals and
 * opens the shop on a second click. An enemy port fires until captured, and its new flag is saved
 * under the port's name. Flags lists a port's active child objects whose names start with Flag,
 * which is how the owner shows.
 */
using System.Linq;
using GlobalsU;
using UnityEngine;
using Xunit;

public class PortTests {
	[Fact]
	public void AFriendlyPortHealsAndAClickThereOpensTheShop() {
		Play.NewGame();
		Globals.CurrHP = 12;
		Play.ClickAt(-20, -24.07f, -10);
		Assert.False(Globals.Buy);
		// The first click only sails toward the port, without opening the shop; arriving sets
		// ClosePort.
		Assert.True(Play.Until(() => Globals.ClosePort, 400));
		Play.Frames(1);
		int healed = Globals.CurrHP;
		Play.Frames(50);
		// In port the ship heals 5 HP every 50 frames and stops at the HPTotal of 30.
		Assert.Equal(healed + 5, Globals.CurrHP);
		Assert.True(Play.Until(() => Globals.CurrHP == 30, 300));
		Play.Frames(100);
		Assert.Equal(30, Globals.CurrHP);

		Play.ClickAt(-20, -24.07f, -10);
		// Clicking the port again once close opens the shop, which pauses play.
		Assert.True(Globals.Buy);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shows("Sail Away"));
		Play.Button("Sail Away");
		Assert.False(Globals.Buy);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnEnemyPortFiresAndIsCapturedForThePlayersNationForGood() {
		Play.NewGame();
		var port = Play.Find("SanJuan");
		Play.ClickAt(-20, -24.07f, 40);
		Assert.True(Globals.AtackOn);
		Assert.Equal("SanJuan", Globals.enemyName);
		Assert.True(Play.Until(() => Globals.CurrHP < 30, 1500));
		Assert.True(Globals.DamageParticle);

		Assert.True(Play.Until(() => Globals.EnemiesDestroyed == 1, 2000));
		Play.Frames(50);
		Assert.Equal(1, Globals.EnemiesDestroyed);
		// The capture adds 500 to the starting 100 gold and adds 20 fame.
		Assert.Equal(600, Globals.Gold);
		Assert.Equal(20, Globals.Fame);
		Assert.False(Globals.AtackOn);
		Assert.Equal(new[] { "FlagEnglish" }, Flags(port));
		Assert.Equal("English", PlayerPrefs.GetString("SanJuan"));

		Application.Quit();
		Play.Restart();
		Play.Button("Load Game");
		Assert.Equal(new[] { "FlagEnglish" }, Flags(Play.Find("SanJuan")));
	}

	[Fact]
	public void PortRoyaleIsPirateForAPiratePlayer() {
		Play.NewGame("Pirate");
		Assert.Equal(new[] { "FlagPirate" }, Flags(Play.Find("PortRoyale")));
		Assert.Equal(new[] { "FlagSpanish" }, Flags(Play.Find("SanJuan")));
	}

	static string[] Flags(GameObject port) =>
		port.transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf && g.name.StartsWith("Flag")).Select(g => g.name).ToArray();

	[Fact]
	public void TheShopSellsShipsAndTrainingForGoldUpToTheMaximum() {
		Play.LoadGame("Spanish", "Gold\t4600", "playerX\t-20", "playerZ\t30");
		Play.ClickAt(-20, -24.07f, 40);
		Assert.True(Globals.Buy);
		var buy = Play.Find("Camera").GetComponent<AudioSource>();

		Play.Button("Buy Sloop $2000");
		Assert.Equal(6, Globals.AtkPow);
		Assert.Equal(50, Globals.HPTotal);
		// The 4600 gold covers the Sloop and the Barque at 2000 each. With 600 left, the
		// Brigantine purchase changes nothing, and two trainings at 200 each leave 200. The buy
		// sound plays once for each of the four purchases that went through.
		Assert.Equal(2600, Globals.Gold);
		Assert.Equal(1, buy.plays);
		Assert.True(Play.Find("Sloop").activeSelf);
		Assert.Equal(5, Host.drawn.Count(d => d.text == "statMiddle"));
		Play.Button("Buy Barque $2000");
		Assert.Equal(11, Globals.AtkPow);
		Play.Button("Buy Brigantine $2000");
		Assert.Equal(11, Globals.AtkPow);
		Assert.Equal(600, Globals.Gold);
		Play.Button("Train Gunnery $200");
		Play.Button("Train Sailing $200");
		Assert.Equal(2, Globals.AtkSpd);
		Assert.Equal(2, Globals.Spd);
		Assert.Equal(200, Globals.Gold);
		Assert.Equal(4, buy.plays);

		Globals.AtkPow = Globals.AtkSpd = 20;
		Play.Frames(1);
		// At 20, both AtkPow and AtkSpd draw the Maximum Value! label and a statEnd piece.
		Assert.Equal(2, Host.drawn.Count(d => d.text == "Maximum Value!"));
		Assert.Equal(2, Host.drawn.Count(d => d.text == "statEnd"));

		// The enemy PortRoyale, updating last and far off, leaves SanJuan's ClosePort; away from port,
		// the frame that closes the shop draws the placeholders.
		Assert.True(Globals.ClosePort);
		Play.Find("Ship").transform.position = new Vector3(0, Scenes.Sea, 0);
		Play.Frames(1);
		Assert.False(Globals.ClosePort);
		var sail = Host.drawn.Last(d => d.text == "Sail Away").rect;
		// The pointer is held down just inside the top-left corner of the Sail Away button for a
		// single frame.
		Host.mousePosition = new Vector3(sail.x + 1, Screen.height - sail.y - 1, 0);
		Host.mouseDown = true;
		Play.Frames(1);
		Host.mouseDown = false;
		Assert.True(Play.Shows("Not Near Port!"));
		Play.Frames(1);
		Assert.False(Play.Shows("Sail Away"));
		Assert.Equal(1, Time.timeScale);
	}
}
