/*
 * Plays two enemy encounters through Play and reads the spawned enemy's EnemyIA and the static
 * Globals between batches of frames. The first test follows one enemy through a chase and a hit on
 * the player, then watches it return once the ship outruns it. The second test has the ship attack
 * an enemy until it sinks, then checks the reward and the next spawn. Each step depends on where
 * the previous clicks left the ship, so the clicks and frame counts must run in this order.
 */
using GlobalsU;
using UnityEngine;
using Xunit;

public class EnemyTests {
	[Fact]
	public void TheSpawnedEnemyChasesFiresAndSailsHomeWhenLeftBehind() {
		Play.NewGame();
		var enemy = Play.Find("Enemy_1_0");
		var ai = enemy.GetComponent<EnemyIA>();
		var prefab = Play.Find("Spawner").GetComponent<Spawn>().EnemyPrefab.GetComponent<EnemyIA>();
		// Each spawned enemy gets its own HP, here between 8 and 29. The hover check below names
		// the hull from it: Sloop at 20 or more, Pinnace below.
		Assert.InRange(ai.HP, 8, 29);
		Assert.Equal(150, ai.GoldValue);
		Assert.Equal(1, ai.Power);
		Assert.Same(Play.Find("Ship").transform, ai.Player);
		Assert.Same(enemy.transform, ai.Sloop.transform.parent);
		Play.Frames(1);
		// After one frame the instance shows exactly one of its two hulls, while the prefab keeps
		// both active, so the choice is made on the spawned copy.
		Assert.NotEqual(ai.Pinnace.activeSelf, ai.Sloop.activeSelf);
		Assert.True(prefab.Pinnace.activeSelf && prefab.Sloop.activeSelf);

		Play.ClickAt(15, Play.Water, 0);
		Play.Frames(400);
		Play.Hover(enemy.transform.position);
		Assert.True(Play.Shows(ai.HP >= 20 ? "Sloop" : "Pinnace"));
		Assert.True(Play.Shows(ai.HP + "/" + ai.HP));
		Play.Hover(new Vector3(15, Play.Water, 5));
		Assert.False(Play.Shows("Pinnace") || Play.Shows("Sloop"));

		Play.ClickAt(22, Play.Water, 0);
		Assert.True(Play.Until(() => Globals.CurrHP < 30, 1500));
		Assert.InRange(enemy.transform.position.x, 30, 33);
		Assert.True(Globals.DamageParticle);

		// The ship runs west along the enemy's starting z, faster than the enemy, until it is left behind.
		Play.ClickAt(5, Play.Water, 0);
		Play.Frames(300);
		Play.ClickAt(-12, Play.Water, 0);
		Play.Frames(300);
		Play.ClickAt(-28, Play.Water, 0);
		Play.Frames(400);
		Assert.InRange(enemy.transform.position.x, 5, 25);
		Play.Frames(1000);
		Assert.InRange(enemy.transform.position.x, 39.4f, 40.6f);
		Assert.False(ai.MoveParticle.activeSelf);
	}

	[Fact]
	public void TheShipFightsAClickedEnemyUntilItSinksAndTheNextOneSpawns() {
		Play.NewGame();
		Play.ClickAt(15, Play.Water, 0);
		Play.Frames(400);
		var enemy = Play.Find("Enemy_1_0");
		int hp = enemy.GetComponent<EnemyIA>().HP;
		Play.ClickAt(40, -24.6f, 0);
		Assert.True(Globals.AtackOn);
		Assert.Same(enemy.transform, Globals.enemy);
		Assert.Equal("Enemy_1_0", Globals.enemyName);
		Assert.Equal(hp, Globals.EnemyHP);

		Assert.True(Play.Until(() => Globals.EnemyHP < hp, 1000));
		Assert.Equal(1, Play.Find("ShootSound").GetComponent<AudioSource>().plays);
		// One shot every 2 − AtkSpd × 0.08 = 1.92 s.
		Play.Frames(95);
		Assert.Equal(hp - 1, Globals.EnemyHP);
		Play.Frames(2);
		Assert.Equal(hp - 2, Globals.EnemyHP);

		Assert.True(Play.Until(() => Globals.EnemiesDestroyed == 1, 3000));
		Play.Frames(1);
		// Gold goes from the starting 100 to 250 through the enemy's GoldValue of 150, and fame
		// rises by the enemy's starting HP.
		Assert.Equal(250, Globals.Gold);
		Assert.Equal(150, Globals.TotalGold);
		Assert.Equal(hp, Globals.Fame);
		Assert.False(Globals.AtackOn);
		Assert.True(Play.Shows("+ 150"));
		Assert.True(Play.Until(() => enemy == null, 300));
		Assert.Equal(1, Globals.EnemiesDestroyed);
		Assert.True(Play.Until(() => Play.Find("Enemy_1_1") != null, 9000));
	}
}
