/*
 * Turns a scene index into live objects: Build picks a builder, and each builder creates
 * GameObjects, adds the game's scripts and fills their public fields with the objects those
 * scripts use. The helpers make hidden panels, boxes with colliders, children at a local offset
 * and bodies of mass 10. Each GameObject joins the engine's object list in its constructor, so a
 * builder keeps only the objects it must wire up. Names matter, since the host's show and press
 * commands look objects up by name.
 */
using UnityEngine;

// The game's scenes, built in code as the scene files would hold them. Scene numbers follow the
// LoadLevel calls of the scripts; README.md says which scene holds what.
public static class Scenes
{
	public static readonly string[] Names = { "MainMenu", "Garage", "Race1", "Race2", "Race3", "Race4", "Maps", "Splash", "Loading", "CarMenu", "CarMenus" };
	public static readonly string[] CarNames = { "Car1", "Car2", "Car3", "Car4" };

	/// <summary>
	/// Indexes 2 to 5 all build the same race, and only 4 adds the timer and the time-over panel.
	/// Index 9 builds the Menu_Script garage, and any index from 10 up builds the Menus_Script one.
	/// Engine.Load turns away indexes outside the name list before it calls this, so negative
	/// indexes never arrive here.
	/// </summary>
	public static void Build(int index)
	{
		if (index == 0)
			MainMenu();
		else if (index == 1)
			Garage();
		else if (index <= 5)
			Race(index == 4);
		else if (index == 6)
			Maps();
		else if (index == 7)
			Splash();
		else if (index == 8)
			new GameObject("Loading").AddComponent<loading>();
		else
			CarMenu(index == 9);
	}

	// The splash pictures are set in the scene, not loaded: blank placeholders here.
	static void Splash()
	{
		splash screen = new GameObject("Splash").AddComponent<splash>();
		screen.splashTexture = new Texture2D { name = "splash" };
		screen.loadingTexture = new Texture2D { name = "loading" };
	}

	/// <summary>
	/// Starts inactive so a script can show it later. This SetActive writes no on/off line, because
	/// Engine.Load sets its building flag while a scene is built.
	/// </summary>
	static GameObject Panel(string name)
	{
		GameObject panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	/// <summary>
	/// Size is the full extent, centred on position: the ground at z 200 with a depth of 600 covers
	/// z -100 to 500.
	/// </summary>
	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, string tag = "Untagged")
	{
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.position = position;
		BoxCollider box = obj.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return obj;
	}

	/// <summary>
	/// The parent is set before localPosition, so the offset is taken in the parent's frame and the
	/// child then moves and turns with the parent.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	/// <summary>
	/// With mass 10, the player's wheel force of 120 adds 120 × 0.02 / 10 = 0.24 to the speed in
	/// each 0.02 s step, which is 12 units a second each second. A brake drag of 5 keeps 0.9 of the
	/// speed in each step.
	/// </summary>
	static Rigidbody Body(GameObject obj)
	{
		Rigidbody body = obj.AddComponent<Rigidbody>();
		body.mass = 10;
		return body;
	}

	static void MainMenu()
	{
		GameObject canvas = new GameObject("Canvas");
		Canvas_GUI menu = canvas.AddComponent<Canvas_GUI>();
		menu.play = new GameObject("Play");
		menu.rate = new GameObject("Rate");
		menu.more = new GameObject("More");
		menu.quit = new GameObject("Quit");
		menu.quit_Panel = Panel("QuitPanel");
		canvas.AddComponent<NewBehaviourScript>().obj = new GameObject("RatePopup");
		new GameObject("Ads").AddComponent<AdmobInterstitial>();
	}

