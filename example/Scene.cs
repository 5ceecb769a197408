// The example host does the game engine's part for the scripts of src/: it builds the game's one
// scene in code, each script where its fields say it belongs, and plays it from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
	// Objects by the name the scene gave them, whatever a script renames them to.
	public static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	/// <summary>
	/// Build must come first: Play only looks objects up and runs frames, and it reads standard
	/// input until it ends.
	/// </summary>
	static void Main () {
		Build();
		Play(Console.In);
	}

	/// <summary>
	/// The dictionary keeps the last object made under a name, so a repeated name would hide the
	/// earlier object from Find. The object is switched on or off before it is parented and before
	/// any script is added. With on false, or under a hidden parent, later scripts get no Awake or
	/// OnEnable until the object is shown. The position is local and is set after parenting: Start2
	/// stands at (5, 0.5, -10) relative to Game.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool on = true, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.SetActive(on);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return named[name] = g;
	}

	/// <summary>
	/// The size is the box's full extent, centred on the object. Ground at y -0.5 with size (40, 1,
	/// 90) has its top at y 0 and spans z -30 to 60. A solid box holds bodies up; a trigger box
	/// only reports a body entering it.
	/// </summary>
	static GameObject Box (GameObject g, bool trigger, float x = 1, float y = 1, float z = 1) {
		Collider box = g.AddComponent<Collider>();
		box.isTrigger = trigger;
		box.size = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Label text defaults to empty; each garage button gets an empty label to be filled in later.
	/// </summary>
	static GameObject Label (string name, GameObject parent, string text = "", bool on = true) {
		GameObject g = Make(name, parent, on: on);
		g.AddComponent<Text>().text = text;
		return g;
	}

	/// <summary>
	/// Only the image is added; callers attach whatever script the button needs.
	/// </summary>
	static GameObject Button (string name, GameObject parent) {
		GameObject g = Make(name, parent);
		g.AddComponent<Image>();
		return g;
	}

	/// <summary>
	/// Reset empties the world, PlayerPrefs and the input, so each Build starts from nothing.
	/// Scripts added here are born on frame 0. Awake and OnEnable run now for objects already
	/// active, but Start and Update wait for the first frame run.
	/// </summary>
	public static void Build () {
		Engine.Reset();
		named.Clear();
		Make("AdmobAdAgent").AddComponent<IAS_Manager>();
		GameObject music = Make("Music");
		music.AddComponent<AudioSource>().volume = 0.35f;

		// The game, hidden until play2 or a start from the garage shows it.
		GameObject game = Make("Game", on: false);
		// The car's unit box starts with its bottom at y -0.5, inside the ground, so the first
		// physics step lifts it by 0.5 onto y 0.
		Box(Make("Ground", game, 0, -0.5f, 15), false, 40, 1, 90);
		// This trigger spans y -6 to -4, so only a car that falls off the ground enters it; the
		// "water" tag is what a touching script can compare.
		Box(Make("Water", game, 0, -5, 0, tag: "water"), true, 1000, 2, 1000);
		GameObject car = Box(Make("Car", game, tag: "boom"), false);
		Rigidbody body = car.AddComponent<Rigidbody>();
		carou drive = car.AddComponent<carou>();
		drive.speed = 10;
		drive.up = 5;
		car.AddComponent<car_fly>();
		// This equals half the height of the car's unit box.
		car.AddComponent<grounded>().distToGround = 0.5f;
		car.AddComponent<rigidbodystats>().selfrigidbody = body;
		car.AddComponent<awakeposition>().positi = new[] { Make("Start1", game, 0, 0.5f, 0).transform, Make("Start2", game, 5, 0.5f, -10).transform };
		checkbounce bounce = car.AddComponent<checkbounce>();
		bounce.normalS = Make("CarBody", car);
		bounce.bounceS = Make("CarBounce", car, on: false);
		bounce.waits = 1;
		car.AddComponent<boom>().own = car;
		GameObject wings = Make("Wings", car);
		wingsanim open = wings.AddComponent<wingsanim>();
		open.speed = 2;
		open.maxsize = 1;
		wings.transform.localScale = new Vector3(3, 0.1f, 0);
		GameObject jets = Make("Turbines", car, 0, 0, -0.6f);
		turbines fire = jets.AddComponent<turbines>();
		fire.speed = 2;
		fire.tcol = Color.white;
		fire.audi = jets.AddComponent<AudioSource>();
		fire.l = Make("FlameL", jets).AddComponent<ParticleSystem>();
		fire.r = Make("FlameR", jets).AddComponent<ParticleSystem>();
		fire.lg = Make("GlowL", jets).AddComponent<ParticleSystem>();
		fire.rg = Make("GlowR", jets).AddComponent<ParticleSystem>();
		GameObject propeller = Make("Propeller", car, 0, 0.6f, 0);
		// The propeller has a body but no collider, so physics moves it by its velocity but never
		// rests it on the ground or reports triggers.
		propeller.AddComponent<Rigidbody>().useGravity = false;
		rotatapotata spin = propeller.AddComponent<rotatapotata>();
		spin.target = car.transform;
		spin.right = 10;

		GameObject cam = Make("Camera", game, 0, 3, -6);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraFollow>().Target = car.transform;
		Make("Sky", game).AddComponent<rotcopy>().cam = cam.transform;
		Make("Compass", game).AddComponent<copyrotation>().target = car.transform;
		CarRerotation look = Make("LookPoint", game, 0, 0.5f, 30).AddComponent<CarRerotation>();
		look.PlayerCar = car.transform;
		look.maxdistance = 50;
		GameObject traffic = Make("Traffic", game);
		// The three traffic cars start hidden, and randomcar holds them in this order.
		traffic.AddComponent<randomcar>().car = new[] { Make("Traffic1", traffic, -15, 0.5f, 50, false), Make("Traffic2", traffic, 15, 0.5f, 50, false), Make("Traffic3", traffic, 0, 0.5f, 70, false) };

		// Walls, bounce and spawns.
		GameObject walls = Make("Walls", game);
		// Of the two wall sets, WallsUp starts shown and WallsDown hidden.
		checkoff off = walls.AddComponent<checkoff>();
		off.o1 = Make("WallsUp", walls);
		off.o2 = Make("WallsDown", walls, on: false);
		Make("Debris", game).AddComponent<parento>();
		Box(Make("Wall", game, 12, 0.5f, 20, tag: "wall"), true, 2, 2, 2);
		// The prefab sits at the top level, outside Game, and hidden, so its scripts stay asleep.
		// Copies made by Instantiate wake as new objects, and the Spawner trigger holds the prefab
		// to copy.
		GameObject prefab = Make("CarPrefab", on: false);
		prefab.AddComponent<MeshRenderer>();
		prefab.AddComponent<destroy>();
		prefab.AddComponent<ondisabled>();
		prefab.AddComponent<countways>();
		GameObject door = Make("Door", prefab);
		door.AddComponent<MeshRenderer>();
		door.AddComponent<enablasparentmesh>();
		Make("Wheel", prefab);
		Box(Make("Spawner", game, -12, 0.5f, 20), true, 2, 2, 2).AddComponent<spawncar>().car = prefab;

		// Portals, shown only near the car.
		GameObject portal1 = Box(Make("Portal1", game, -12, 0.5f, 40, tag: "portal1"), true, 2, 2, 1);
		GameObject portal2 = Box(Make("Portal2", game, 12, 0.5f, 40, tag: "portal2"), true, 2, 2, 1);
		portals gate = car.AddComponent<portals>();
		gate.p1 = Make("Exit1", game, -5, 0.5f, -25).transform;
		// Game sits at the origin unturned, so these world rotations equal the exits' local ones:
		// Exit1 is turned 90 degrees about y and Exit2 -90.
		gate.p1.rotation = Quaternion.Euler(0, 90, 0);
		gate.p2 = Make("Exit2", game, 5, 0.5f, -25).transform;
		gate.p2.rotation = Quaternion.Euler(0, -90, 0);
		controlportol near = Make("Portals", game).AddComponent<controlportol>();
		near.p1 = portal1;
		near.p2 = portal2;
		near.pp1 = portal1.transform;
		near.pp2 = portal2.transform;
		near.distact = 30;
		near.car = car.transform;

		// The game's UI, which preclosefix hides while the pre-close window is open.
		GameObject canvas = Make("GameCanvas", game);
		GameObject hud = Make("HUD", canvas);
		canvas.AddComponent<preclosefix>().ui = hud;
		GameObject accelerate = Button("Accelerate", hud);
		accelerate.AddComponent<green>();
		accelerate.AddComponent<unaccel>();
		GameObject fly = Button("Fly", hud);
		fly.AddComponent<green>();
		Button("Brake", hud).AddComponent<green1>();
		GameObject fuel = Make("GameCanvasFuel", game);
		Label("Fuel", fuel, "Fuel");

		// The range warning and its out-of-range screen.
		GameObject outOfRange = Label("OutOfRange", null, "Out of range", false);
		GameObject warning = Make("Warning", game, on: false);
		warningo blink = warning.AddComponent<warningo>();
		blink.audi = warning.AddComponent<AudioSource>();
		blink.clip = new AudioClip { name = "beep" };
		blink.warn = Label("WarningText", warning, "Too far, turn back!");
		blink.repic = 0.5f;
		// The two distances are 100 and 150 from the car's position.
		warning_message range = Make("Range", game).AddComponent<warning_message>();
		range.car = car.transform;
		range.maxdistance = 100;
		range.btoomdistance = 150;
		range.warning = warning;
		range.Game = game;
		range.btoom = outOfRange;

		// The crash screen, which respawns the car.
		GameObject crash = Make("Crash", on: false);
		Label("Respawning", crash).AddComponent<respawntime>();
		GameObject wreck = Make("Wreck", crash);
		wreck.AddComponent<Rigidbody>();
		copypos follow = wreck.AddComponent<copypos>();
		follow.cop = car.transform;
		follow.velocit = true;
		Make("WreckWings", wreck).AddComponent<copywings>().playWings = wings.transform;
		zwaterb water = crash.AddComponent<zwaterb>();
		water.mus = music.GetComponent<AudioSource>();
		water.Game = game;
		water.Watero = crash;
		water.waitnext = 3;
		water.positioncar = Make("Respawn", game, 0, 0.5f, -20).transform;
		water.car = car;
		water.wings = wings;
		water.booms = new AudioClip { name = "boom" };
		water.audi = crash.AddComponent<AudioSource>();
		water.accl = accelerate;
		water.fly = fly;
		water.turbines = jets;
		watercheck splash = car.AddComponent<watercheck>();
		splash.Game = game;
		splash.unwater = crash;

		// The menu.
		Make("Menu").AddComponent<iasreset>();
		// These arrays are paired by index and must stay the same length: Home opens the screen
		// "menu", and Quit opens "quit".
		string[] buttons = { "Play", "Play2", "Home", "MoreGames", "Rate", "ClosePreclose", "Quit" };
		string[] screens = { "play", "play2", "menu", "moregames", "rate", "close_preclose", "quit" };
		for (int i = 0; i < buttons.Length; i++) {
			// Every button is a child of Menu and shares the same game and menu references.
			UICONTROL button = Make(buttons[i], named["Menu"]).AddComponent<UICONTROL>();
			button.ScreenName = screens[i];
			button.game = game;
			button.menu = named["Menu"];
		}
		Make("EXPLORE", named["Menu"]).AddComponent<MenuControl>();
		Make("Left", named["Menu"], -3, 1).AddComponent<posio>().l = true;
		Make("Right", named["Menu"], 3, 1).AddComponent<posio>().r = true;

		// The garage.
		GameObject stuff = Make("GarageStuff", on: false);
		GameObject garageCanvas = Make("GarageCanvas", on: false);
		GameObject garage = Make("Garage");
		PurchaseHandler purchase = garage.AddComponent<PurchaseHandler>();
		purchase.GarageStuff = stuff;
		purchase.GarageCanvas = garageCanvas;
		purchase.GameCanvas = canvas;
		purchase.GameCanvasFuel = fuel;
		GarageHandler handler = garage.AddComponent<GarageHandler>();
		handler.PH = purchase;
		handler.Cars = new GameObject[7];
		handler.CarButtons = new GameObject[7];
		// Indexes 0 to 6 get the names Car1 to Car7 and BtnCar1 to BtnCar7, which do not clash
		// with "Car". Each button gets a child label such as BtnCar1Text.
		for (int i = 0; i < 7; i++) {
			handler.Cars[i] = Make("Car" + (i + 1), stuff);
			handler.CarButtons[i] = Make("BtnCar" + (i + 1), garageCanvas);
			Label("BtnCar" + (i + 1) + "Text", handler.CarButtons[i]);
		}
		handler.BtnBuy = Make("Buy", garageCanvas);
		handler.BtnSelect = Make("Select", garageCanvas);
		handler.gTitle = Label("Title", garageCanvas);
		handler.txtAc = Label("Acceleration", garageCanvas);
		handler.txtMax = Label("MaxSpeed", garageCanvas);
		handler.txtSteering = Label("Steering", garageCanvas);

		// The manager, with the pre-close window as a prefab that the back button copies.
		GameObject window = Label("PreCloseWindow", null, "Quit the game?", false);
		window.AddComponent<preCloseWindow>().selfWindow = window;
		GameObject manager = Make("Manager");
		tik ticks = manager.AddComponent<tik>();
		ticks.preCloseScreen = window.transform;
		ticks.nowlev = Make("NowLevel");
		manager.AddComponent<TakeScreenshot>();
		manager.AddComponent<whichoff>();
		Make("Loading", tag: "Loading");
		Label("FPS", null).AddComponent<fpsdisplay>();
	}

	/// <summary>
	/// The scene's names come first, so an object is still found after a script renames it or hides
	/// it. GameObject.Find then finds objects made during play, such as "CarPrefab(Clone)", but
	/// only while they are active.
	/// </summary>
	public static GameObject Find (string name) => named.GetValueOrDefault(name) ?? GameObject.Find(name);

	// Reads one command a line until the input ends; frames are 1/60 s.
	public static void Play (TextReader input) {
		string line;
		while ((line = input.ReadLine()) != null) {
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			// The second word is looked up for any command that has one, including the count of
			// "run"; it is used only by send, set and show.
			GameObject g = word.Length > 1 ? Find(word[1]) : null;
			try {
				// The key is the verb plus the word count, so "run 60" matches "run 2", while
				// "run" alone or "run 6 0" is an unknown command.
				switch (word[0] + " " + word.Length) {
				case "run 2":
					// A count that is not a whole number throws, and the catch below prints that;
					// zero or a negative count runs no frame.
					for (int i = int.Parse(word[1]); i > 0; i--)
						Engine.Frame();
					break;
				case "press 2":
					// Keys are lowercased, so "press Space" and "press space" press the same key.
					Input.PressKey(word[1].ToLower());
					break;
				case "axis 3":
					// The invariant culture makes "0.5" parse the same on every machine.
					Input.SetAxis(word[1], float.Parse(word[2], CultureInfo.InvariantCulture));
					break;
				case "send 3":
				case "send 4":
				case "set 3":
				case "show 2":
					if (g == null)
						Console.WriteLine("unknown object: " + word[1]);
					else if (word[0] == "send")
						g.SendMessage(word[2], word.Length > 3 ? word[3] : null);
					else if (word[0] == "set")
						g.SetActive(word[2] == "on");
					else {
						// This shows whether the object is active in the hierarchy and its world
						// position, then every Text on it and below it.
						Console.WriteLine(word[1] + ": " + (g.activeInHierarchy ? "on" : "off") + " at " + g.transform.position);
						foreach (Text text in Texts(g.transform))
							Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
					}
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
				}
			} catch (Exception e) {
				// A failing command only prints its message, and reading goes on. Exceptions
				// thrown inside a script's method are printed by Engine.Call, not here.
				Console.WriteLine(e.Message);
			}
		}
	}

	/// <summary>
	/// Depth first: the object's own Text comes first, then each child's, in child order.
	/// </summary>
	static IEnumerable<Text> Texts (Transform t) => new[] { t.GetComponent<Text>() }.Where(x => x != null).Concat(Enumerable.Range(0, t.childCount).SelectMany(i => Texts(t.GetChild(i))));
}
