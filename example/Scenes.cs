// The start's part of the host: builds the game's two scenes in code, as the Unity scenes would hold them,
// with only what the scripts use. Placeholder art is blank Texture2Ds named after their fields.
using GlobalsU;
using UnityEngine;

public static class Scenes {
	/// <summary>The ship's sea level.</summary>
	public const float Sea = -25.0715f;

	/// <summary>Registers both builders; with title, scene 0 is the title screen.</summary>
	public static void Register(bool title) {
		Host.scenes[0] = () => Menu(title);
		Host.scenes[1] = Game;
	}

	public static void Menu(bool title) {
		if (title)
			Art(Make("Title", 0, 0, 0).AddComponent<StartScript>());
		else
			Art(Make("Menu", 0, 0, 0).AddComponent<Menu>());
	}

	public static void Game() {
		Make("Globals", 0, 0, 0).AddComponent<Globals>();

		var ship = Make("Ship", 0, Sea, 0);
		var boat = ship.AddComponent<MainBoat>();
		ship.AddComponent<CharacterController>();
		ship.AddComponent<Animation>();
		Children(boat, ship, "Pinnace", "Sloop", "Barque", "Merchant", "Galleon");
		boat.smoke = Emitter("smoke", ship).transform;
		boat.MoveParticles = Emitter("MoveParticles", ship).transform;
		boat.ShootParticle = Emitter("ShootParticle", ship);
		Children(boat, ship, "Flecha1", "Flecha2", "Flecha3");
		boat.shoot = Make("ShootSound", ship).AddComponent<AudioSource>();
		var sail = Make("Sail", ship);
		sail.AddComponent<Renderer>().material.mainTexture = new Texture2D { name = "Sail" };
		Art(sail.AddComponent<Flag>());

		var marker = Make("MouseClick", 0, -25.19041f, 0);
		marker.AddComponent<Animation>();
		boat.MouseClick = marker.transform;

		var view = Make("Camera", 0, Sea + 28.28f, -28.28f);
		view.transform.rotation = Quaternion.Euler(45, 0, 0);
		boat.MainCam = view.AddComponent<Camera>();
		var hud = Art(view.AddComponent<MainCamera>());
		hud.buySound = view.AddComponent<AudioSource>();
		hud.BattleMusic = Make("BattleMusic", view);
		hud.RegularMusic = Make("RegularMusic", view);
		view.AddComponent<BetterMouseOrbit>().target = ship.transform;

		Make("LookCamera", 0, 0, 0).AddComponent<TouchLook>();

		Box(Make("Water", 0, -25.19f, 0), 2000, 0, 2000).AddComponent<WaterScript>();
		Box(Make("Island", 20, -23, 25), 10, 4, 10).AddComponent<TerrainScript>();

		Chest("Chest1", 8, 12, 250, ship);
		Chest("Chest2", -10, 20, 42, ship);

		// The enemy port updates first: with several ports, the last one to update decides ClosePort.
		Port("SanJuan", -20, 40, ship).Spanish = true;
		Port("PortRoyale", -20, -10, ship).English = true;

		var spawner = Make("Spawner", 40, Sea, 0);
		var spawn = spawner.AddComponent<Spawn>();
		spawn.EnemyPrefab = Enemy();
		spawn.player = ship;
		spawn.Shoot = spawner.AddComponent<AudioSource>();
		spawn.Coin = spawner.AddComponent<AudioSource>();
		spawn.SpawnerID = 1;

		var scenery = Make("Scenery", 0, Sea, 0);
		var cull = scenery.AddComponent<DistanceCull>();
		cull.Player = ship.transform;
		cull.CullDistance = 30;
		Make("Buoy", scenery).transform.position = new Vector3(0, Sea, 10);
		Make("Reef", scenery).transform.position = new Vector3(0, Sea, 40);
	}

	static void Chest(string name, float x, float z, int gold, GameObject ship) {
		var chest = Box(Make(name, x, Sea, z), 2, 1, 2);
		var script = chest.AddComponent<ObjectScript>();
		script.Player = ship.transform;
		script.GoldValue = gold;
		script.sound = chest.AddComponent<AudioSource>();
		chest.AddComponent<Animation>();
	}

	static Port Port(string name, float x, float z, GameObject ship) {
		var port = Box(Make(name, x, Sea, z), 6, 2, 6);
		var script = Art(port.AddComponent<Port>());
		script.Player = ship.transform;
		script.ParticleRegen = Emitter("ParticleRegen", port);
		script.ShootParticle = Emitter("ShootParticle", port);
		script.Smoke = Emitter("Smoke", port);
		script.Shoot = port.AddComponent<AudioSource>();
		script.GoldSound = port.AddComponent<AudioSource>();
		Children(script, port, "FlagEnglish", "FlagSpanish", "FlagFrench", "FlagDuch", "FlagPirate");
		script.HP = 10;
		script.Power = 1;
		script.AtkSpeed = 1;
		script.GoldValue = 500;
		return script;
	}

	/// <summary>The enemy ship that the spawner clones; it stands outside the running scene.</summary>
	static GameObject Enemy() {
		var enemy = Box(Make("Enemy", 0, Sea, 0), 4, 1, 4);
		var script = Art(enemy.AddComponent<EnemyIA>());
		enemy.AddComponent<Animation>();
		Children(script, enemy, "Pinnace", "Sloop", "Barque", "Merchant", "Indiaman", "Galleon");
		script.MoveParticle = Emitter("MoveParticle", enemy);
		script.ShootParticle = Emitter("ShootParticle", enemy);
		script.smoke = Emitter("smoke", enemy);
		Host.MakePrefab(enemy);
		return enemy;
	}

	static GameObject Make(string name, float x, float y, float z) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>A child at its parent's place.</summary>
	static GameObject Make(string name, GameObject parent) {
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>For each name, a child of that name into the script's field of that name.</summary>
	static void Children(object script, GameObject parent, params string[] names) {
		foreach (var name in names) script.GetType().GetField(name).SetValue(script, Make(name, parent));
	}

	static GameObject Emitter(string name, GameObject parent) {
		var g = Make(name, parent);
		g.AddComponent<ParticleEmitter>();
		return g;
	}

	static GameObject Box(GameObject g, float x, float y, float z) {
		g.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
		return g;
	}

	/// <summary>Fills each texture field with a blank texture named after it, and each style field.</summary>
	static T Art<T>(T script) {
		foreach (var field in typeof(T).GetFields()) {
			if (typeof(Texture).IsAssignableFrom(field.FieldType))
				field.SetValue(script, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof(GUIStyle))
				field.SetValue(script, new GUIStyle());
		}
		return script;
	}
}