	/// <summary>
	/// Only the first of the four cars starts active.
	/// </summary>
	static GameObject[] Cars()
	{
		GameObject[] cars = new GameObject[CarNames.Length];
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i] = new GameObject(CarNames[i]);
			cars[i].SetActive(i == 0);
		}
		return cars;
	}

	static void Garage()
	{
		new GameObject("Arrows").AddComponent<Arrows>().Arr = Cars();
		new GameObject("Modes").AddComponent<Levels_Selection>();
		new GameObject("Sleep").AddComponent<sleep>();
	}

	// The older garages, drawn with the immediate GUI, one for each of the two scripts; no script loads
	// them. The first car is open, the others show the lock.
	static void CarMenu(bool menuScript)
	{
		GameObject race = Panel("RaceDialogue"), details = Panel("DetailsDialogue");
		if (menuScript)
		{
			Menu_Script menu = new GameObject("Menu").AddComponent<Menu_Script>();
			menu.Arr = Cars();
			menu.racedialogue = race;
			menu.detaildialogue = details;
			menu.highest_level_achieved = 1;
			return;
		}
		Menus_Script menus = new GameObject("Menus").AddComponent<Menus_Script>();
		menus.Arr = Cars();
		menus.racedialogue = race;
		menus.detaildialogue = details;
		menus.highest_level_achieved = 1;
	}

	static void Maps()
	{
		Maps_GUI maps = new GameObject("Maps").AddComponent<Maps_GUI>();
		maps.LoadingScreen = Panel("LoadingScreen");
		maps.lock2 = Panel("Lock2");
		maps.lock3 = Panel("Lock3");
		maps.lock4 = Panel("Lock4");
	}

	// A straight track along z: the player's cars at x 0, the opponent at x 5 on a chain of waypoints,
	// the pathfinding car at x -10; finish line across the track, win and end triggers in the player's lane.
	static void Race(bool timeMode)
	{
		GameControl control = new GameObject("GameControl").AddComponent<GameControl>();
		Box("Ground", new Vector3(0, -0.5f, 200), new Vector3(100, 1, 600));
		// Grass covers x 15 to 25, outside the opponent's lane at x 5.
		Box("Grass", new Vector3(20, 1, 100), new Vector3(10, 2, 400), false, "Warning");
		Box("House", new Vector3(-30, 1, 50), new Vector3(8, 4, 8), false, "house");

		// Four trigger cubes stand 40 apart at x 5, from z 30 to z 150. The modulo below links the
		// last cube back to the first, so the chain has no end.
		string[] cubes = { "Cube1", "Cube6", "Cube10", "Cube18" };
		WayPoint[] chain = new WayPoint[cubes.Length];
		for (int i = 0; i < cubes.Length; i++)
			chain[i] = Box(cubes[i], new Vector3(5, 1, 30 + 40 * i), new Vector3(6, 4, 2), true).AddComponent<WayPoint>();
		for (int i = 0; i < cubes.Length; i++)
			chain[i].next = chain[(i + 1) % cubes.Length];

		GameObject enemy = Box("EnemyCar", new Vector3(5, 1, 0), new Vector3(2, 1, 4), false, "EnemyCar");
		Body(enemy);
		AI_Script ai = enemy.AddComponent<AI_Script>();
		ai.activeWayPoint2 = chain[0];
		Transform[] wheels = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Even indexes go left at x -1, and indexes below 2 go to the front at z 1.5. As
			// children of the car, these colliders count as the car's own in Engine.Step, so they
			// never hit the car itself.
			wheels[i] = Child(enemy, new[] { "FrontLeft", "FrontRight", "BackLeft", "BackRight" }[i], new Vector3(i % 2 == 0 ? -1 : 1, -0.8f, i < 2 ? 1.5f : -1.5f)).transform;
			wheels[i].gameObject.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.6f, 0.6f);
		}
		ai.frontLeftWheel = wheels[0];
		ai.frontRightWheel = wheels[1];
		ai.backLeftWheel = wheels[2];
		ai.backRightWheel = wheels[3];
		control.Opponents = new[] { ai };

		for (int i = 1; i <= 3; i++)
			new GameObject("Waypoint" + i).transform.position = new Vector3(-10, 1, 20 * i);
		GameObject pathCar = Box("PathCar", new Vector3(-10, 1, 0), new Vector3(2, 1, 4));
		Body(pathCar);
		pathCar.AddComponent<pathfinding>().waypoint = new Transform[4];

		// All four cars share one pair of warning panels.
		GameObject inner = Panel("WarningInner"), outer = Panel("WarningOuter");
		control.Cars = new GameObject[CarNames.Length];
		for (int i = 0; i < CarNames.Length; i++)
		{
			// All four cars start on the same spot. When a car has been chosen, GameControl keeps
			// only that one active, and inactive objects take no part in frames or physics.
			GameObject car = control.Cars[i] = Box(CarNames[i], new Vector3(0, 1, 0), new Vector3(2, 1, 4), false, "Player");
			Body(car);
			PlayerCar_Script player = car.AddComponent<PlayerCar_Script>();
			player.BoostParticles = Child(car, "BoostParticles", new Vector3(0, 0, -2));
			player.BrakeParticles = Child(car, "BrakeParticles", new Vector3(0, 0, -2));
			player.BrakeParticles.SetActive(false);
			car.AddComponent<End>();
			car.AddComponent<warrnigOnGrassInner>().warrningPanl = inner;
			car.AddComponent<warrningOnGrassOuter>().warrningPanl = outer;
		}

		// The finish line spans x -30 to 30 across every lane. The win trigger and End are 4 wide,
		// so they catch only the player's lane at x 0.
		GameObject finish = Box("FinishLine", new Vector3(0, 1, 250), new Vector3(60, 4, 1), true);
		finish.AddComponent<FinishLine>().gaamoverpanel = Panel("GameOverPanel");
		Box("WinTrigger", new Vector3(0, 1, 300), new Vector3(4, 4, 1), true).AddComponent<collisiondetection>();
		Box("End", new Vector3(0, 1, 350), new Vector3(4, 4, 1), true);

		new GameObject("Brake").AddComponent<GUITexture>();
		GameObject hud = new GameObject("HUD");
		hud.AddComponent<AudioSource>();
		hud.AddComponent<GameGUI>();
		Levels_GUI levels = new GameObject("Levels").AddComponent<Levels_GUI>();
		levels.LevelCompletePanel = Panel("LevelCompletePanel");
		levels.PauseDialoguePanel = Panel("PauseDialoguePanel");
		levels.quit_Panel = Panel("LevelQuitPanel");

		if (timeMode)
		{
			new GameObject("Timer").AddComponent<timer>().time = new GameObject("TimeText");
			new GameObject("GameOver").AddComponent<GameOver>().Game_OverDialoguePanel = Panel("TimeOverPanel");
		}
	}
}
