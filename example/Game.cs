// The host's part of War Game 1, standing in for Unity's player and the scene files: the scene table,
// and a loop that reads typed commands, one a line, and runs frames.
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Game {

	string shown;

	public static void Main() {
		Game game = new Game();
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null) {
			try {
				game.Command(line);
			} catch (System.Exception e) {
				System.Console.WriteLine(e.Message);
			}
		}
	}

	// Runs the first scene until the menu shows.
	public Game() {
		Engine.build = Build;
		Engine.Load("Setup");
		Run(1);
	}

	public void Command(string line) {
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		// A second frame draws what the click changed.
		case "click": Engine.clicked = arg; Run(2); return;
		case "key": Input.keys.Add(System.Enum.Parse<KeyCode>(arg)); break;
		case "hold": Input.buttons.Add(arg); break;
		case "release": Input.buttons.Remove(arg); break;
		case "mouse": Input.axes["Mouse X"] = Numbers(arg)[0]; break;
		case "move":
			// Stands in for the character controller.
			float[] by = Numbers(arg);
			Transform player = GameObject.FindWithTag("Player").transform;
			player.position = player.position + new Vector3(by[0], by[1], by[2]);
			break;
		case "wait": Run((int)System.Math.Round(Numbers(arg)[0] / 0.02f)); return;
		case "look":
			// Stands in for the renderer.
			Run(1);
			Engine.scene.ForEach(g => System.Console.WriteLine(g.name + " " + g.transform.position));
			return;
		default: System.Console.WriteLine("commands: click LABEL, key R|Escape, hold|release Fire1, mouse DX, move X Y Z, wait SECONDS, look"); return;
		}
		Run(1);
	}

	static float[] Numbers(string text) {
		return text.Split(' ').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
	}

	// Runs the frames, and more while a level loads; then prints the screen if it changed.
	void Run(int frames) {
		bool loaded = false;
		for (int i = 0; (i < frames || loaded) && !Engine.quit; i++) {
			loaded = Engine.Frame();
		}
		string text = string.Join("\n  ", Engine.screen);
		if (text != shown && !Engine.quit) {
			shown = text;
			System.Console.WriteLine("screen:\n  " + text);
		}
	}

	static void Build(string name) {
		System.Console.WriteLine("scene: " + name);
		switch (name) {
		case "Setup": Add("Setup").AddComponent<Setup>(); break;
		case "Menu": Add("Menu").AddComponent<Menu>(); Add("Score").AddComponent<Score>(); break;
		case "Update": Add("Upgrades").AddComponent<Upgrades>(); Add("Score").AddComponent<Score>(); break;
		case "MenuScore": Add("MenuScore").AddComponent<MenuScore>(); break;
		case "LevelEnd": Add("Score").AddComponent<Score>(); Add("TheEndScript").AddComponent<TheEndScript>(); break;
		case "Level1":
			Add("Score").AddComponent<Score>();
			Add("PauseMenu").AddComponent<PauseMenu>();
			GameObject player = Add("Player");
			player.tag = "Player";
			player.AddComponent<Player>();
			GunScript gun = player.AddComponent<GunScript>();
			gun.bulletPos = player.transform;
			// 50 units a second: a bullet moves less than an enemy's width a frame.
			gun.Speed = 2500;
			gun.Bullet = Prefab("Bullet", "Bullet", 0.1f).AddComponent<Rigidbody>();
			gun.Bullet.gameObject.AddComponent<Destroy>().time = 2;
			player.AddComponent<MouseLook>();
			player.AddComponent<Collider>().radius = 1;
			Enemy enemy = Prefab("Enemy", "Enemy", 1).AddComponent<Enemy>();
			enemy.myTransform = enemy.transform;
			enemy.ammo = Prefab("Ammo Box", "Ammo", 0.5f);
			enemy.ammo.AddComponent<AmmoBox>();
			Spawn spawn = Add("Spawn").AddComponent<Spawn>();
			spawn.minTime = 2;
			spawn.maxTime = 6;
			spawn.spawning = enemy.gameObject;
			spawn.spawnPlace01 = Add("Spawn Place 1", new Vector3(20, 0, 0));
			spawn.spawnPlace02 = Add("Spawn Place 2", new Vector3(0, 0, 20));
			spawn.spawnPlace03 = Add("Spawn Place 3", new Vector3(-20, 0, 0));
			spawn.spawnPlace04 = Add("Spawn Place 4", new Vector3(0, 0, -20));
			break;
		}
	}

	// Outside the scene, copied by Instantiate.
	static GameObject Prefab(string name, string tag, float radius) {
		GameObject g = new GameObject(name) { tag = tag };
		g.AddComponent<Collider>().radius = radius;
		return g;
	}

	static GameObject Add(string name, Vector3 position = default) {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		Engine.scene.Add(g);
		return g;
	}
}
