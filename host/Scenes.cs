// The game's three scenes, which Unity keeps as scene files, built here in code from the objects
// that the scripts look up or are handed. Art (the lock sprite, the trailer sound) is a blank
// placeholder.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Cameras;
using UnitySampleAssets.Vehicles.Car;

/// <summary>
/// Each builder runs inside Engine.Load after the previous scene's objects are cleared; making a
/// GameObject is enough to put it in the scene, as its constructor registers it with Engine.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The names are what Application.LoadLevel(string) matches; the Loading scene is a single
		// object with the loading script.
		Engine.Register(0, "Menu", Menu);
		Engine.Register(1, "Loading", () => Make("Loading", null).AddComponent<loading>());
		Engine.Register(2, "Game", Game);
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	static GameObject Make(string name, Vector3 position, string tag)
	{
		GameObject o = Make(name, null);
		o.transform.position = position;
		o.tag = tag;
		return o;
	}

	static GameObject Hidden(GameObject o)
	{
		// Clears only this object's own flag; its children become inactive in the hierarchy too,
		// so GameObject.Find and the frame calls skip them.
		o.SetActive(false);
		return o;
	}

	static GameObject Button(string name, GameObject parent, Action click)
	{
		GameObject o = Make(name, parent);
		// onClick is a delegate, so further handlers can be chained on, and Program.Click runs
		// them in the order added.
		o.AddComponent<Button>().onClick += click;
		return o;
	}

	static void Menu()
	{
		GameObject canvas = Make("Canvas", null);
		Animator animator = canvas.AddComponent<Animator>();
		GameObject pleaseWait = Make("PleaseWait", canvas);
		GameObject mainMenu = Make("MainMenu", canvas);
		GameObject selection = Hidden(Make("Selection", canvas));
		// Playing SelectionAnim shows Selection and hides MainMenu, and MainMenuAnim does the
		// reverse; CanvasMenu and LevelSelection share this one animator.
		animator.Shows("MainMenuAnim", mainMenu);
		animator.Shows("SelectionAnim", selection);

		CanvasMenu menu = mainMenu.AddComponent<CanvasMenu>();
		menu.mainMenuAnim = animator;
		menu.pleaseWait = pleaseWait;
		// Every main-menu button, the help and exit ones included, sits directly under MainMenu,
		// so each can be clicked whenever MainMenu is active.
		Button("btnPlay", mainMenu, menu.Play);
		Button("btnHelp", mainMenu, menu.Help);
		Button("btnCloseHelp", mainMenu, menu.CloseHelp);
		Button("btnMoreFun", mainMenu, menu.MoreFun);
		Button("btnRate", mainMenu, menu.Rate);
		Button("btnLater", mainMenu, menu.Later);
		Button("btnExit", mainMenu, menu.Exit);
		Button("btnYes", mainMenu, menu.YesExit);
		Button("btnNo", mainMenu, menu.NoExit);

		LevelSelection levels = selection.AddComponent<LevelSelection>();
		levels.mainMenuAnim = animator;
		levels.lockSprite = new Sprite { name = "Lock" };
		Button("btnBack", selection, menu.btnBackToMenu);
		// Level button i runs saveLevel[i] and then loadLevel[i]: clicking Level1 calls menu._1
		// before levels.Level1.
		Action[] saveLevel = { menu._1, menu._2, menu._3, menu._4, menu._5 };
		Action[] loadLevel = { levels.Level1, levels.Level2, levels.Level3, levels.Level4, levels.Level5 };
		for (int i = 0; i < 5; i++)
		{
			GameObject level = Button("Level" + (i + 1), selection, saveLevel[i]);
			Button button = level.GetComponent<Button>();
			button.onClick += loadLevel[i];
			Make("Image", level).AddComponent<Image>();
			// selectionButtons is in level order, with index 0 holding Level1.
			levels.selectionButtons.Add(button);
		}
	}

	/// <summary>
	/// Level i puts the truck spawn at (30i, 0, 0), the excavator spawn at (30i, 0, 15) and its
	/// place at (30i, 0, 60); level 3 gives x = 90 for all three.
	/// </summary>
	static void Game()
	{
		GameManager manager = Make("GameManager", null).AddComponent<GameManager>();
		LevelManager levels = Make("LevelManager", null).AddComponent<LevelManager>();
		for (int i = 1; i <= 5; i++)
		{
			levels.truckSpawns.Add(Make("TruckSpawn" + i, new Vector3(30 * i, 0, 0), "Untagged").transform);
			levels.playerSpawns.Add(Make("ExcavatorSpawn" + i, new Vector3(30 * i, 0, 15), "Untagged").transform);
		}
		Make("txtTimer", null).AddComponent<Text>();
		Make("Car Camera Rig", null).AddComponent<AutoCam>();
		Make("Start", null);
		manager.storyTeller = Make("StoryTeller", null);

		GameObject hud = Make("CarTiltControlWithButtons", null);
		hud.AddComponent<Animator>();
		// All HUD buttons are children of one object, so hiding it hides every one of them.
		Button("btnPaused", hud, manager.Paused);
		Button("btnContinue", hud, manager.Continue);
		Button("btnMenu", hud, manager.btnMenu);
		Button("btnRetry", hud, manager.btnRetry);
		manager.btnNext = Button("btnNext", hud, manager.btnNextLevel);
		Button("btnTruck", hud, manager.Truck);
		Button("btnExcavator", hud, manager.Excavator);
		manager.ControlsExcavator = Make("ControlsExcavator", hud);
		Make("SteerExcavator", manager.ControlsExcavator).AddComponent<Scrollbar>();
		manager.ControlsTruck = Make("ControlsTruck", hud);
		Make("SteerTruck", manager.ControlsTruck).AddComponent<Scrollbar>();
		// UnloadHere starts hidden and is handed to the truck's TaskCheckTrigger.
		GameObject unloadHere = Hidden(Make("UnloadHere", hud));

		GameObject excavator = Make("PlayerExcavator", null);
		excavator.AddComponent<CarUserControl>();
		// Both vehicles get a child named CamTarget; Program.Find returns the excavator's, which
		// is made first.
		Make("CamTarget", excavator);
		GameObject bucket = Make("Bucket", excavator);
		bucket.AddComponent<Collider>();
		SandPicker picker = bucket.AddComponent<SandPicker>();
		picker.sandInExcavator = Hidden(Make("SandInBucket", bucket));

		GameObject truck = Make("PlayerTruck", null);
		truck.AddComponent<CarUserControl>();
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Collider>();
		TruckControl truckControl = truck.AddComponent<TruckControl>();
		truck.AddComponent<TaskCheckTrigger>().unloadHere = unloadHere;
		truck.AddComponent<TruckUnloader>();
		Make("CamTarget", truck);
		Make("_sandReceiver", truck).AddComponent<Collider>();
		GameObject trailer = Make("Trailer", truck);
		truckControl.trailer = trailer.transform;
		truckControl.door = Make("Door", trailer).transform;
		truckControl.maxTrailer = 45;
		truckControl.maxDoor = 90;
		truckControl.trailerClip = new AudioClip { name = "Trailer" };
		// Sand1 to Sand3 start hidden under the trailer, each with a collider, and the picker
		// holds their transforms in that order.
		for (int i = 1; i <= 3; i++)
		{
			GameObject sand = Hidden(Make("Sand" + i, trailer));
			sand.AddComponent<Collider>();
			sand.AddComponent<SandTruck>();
			picker.sandInTrailer.Add(sand.transform);
		}
		manager.endArrow = new GameObject[5];
		for (int i = 0; i < 5; i++)
			manager.endArrow[i] = Hidden(Make("Arrow" + (i + 1), truck));
		manager.excavator = excavator.transform;
		manager.truck = truck.transform;

		// The only object tagged "sand", a single pile for every level.
		Make("SandPile", new Vector3(0, 0, 30), "sand").AddComponent<Collider>();
		for (int i = 1; i <= 5; i++)
		{
			// Each place and its Circle child carry their own tag and collider, so the enter
			// command can touch the truck with either; every Circle has the same name, so Find
			// gives Place1's.
			GameObject place = Make("Place" + i, new Vector3(30 * i, 0, 60), "sandUnloading");
			place.AddComponent<Collider>();
			GameObject circle = Make("Circle", place);
			circle.tag = "sandInCircle";
			circle.AddComponent<Collider>();
			levels.placingSpawns.Add(place.transform);
			// Arrow i points at Place i+1, in the same order as levels.placingSpawns.
			manager.endArrow[i - 1].AddComponent<DirectionalArrow>().target = place.transform;
		}

		GameObject water = Make("Water", null);
		water.AddComponent<Renderer>();
		water.AddComponent<MoveTextureUV>();
		// The worker starts at (0, 0, -50) and patrols three corners around it.
		GameObject worker = Make("Worker", new Vector3(0, 0, -50), "Untagged");
		worker.AddComponent<CharacterController>();
		WayPoint patrol = worker.AddComponent<WayPoint>();
		patrol.pauseDuration = 1;
		patrol.waypoint = new Transform[3];
		Vector3[] corners = { new Vector3(5, 0, -45), new Vector3(5, 0, -55), new Vector3(-5, 0, -55) };
		for (int i = 0; i < 3; i++)
		{
			patrol.waypoint[i] = Make("WP" + (i + 1), corners[i], "Untagged").transform;
			// Color32 with r and a at 255 converts to RGBA(1.00, 0.00, 0.00, 1.00), a red.
			patrol.waypoint[i].gameObject.AddComponent<WaypointEditor>().col = new Color32 { r = 255, a = 255 };
		}
	}
}
