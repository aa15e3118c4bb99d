/*
 * Builds the Menu, GameOver or Game scene from plain objects, collider boxes and scripts whose
 * public fields are set by hand, and reports what a player would see. Build empties both tables
 * and hands one builder to Engine.LoadScene, which then gives each script Main and Awake. Objects
 * pass through Make, so they can be found by name, and labels pass through Label, so Screen and
 * Text can find them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene in code from blank placeholders, with the scripts' public fields set as the
/// Inspector would. The main camera looks along +z and 100 screen pixels make a unit, so a button
/// at x, y before it is touched at pixel (100 x, 100 y) from the camera's corner.
/// </summary>
public static class Scenes
{
	public static readonly string[] Names = { "Menu", "GameOver", "Game" };

	/// <summary>The scene's objects by name.</summary>
	public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

	/// <summary>
	/// Every GUIText and TextMesh made through Label, in creation order; Screen lists them in that
	/// order and Text searches them.
	/// </summary>
	private static readonly List<Component> labels = new List<Component>();

	public static void Build(string name)
	{
		Objects.Clear();
		labels.Clear();
		// Any name other than Menu or GameOver builds Game; the cast gives the conditional a
		// delegate type, since bare method groups have none.
		Engine.LoadScene(name == "Menu" ? Menu : name == "GameOver" ? (System.Action)GameOver : Game);
	}

	/// <summary>The shown labels, "name: text" each, and where the player stands.</summary>
	public static IEnumerable<string> Screen()
	{
		if (Objects.TryGetValue("Player", out GameObject player))
		{
			Vector3 p = player.transform.position;
			// Invariant culture keeps the decimal point, and 0.## drops trailing zeros: x 2 prints
			// as 2, x 1.256 as 1.26.
			yield return FormattableString.Invariant($"Player at x {p.x:0.##}, y {p.y:0.##}, z {p.z:0.##}");
		}
		foreach (Component label in labels)
			if (Shown(label.gameObject)) yield return label.name + ": " + Text(label.name);
	}

	public static string Text(string label)
	{
		// With two labels of one name the first made wins; an unknown name leaves c null, and
		// reading its text then throws NullReferenceException.
		Component c = labels.Find(l => l.name == label);
		return c is GUIText g ? g.text : ((TextMesh)c).text;
	}

	private static bool Shown(GameObject go)
	{
		// Active on itself and on every ancestor; destroyed is not checked. The highscore label is
		// hidden by its own inactive object, coingui by its inactive parent Shop Camera.
		return go.active && (go.transform.parent == null || Shown(go.transform.parent.gameObject));
	}

	private static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
	{
		var go = new GameObject(name);
		// x, y and z are world coordinates and the setters store the offset, so Hero at (0, 0, -1)
		// under Player at (0, 0, -1) keeps local (0, 0, 0) and moves with it.
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y, z);
		Objects[name] = go;
		return go;
	}

	private static GameObject Box(GameObject go, float x, float y, float z)
	{
		// size is the full extent, halved around the position, so a button at (4, 2.5) spans x 3.2
		// to 4.8 and y 2.1 to 2.9.
		go.AddComponent<Collider>().size = new Vector3(x, y, z);
		return go;
	}

	private static GameObject Button(string name, float x, float y, float z, GameObject parent = null)
	{
		// With the camera at (0, 0, -10), pixel (400, 250) casts from (4, 2.5, -10); Play is hit
		// only for pixel x strictly between 320 and 480.
		return Box(Make(name, x, y, z, parent), 1.6f, 0.8f, 0.2f);
	}

	private static T Label<T>(string name, bool shown = true, GameObject parent = null) where T : Component, new()
	{
		GameObject go = Make(name, 0, 0, 0, parent);
		go.active = shown;
		T label = go.AddComponent<T>();
		labels.Add(label);
		return label;
	}

	private static Camera MainCamera(float y)
	{
		Camera.main = Make("Main Camera", 0, y, -10).AddComponent<Camera>();
		return Camera.main;
	}

	private static void Menu()
	{
		MainCamera(0);
		foreach (var (button, x, y) in new[] { ("Title", 4f, 4f), ("Play", 4f, 2.5f), ("Rate", 1.5f, 1f), ("Volume", 4f, 1f), ("Exit", 6.5f, 1f) })
			Button(button, x, y, 0);
		Menu menu = Make("Menu", 0, 0, 0).AddComponent<Menu>();
		menu.guiScore = Label<TextMesh>("guiScore");
		menu.volButton = Label<TextMesh>("volButton");
	}

	private static void GameOver()
	{
		MainCamera(0);
		Button("Play", 3, 1.5f, 0);
		Button("Home", 5, 1.5f, 0);
		Make("GameOver", 0, 0, 0).AddComponent<GameOverScreen>().guiScore = Label<TextMesh>("guiScore");
	}

	/// <summary>The run: the player with the hero, the cameras, the labels, the pause bar and the
	/// templates that UpdaterScript spawns, kept off the track behind the start.</summary>
	private static void Game()
	{
		GameObject player = Make("Player", 0, 0, -1);
		GameObject hero = Make("Hero", 0, 0, -1, player);
		hero.AddComponent<JumpSound>().angrySound = new AudioClip("angry");
		// The three boxes share Player as their root, so they never trigger each other; a pickup
		// reached by all three gets OnTriggerEnter once for each and acts only on the pelvis.
		foreach (string part in new[] { "Bip01 Pelvis", "Rooster_msh", "Spin" })
			Box(Make(part, 0, 0, -1, hero), 1, 2, 1);
		Transform halos = Make("halos", 0, 0, -1, hero).transform;
		halos.active = false;

		Camera front = MainCamera(50);
		Camera back = Make("Back Camera", 0, 50, 10).AddComponent<Camera>();
		GameObject shop = Make("Shop Camera", 0, 60, -10);
		Camera camshop = shop.AddComponent<Camera>();
		shop.active = false;

		GameObject gui = Make("gui", 0, 0, 0);
		// With the front camera at (0, 50, -10), a button at y 54.3 is touched at pixel y 430, and
		// homeButton at x 0.5 at pixel x 50.
		foreach (var (button, x) in new[] { ("homeButton", 0.5f), ("rate", 1.5f), ("Shop", 2.5f), ("playButton", 5.5f), ("pause", 7.5f) })
			Button(button, x, 54.3f, -9, gui);
		GUIText score = Label<GUIText>("score", true, gui);
		GUIText coins = Label<GUIText>("coins", true, gui);
		var hidden = new Dictionary<string, Transform>();
		foreach (string name in new[] { "highscoretitle", "rating", "doublegauge", "doublejet", "doublelifegauge" })
		{
			hidden[name] = Make(name, 0, 0, 0, gui).transform;
			hidden[name].active = false;
		}

		// Scripts get Start and Update in the order they are added, so PONMenu runs before
		// UpdaterScript, GestureDetection and myFirstPersonController, and after JumpSound on
		// Hero.
		PONMenu menu = player.AddComponent<PONMenu>();
		menu.camfront = front;
		menu.camback = back;
		menu.t1 = Make("t1", 0, 0, 0, gui).AddComponent<GUITexture>();
		menu.t1.active = false;
		menu.t2 = Make("t2", 0, 0, 0, gui).AddComponent<GUITexture>();
		menu.t2.active = false;
		menu.iRadar = hero;
		menu.highscore = Label<GUIText>("highscore", false, gui);
		menu.totalcoin = Label<GUIText>("totalcoin", false, gui);
		// The same score and coins labels go to PONMenu, UpdaterScript and pause1, so all three
		// write to one shown text.
		menu.thisscore = score;
		menu.thiscoin = coins;
		menu.highscoretitle = hidden["highscoretitle"];
		menu.rating = hidden["rating"];

		UpdaterScript track = player.AddComponent<UpdaterScript>();
		track.guiscore = score;
		track.coinscore = coins;
		track.kid = hero;
		track.halos = halos;
		track.backcamera = back;
		track.frontcamera = front;
		track.doublegauge = hidden["doublegauge"];
		track.doublejet = hidden["doublejet"];
		track.doublelifegauge = hidden["doublelifegauge"];

		GestureDetection gestures = player.AddComponent<GestureDetection>();
		gestures.iRadar = hero;
		gestures.swordSound = new AudioClip("sword");
		gestures.jumpSound = new AudioClip("jump");
		player.AddComponent<myFirstPersonController>();

		pause1 bar = Make("pause bar", 0, 0, 0).AddComponent<pause1>();
		bar.guiPause = Label<TextMesh>("guiPause", true, gui);
		bar.thisscore = score;
		bar.thiscoin = coins;
		bar.Eric = hero;
		bar.Player = player;
		bar.camshop = camshop;
		bar.cam1 = front;
		bar.gui = gui.transform;
		bar.tap = new AudioClip("tap");
		bar.coingui = Label<TextMesh>("coingui", true, shop);

		Templates(track, hero, halos, hidden["doublelifegauge"]);
	}

	private static void Templates(UpdaterScript track, GameObject hero, Transform halos, Transform gauge)
	{
		float x = 20;
		// x is raised before each template, so the first lands at x 30 and each next one 10
		// further; at z -50 no template reaches the hero's boxes near z -1.
		System.Func<string, float, GameObject> template = (name, size) => Box(Make(name, x += 10, 0, -50), size, size * 2, size);

		GameObject robot = template("erobot", 2);
		ColliderRobot robotScript = robot.AddComponent<ColliderRobot>();
		robotScript.Kid = hero;
		robotScript.myContainer = robot;
		robotScript.gauge = gauge;
		robotScript.halos = halos;
		robotScript.manSound = new AudioClip("man");
		robotScript.kickSound = new AudioClip("kick");
		robotScript.robowin = new AudioClip("robowin");
		robotScript.robodie = new AudioClip("robodie");

		GameObject warrior = template("epa_warrior", 2);
		CollisionWarriorResult warriorScript = warrior.AddComponent<CollisionWarriorResult>();
		warriorScript.iRadar = hero;
		warriorScript.LionContainer = warrior;
		warriorScript.manSound = new AudioClip("man");
		warriorScript.kickSound = new AudioClip("kick");
		warriorScript.monstercry = new AudioClip("monstercry");

		GameObject drone = template("epa_drone", 2);
		LycanCollisionResult droneScript = drone.AddComponent<LycanCollisionResult>();
		droneScript.iRadar = hero;
		droneScript.FoxContainer = drone;
		droneScript.manSound = new AudioClip("man");
		droneScript.kickSound = new AudioClip("kick");
		droneScript.monstercry = new AudioClip("monstercry");
		// x still holds the drone's 50, so this outer box sits on the drone; as its child it
		// shares the drone's body and does not trigger against it.
		Box(Make("drone outer", x, 0, -50, drone), 2, 4, 12).AddComponent<LycanOutter>().Fox = drone;

		GameObject tank = template("builttank", 2);
		ColliderDogResult dog = tank.AddComponent<ColliderDogResult>();
		dog.Dog = tank;
		dog.LionContainer = tank;
		dog.iRadar = hero;
		dog.ticSound = new AudioClip("tic");
		dog.kickSound = new AudioClip("kick");
		dog.lion_death = new AudioClip("lion_death");
		tank.AddComponent<LionPaws>().paw = new AudioClip("paw");
		Box(Make("dog outer", x, 0, -50, tank), 2, 4, 12).AddComponent<DogCollider>().jumpSound = new AudioClip("dogjump");

		GameObject bomber = template("builtbomber", 2);
		Assassincollider assassin = bomber.AddComponent<Assassincollider>();
		assassin.iRadar = hero;
		assassin.manSound = new AudioClip("man");
		assassin.kickSound = new AudioClip("kick");
		assassin.assassin_cry = new AudioClip("assassin_cry");
		assassin.assassin_attack = new AudioClip("assassin_attack");
		assassin.dagger = new AudioClip("dagger");
		Make("PA_ArchlightBomber", x, 0, -50, bomber);

		foreach (GameObject enemy in new[] { robot, warrior, drone, tank, bomber }) enemy.AddComponent<Killer>();

		track.erobot = robot.transform;
		track.epa_warrior = warrior.transform;
		track.epa_drone = drone.transform;
		track.builttank = tank.transform;
		track.builtbomber = bomber.transform;
		track.fSpaceShooter = template("fSpaceShooter", 1).transform;
		track.builtbridge = template("builtbridge", 1).transform;
		track.builtPlane2 = template("builtPlane2", 1).transform;
		track.builtbomb = template("builtbomb", 1).transform;
		track.jet = template("jet", 1).transform;
		// Each pickup's coinscore is the coins label; that label is outside the copied hierarchy,
		// so a spawned copy keeps pointing at it instead of at a copy.
		System.Func<string, string, Transform> pickup = (name, power) =>
		{
			PickupCollider p = template(name, 1).AddComponent<PickupCollider>();
			p.power = power;
			p.coinscore = track.coinscore;
			return p.transform;
		};
		track.builtCoin0 = pickup("builtCoin0", "coin");
		track.coin = pickup("coin", "coin");
		track.cointemplate = pickup("cointemplate", "doublecoin");
		track.powerjettemplate = pickup("powerjettemplate", "jetpack");
		track.shieldtemplate = pickup("shieldtemplate", "shield");
	}
}
