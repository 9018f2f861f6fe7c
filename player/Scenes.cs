// The game's three scenes, built in code in the place of Unity's scene files: the objects, names, child order and fields that the scripts look up.
using System;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
	/// <summary>
	/// Creates the object under parent, or at the root when parent is null, and puts it at the
	/// parent's origin.
	/// </summary>
	static GameObject Add (Transform parent, string name, params Type[] components)
	{
		GameObject o = new GameObject (name, components);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3 ();
		return o;
	}

	/// <summary>
	/// Sets local position, uniform scale and a turn about the y axis only; it returns the object
	/// so calls can nest.
	/// </summary>
	static GameObject Place (GameObject o, float x, float y, float z, float size = 1, float turn = 0)
	{
		o.transform.localPosition = new Vector3 (x, y, z);
		o.transform.localScale = new Vector3 (size, size, size);
		o.transform.localRotation = Quaternion.Euler (0, turn, 0);
		return o;
	}

	/// <summary>
	/// Deactivation also hides every child in the hierarchy until the object is shown again.
	/// </summary>
	static GameObject Off (GameObject o)
	{
		o.SetActive (false);
		return o;
	}

	/// <summary>
	/// Sprites load from Resources by path; with no path the image has no sprite, and Player.Show
	/// then prints no sprite name for it.
	/// </summary>
	static GameObject Image (Transform parent, string name, string sprite = null)
	{
		GameObject o = Add (parent, name, typeof(RectTransform), typeof(Image));
		o.GetComponent<Image> ().sprite = sprite == null ? null : Resources.Load<Sprite> (sprite);
		return o;
	}

	/// <summary>
	/// A button is an image with a Button added, so Player.Show marks it [button].
	/// </summary>
	static GameObject Button (Transform parent, string name, string sprite = null)
	{
		GameObject o = Image (parent, name, sprite);
		o.AddComponent<Button> ();
		return o;
	}

	static Text Text (Transform parent, string name)
	{
		return Add (parent, name, typeof(RectTransform), typeof(Text)).GetComponent<Text> ();
	}

	/// <summary>
	/// Makes a root object with the given components and T added last, and returns its T.
	/// </summary>
	static T With<T> (string name, params Type[] components) where T : Component
	{
		return Add (null, name, components.Append (typeof(T)).ToArray ()).GetComponent<T> ();
	}

	/// <summary>
	/// Canvas and menu objects are roots; the menu's fields get the buttons, and the exit dialog
	/// starts hidden along with its Yes and No children.
	/// </summary>
	public static void MainMenu ()
	{
		Transform canvas = Add (null, "Canvas").transform;
		MainMenu menu = With<MainMenu> ("MainMenu");
		menu.playButton = Button (canvas, "Play").GetComponent<Button> ();
		menu.moreAppsButton = Button (canvas, "MoreApps").GetComponent<Button> ();
		menu.removeAds = Button (canvas, "RemoveAds");
		menu.exitDialog = Off (Image (canvas, "ExitDialog"));
		Button (menu.exitDialog.transform, "Yes");
		Button (menu.exitDialog.transform, "No");
	}

	public static void LevelSelection ()
	{
		Transform canvas = Add (null, "Canvas").transform;
		// Twelve level buttons named 1 to 12, button 3 using sprite 2D/Buttons/3_1, each with a
		// Lock image as its child.
		for (int i = 1; i <= 12; i++)
			Image (Button (canvas, i.ToString (), "2D/Buttons/" + i + "_1").transform, "Lock", "2D/Buttons/Lock");
		Image (canvas, "Image");
		Button (canvas, "Back");
		Button (canvas, "Select");
		// The Loading image starts hidden and is handed to the LevelSelection script.
		With<LevelSelection> ("LevelSelection").loading = Off (Image (canvas, "Loading"));
	}

	public static void GamePlay ()
	{
		Transform canvas = Add (null, "Canvas").transform;
		// The level-end dialog starts hidden, and with it its title, frame and three buttons.
		GameObject gameEnd = Off (Image (canvas, "GameEnd"));
		Image (gameEnd.transform, "Title", "2D/Dialogs/LevelComplete");
		Button (gameEnd.transform, "Home");
		Image (gameEnd.transform, "Frame");
		Button (gameEnd.transform, "Restart");
		Button (gameEnd.transform, "Next");
		GameObject objective = Image (canvas, "ObjectiveDialog");
		Text currentTask = Text (Image (objective.transform, "CurrentTask").transform, "CurrentTaskText");
		Text nextTask = Text (Image (objective.transform, "NextTask").transform, "NextTaskText");
		GameObject timeBar = Image (canvas, "TimeBar");
		// TimeCounter is added to TimeBar and given the bar's Time text.
		timeBar.AddComponent<TimeCounter> ().timeText = Text (timeBar.transform, "Time");
		GameObject pause = Button (canvas, "Pause");
		GameObject pauseDialog = Off (Image (canvas, "PauseDialog"));
		foreach (string name in new[] { "Resume", "Restart", "Home" })
			Button (pauseDialog.transform, name);
		GameObject joystick = Image (canvas, "Joystick");
		joystick.AddComponent<SimpleJoystick> ();
		GameObject killCount = Off (Image (canvas, "KillCount", "2D/GamePlay/DuckBar"));
		Text (killCount.transform, "Count");
		GameObject fire = Off (Button (canvas, "Fire"));
		GameObject removeAds = Button (canvas, "RemoveAds");
		GameObject black = Off (Image (canvas, "Black"));
		// These ten hidden canvas buttons are used by index below, in list order: 0
		// SharpenAxeButton, 3 MilkButton, 4 MilkingBar, 5 PlowingButton, 9 HorseLeaving.
		GameObject[] buttons = new[] { "SharpenAxeButton", "CutLogsButton", "MilkingButton", "MilkButton", "MilkingBar", "PlowingButton", "SeedingButton",
			"LoadingButton", "FishingButton", "HorseLeaving" }.Select (name => Off (Button (canvas, name))).ToArray ();
		// MilkingBar gets a Milk image with zero height scale.
		Image (buttons [4].transform, "Milk").transform.localScale = new Vector3 (1, 0, 1);

		Transform levels = Add (null, "Levels").transform;
		// Level1 to Level12 sit under Levels and start hidden; level[i - 1] is Level i.
		Transform[] level = Enumerable.Range (1, 12).Select (i => Off (Add (levels, "Level" + i)).transform).ToArray ();
		// Each task is a hidden child of its level; Levels and every level sit at the origin, so
		// x, y and z here are world coordinates.
		Func<int, string, float, float, float, GameObject> task = (i, name, x, y, z) => Place (Off (Add (level [i - 1], name)), x, y, z);
		// A DriveCart task at (740, 10, 225) holding a Cyclone box collider scaled 4.
		Func<int, GameObject> driveCart = i => Place (Add (task (i, "DriveCart", 740, 10, 225).transform, "Cyclone", typeof(BoxCollider)), 0, 0, 0, 4);
		task (1, "SharpenAxe", 254, 21.65f, 141.8f);
		task (1, "CutLogs", 252.4f, 21.65f, 150);
		task (2, "Milking", 670, 9.9f, 192);
		task (2, "LoadMilk", 690, 10, 205);
		driveCart (2);
		task (3, "Plowing", 307, 10, 297);
		task (3, "Seeding", 307, 10, 304);
		task (3, "Watering", 307, 10, 307);
		// The HorseRiding button is a child of level 4's Riding task, so it shows only while that
		// task and its level are active.
		GameObject horseRiding = Button (task (4, "Riding", 307, 10, 270).transform, "HorseRiding");
		task (4, "Harvesting", 307, 10, 307);
		task (4, "LoadWheat", 307, 10, 320);
		driveCart (4);
		task (5, "Ducks", 300, 8, 421);
		task (5, "Eagle", 320, 20, 440);
		task (6, "Fishing1", 262, 11, 222);
		task (6, "Fishing2", 262, 11, 210);
		task (7, "Thieves", 500, 2, 420);
		task (8, "Goats", 600, 2, 421);
		task (9, "LoadBarrels", 690, 10, 205);
		driveCart (9);
		task (10, "LoadHay", 690, 10, 205);
		driveCart (10);
		task (11, "CaptureBull", 510, 10, 260);
		driveCart (12);

		// One root object carries GameControls, GameObjectives and ObjectiveStatus, whose fields
		// are set at the end.
		GameObject game = Add (null, "GameControls", typeof(GameControls), typeof(GameObjectives), typeof(ObjectiveStatus));
		Add (null, "Arrow", typeof(DirectionalArrow));

		Farmer farmer = With<Farmer> ("Farmer", typeof(Animator), typeof(NPC), typeof(LocomotionPlayer), typeof(CharacterController), typeof(AudioSource),
			typeof(AudioListener));
		farmer.gameObject.AddComponent<FarmerLocation> ();
		farmer.gameObject.AddComponent<HarvestCrops> ();
		farmer.gameObject.AddComponent<IKControl> ();
		GameObject axe = Off (Add (farmer.transform, "Axe"));
		Add (farmer.transform, "Model");
		// The tool sits half a unit ahead of the farmer at scale 2, hidden and with its collider
		// disabled.
		GameObject tool = Place (Off (Add (farmer.transform, "Tool", typeof(BoxCollider), typeof(ToolCollision))), 0, 0, 0.5f, 2);
		tool.GetComponent<BoxCollider> ().enabled = false;
		GameObject pole = Off (Add (farmer.transform, "FishingPole"));
		Add (farmer.transform, "LeftHand");
		Add (farmer.transform, "RightHand");
		Place (Add (farmer.transform, "Camera", typeof(MouseOrbitImproved)), 0, 2, -4);
		Transform locations = Add (null, "Locations").transform;
		// Row k - 1 is the position of Start k, so Start2 is at (660, 9.9, 192).
		float[,] spots = { { 240, 21.65f, 141.8f }, { 660, 9.9f, 192 }, { 307, 10, 290 }, { 307, 10, 270 }, { 300, 2, 400 }, { 255, 11, 216 },
			{ 500, 2, 400 }, { 600, 2, 400 }, { 680, 10, 200 }, { 680, 10, 200 }, { 500, 10, 250 }, { 701.15f, 10, 225 } };
		for (int i = 0; i < 12; i++)
			Place (Add (locations, "Start" + (i + 1)), spots [i, 0], spots [i, 1], spots [i, 2]);

		GameObject plowLand = Place (Off (Add (null, "PlowLand")), 300, 10, 300);
		// Indexes 0 to 63 build an 8 by 8 grid of plots 2 units apart, so plot 10 sits at x 4, z
		// 2; 64 to 67 build four field boundaries at x, z of (7, -3), (7, 17), (-3, 7) and (17,
		// 7); 68 builds the hidden Rain.
		for (int i = 0; i < 69; i++) {
			if (i < 64) {
				Transform plot = Place (Add (plowLand.transform, "Plot"), i % 8 * 2, 0, i / 8 * 2).transform;
				GameObject plane = Place (Add (plot, "Plane", typeof(MeshRenderer), typeof(BoxCollider)), 0, 0, 0, 44);
				plane.GetComponent<MeshRenderer> ().material = new Material { name = "Soil" };
				// Seven plots get a hidden SeedPoint and a Seeds particle system on their plane.
				if (new[] { 8, 10, 12, 14, 26, 28, 30 }.Contains (i)) {
					Off (Add (plane.transform, "SeedPoint", typeof(BoxCollider)));
					Add (plane.transform, "Seeds", typeof(ParticleSystem));
				}
				// Every plot holds a hidden Corn tagged Crop.
				Place (Off (Add (plot, "Corn", typeof(BoxCollider))), 0, 0, 0, 44).tag = "Crop";
			} else if (i < 68)
				Place (Add (plowLand.transform, "FieldBoundary", typeof(BoxCollider)), i < 66 ? 7 : (i - 66) * 20 - 3, 0, i < 66 ? (i - 64) * 20 - 3 : 7, 2);
			else
				Off (Add (plowLand.transform, "Rain"));
		}

		Place (Add (null, "Box006", typeof(BoxCollider)), 254, 21.65f, 141.8f);
		Place (Add (null, "LogCollider", typeof(BoxCollider)), 252.4f, 21.65f, 150, 2);
		GameObject logs = Place (Add (null, "Logs"), 252.4f, 21.65f, 150.5f);
		Transform log = Add (logs.transform, "Log").transform;
		// Three log pieces at x -0.3, 0 and 0.3 inside Log, each tagged Log.
		for (int i = -1; i <= 1; i++)
			Place (Add (log, "LogPiece", typeof(Rigidbody), typeof(BoxCollider)), i * 0.3f, 0, 0, 0.6f).tag = "Log";
		Place (Add (Place (Add (null, "CowStall"), 670, 9.9f, 192).transform, "cow", typeof(BoxCollider)), 0, 0, 0, 1.4f);
		// MilkDrums, barells and hay all use this helper, so they share one hidden spot at (690,
		// 10, 205).
		Func<string, GameObject> pickup = name => Place (Off (Add (null, name, typeof(BoxCollider))), 690, 10, 205);
		GameObject milkDrums = pickup ("MilkDrums");
		GameObject wheat = Place (Add (null, "Wheat"), 307, 10, 320);
		// Two hidden wheat bundles, the second 2 units along x from the first.
		GameObject[] bundles = { Off (Add (wheat.transform, "WheatBundle", typeof(BoxCollider))), Place (Off (Add (wheat.transform, "WheatBundle", typeof(BoxCollider))), 2, 0, 0) };
		GameObject barells = pickup ("barells");
		GameObject hay = pickup ("hay");
		// The cart starts hidden; HorseControl on the horse moves its parent, which is this cart,
		// and starts disabled.
		GameObject horseCart = Place (Off (Add (null, "HorseCart")), 705, 10, 225);
		// Cart loads are hidden children of the cart.
		Func<string, GameObject> inCart = name => Off (Add (horseCart.transform, name));
		GameObject horse = Place (Add (horseCart.transform, "Horse", typeof(HorseControl), typeof(HorseCollision), typeof(BoxCollider)), 0, 0, 0, 2);
		horse.GetComponent<HorseControl> ().enabled = false;
		Add (horseCart.transform, "Cart");
		inCart ("WheatRack");
		farmer.cartFarmer = inCart ("CartFarmer");
		farmer.cartMilk = inCart ("CartMilk");
		farmer.cartWheat = inCart ("CartWheat");
		farmer.cartBarells = inCart ("CartBarells");
		farmer.cartHay = inCart ("CartHay");
		farmer.cartStuff = inCart ("CartStuff");
		// CartCamera rides with the cart and has its SmoothFollow target set to the horse.
		Place (Add (horseCart.transform, "CartCamera", typeof(SmoothFollow)), 0, 5, -10).GetComponent<SmoothFollow> ().target = horse.transform;
		Place (Add (null, "FishingPoint1", typeof(BoxCollider)), 262, 11, 222, 2);
		Place (Add (null, "FishingPoint2", typeof(BoxCollider)), 262, 11, 210, 2);
		GameObject bull = Place (Off (Add (null, "Bull", typeof(hoMove), typeof(Animation), typeof(BoxCollider))), 510, 10, 260, 2);
		// The bull's four waypoints trace a 20-unit square that ends back at its own spot.
		bull.GetComponent<hoMove> ().waypoints = new[] { new Vector3 (530, 10, 260), new Vector3 (530, 10, 280), new Vector3 (510, 10, 280), new Vector3 (510, 10, 260) };
		GameObject fps = Add (null, "FPS");
		// Location5, Location7 and Location8 sit at x 300, 500 and 600, z 400, turned 180 degrees.
		foreach (int i in new[] { 5, 7, 8 })
			Place (Add (null, "Location" + i), i * 100 - 200, 2, 400, 1, 180);
		// Targets are hidden box colliders at scale 1.5 tagged Target.
		Func<string, float, float, float, GameObject> target = (name, x, y, z) => {
			GameObject o = Place (Off (Add (null, name, typeof(BoxCollider))), x, y, z, 1.5f);
			o.tag = "Target";
			return o;
		};

		GameControls controls = game.GetComponent<GameControls> ();
		controls.pauseDialog = pauseDialog;
		controls.farmer = farmer;
		controls.horseRiding = horseRiding;
		// Indexes into buttons: 9 is HorseLeaving, 3 MilkButton, 4 MilkingBar.
		controls.horseLeaving = buttons [9];
		controls.milkingButton = buttons [3];
		controls.milkingBar = buttons [4];
		controls.fps = fps;
		controls.fireButton = fire;
		controls.killCount = killCount;
		// Duck, thief and goat targets line up around the Ducks, Thieves and Goats task spots.
		controls.ducks = new[] { target ("Duck1", 295, 8, 420), target ("Duck2", 300, 8, 422), target ("Duck3", 306, 8, 419) };
		controls.thieves = new[] { target ("Thief1", 495, 2, 420), target ("Thief2", 505, 2, 420) };
		controls.goats = new[] { target ("Goat1", 588, 2, 420), target ("Goat2", 596, 2, 422), target ("Goat3", 604, 2, 421), target ("Goat4", 612, 2, 420) };
		controls.removeAds = removeAds;
		GameObjectives objectives = game.GetComponent<GameObjectives> ();
		objectives.gameEnd = gameEnd;
		// The eagle is one more target, at the Eagle task's spot.
		objectives.eagle = target ("EagleBird", 320, 20, 440);
		objectives.killCountBar = killCount;
		objectives.timeBar = timeBar;
		ObjectiveStatus status = game.GetComponent<ObjectiveStatus> ();
		status.objectiveDialog = objective;
		status.currentTask = currentTask;
		status.nextTask = nextTask;
		status.timeBar = timeBar;
		status.pause = pause;
		status.joyStick = joystick;

		farmer.objective = objective;
		farmer.joyStick = joystick;
		// Farmer takes buttons 0 to 3 and 5 to 8; MilkButton at 3 is shared with GameControls, and
		// 4 and 9 go only there.
		farmer.sharpenAxe = buttons [0];
		farmer.cutLogs = buttons [1];
		farmer.milking = buttons [2];
		farmer.milkingAnimation = buttons [3];
		farmer.plowing = buttons [5];
		farmer.seeding = buttons [6];
		farmer.loading = buttons [7];
		farmer.fishing = buttons [8];
		// Animator controllers exist here only as names: Farmer, SharpenAxe and Fishing.
		farmer.farmerAnimatorControllers = new[] { "Farmer", "SharpenAxe", "Fishing" }.Select (name => new RuntimeAnimatorController { name = name }).ToArray ();
		farmer.farmerAxe = new[] { axe };
		farmer.farmerTool = tool;
		farmer.farmerPole = pole;
		farmer.pickupMilk = milkDrums;
		farmer.pickupWheat = wheat;
		farmer.pickupBarells = barells;
		farmer.pickupHay = hay;
		farmer.horseCart = horseCart;
		farmer.bull = bull;
		farmer.seedingMaterial = new Material { name = "Seeded" };
		farmer.black = black;
		FarmerLocation location = farmer.GetComponent<FarmerLocation> ();
		location.locations = locations;
		location.plowLand = plowLand;
		HarvestCrops harvest = farmer.GetComponent<HarvestCrops> ();
		harvest.bundles = bundles;
		harvest.horseCart = horseCart;
		harvest.gameControls = controls;
		ToolCollision toolCollision = tool.GetComponent<ToolCollision> ();
		toolCollision.logs = logs;
		// ToolCollision gets the same logs, plot field, and plowing and seeding buttons that the
		// farmer uses.
		toolCollision.plowLand = plowLand.transform;
		toolCollision.material = new Material { name = "Untitled" };
		toolCollision.plowing = buttons [5];
		toolCollision.seeding = buttons [6];
	}
}
