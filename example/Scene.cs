/*
 * Builds the game's whole object tree in code, from the rider prefab and ramps to every UI screen,
 * and wires components to each other through their public fields. Every object is reached by a
 * slash path. Make creates missing objects on demand and caches them by path, so a path named in
 * two places always yields the same object. Helpers layered on Make (Get, Label, Box, Body) add a
 * component only when it is absent, so builders can touch the same object repeatedly. Build must
 * clear the cache together with the engine, and BuildUI hides the non-menu screens only after
 * their contents exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds in code what the Unity scene held: the scripts' objects, tags, prefabs and inspector values, with
/// placeholder art (empty textures and materials, silent clips with lengths).
/// </summary>
public static class Scene
{
	/// <summary>
	/// Keyed by the full path, not the object name, so "UI/InGame/Money" and "UI/Garage/Money" are
	/// separate objects.
	/// </summary>
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	/// <summary>Each level's rider spawn (x, y) and finish x, as LevelData places them; the camera paths run between them.</summary>
	static readonly float[,] levelSpots = {
		{ -94, 7.7f, 16 }, { -94, 7.7f, 18 }, { -94, 7.7f, 45 }, { -94.5f, 8, 48 }, { -89, 8.2f, 44 },
		{ -89, 8.2f, 45 }, { -86, 8.2f, 37 }, { -96, 8.2f, 57 }, { -87, 18, 47.5f }, { -98, 18, 81 },
		{ -98, 17, 68 }, { -98, 17, 71 }, { -120, 16, 64 }, { -108, 17.25f, 76 }, { -118, 14, 87 },
		{ -120, 18, 100 }, { -123, 20.5f, 97 }, { -118, 20.5f, 80 }, { -134, 24, 92 }, { -145, 26, 120 } };

	/// <summary>The object at a path such as "UI/MainMenu/Play", made (with its parents) if it isn't there yet, with these components.</summary>
	public static GameObject Make(string path, params Type[] components)
	{
		GameObject go;
		if (!made.TryGetValue(path, out go))
		{
			// For "UI/MainMenu/Play", slash is 11, the object is named "Play", and the recursive
			// call makes "UI/MainMenu", which in turn makes "UI". A root path has slash -1, so it
			// keeps the whole string as its name and gets no parent.
			int slash = path.LastIndexOf('/');
			go = new GameObject(path.Substring(slash + 1));
			if (slash >= 0) go.transform.parent = Make(path.Substring(0, slash)).transform;
			// The path is cached only after its parents exist, so a later call with any prefix of
			// this path reuses them.
			made[path] = go;
		}
		// Components are added on every call, even to a cached object, so passing the same type
		// twice adds two; callers that may revisit an object use Get instead.
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// Adds T only when GetComponent finds none, so any number of Get calls on one path share a
	/// single component.
	/// </summary>
	static T Get<T>(string path) where T : Component { return Make(path).GetComponent<T>() ?? (T)Make(path, typeof(T)).GetComponent(typeof(T)); }

	/// <summary>
	/// Empty text is meaningful: Program.Screens skips labels whose text is "", so these act as
	/// blanks until something fills them.
	/// </summary>
	static UILabel Label(string path, string text)
	{
		UILabel label = Get<UILabel>(path);
		label.text = text;
		return label;
	}

	static GameObject Tagged(string path, string tag, params Type[] components)
	{
		GameObject go = Make(path, components);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Uses AddComponent directly rather than Get, so each call adds one more AudioSource to the
	/// same object; BuildSound puts 17 on "Sound" (two music sources plus three sets of five).
	/// </summary>
	static AudioSource Sound(GameObject on, float length, bool loop)
	{
		AudioSource source = (AudioSource)on.AddComponent(typeof(AudioSource));
		source.clip = new AudioClip { length = length };
		source.loop = loop;
		return source;
	}

	/// <summary>
	/// Reuses any collider already on the path, so calling this after Body resizes that body's
	/// collider instead of adding a second one.
	/// </summary>
	static BoxCollider Box(string path, string tag, bool trigger, Vector3 size)
	{
		BoxCollider box = Get<BoxCollider>(path);
		box.gameObject.tag = tag;
		box.isTrigger = trigger;
		box.size = size;
		return box;
	}

	/// <summary>
	/// Also guarantees a BoxCollider with default settings, which BuildRider then resizes for the
	/// wheels.
	/// </summary>
	static Rigidbody Body(string path, bool kinematic)
	{
		Rigidbody body = Get<Rigidbody>(path);
		body.isKinematic = kinematic;
		Get<BoxCollider>(path);
		return body;
	}

	/// <summary>
	/// Keeps the order of the paths, so array index i is the object for paths[i].
	/// </summary>
	static GameObject[] Objects(params string[] paths) { return System.Array.ConvertAll(paths, p => Make(p)); }

	/// <summary>Clears the engine and builds the scene; the first Engine.Frame() starts it.</summary>
	public static void Build()
	{
		// The cache is cleared right after the engine, so a second Build cannot hand out objects
		// from the earlier scene through stale paths.
		Engine.Clear();
		made.Clear();
		Tagged("Cake", "Cake", typeof(PlayerPrefsData), typeof(CakeFactory), typeof(LevelData));
		BuildSound();
		Tagged("GameController", "GameController", typeof(TouchZone), typeof(LevelLoader));
		Tagged("MainCamera", "MainCamera", typeof(Camera), typeof(SmoothFollow));
		Make("CameraLust", typeof(CameraLust));
		Make("ObstacleHolder");
		// The background gets the camera's transform as its target; the camera is made just above,
		// though Make would create it here anyway.
		Make("Background", typeof(CameraFollow2D)).GetComponent<CameraFollow2D>().target = Make("MainCamera").transform;
		BuildFinish();
		BuildPaths();
		BuildScenery();
		// The stunt machines exist before BuildUI hands them to TouchZone.stunts.
		Make("Stunts/Machine1");
		Make("Stunts/Machine2");
		BuildPrefabs();
		BuildUI();
		WireCake();
	}

	static void BuildSound()
	{
		// Each bike sound loops except index 0, which is a one-second clip; the others are two
		// seconds long.
		GameObject go = Tagged("Sound", "Sound", typeof(SoundControl));
		SoundControl sound = go.GetComponent<SoundControl>();
		sound.menuBGM = Sound(go, 30, true);
		sound.gameBGM = Sound(go, 30, true);
		sound.menuSounds = new AudioSource[5];
		sound.otherSounds = new AudioSource[5];
		sound.bikeSounds = new AudioSource[5];
		for (int i = 0; i < 5; i++)
		{
			sound.menuSounds[i] = Sound(go, 0.5f, false);
			sound.otherSounds[i] = Sound(go, 1.5f, false);
			// Bike: 0 start, 1 idle, 2 engine, 3 screech, 4 coast.
			sound.bikeSounds[i] = Sound(go, i == 0 ? 1 : 2, i != 0);
		}
	}

	static void BuildFinish()
	{
		// The two firework children start inactive, and FireworksStarter switches every child on
		// or off together.
		Make("FinishPoint/FireworksParent", typeof(FireworksStarter));
		for (int i = 0; i < 2; i++) Make("FinishPoint/FireworksParent/Firework" + i).SetActive(false);
		Box("FinishPoint/Finish", "Finish", true, new Vector3(2, 20, 4));
		// The barrel stack is both tagged and given a trigger box; Box reuses this object and sets
		// the same tag again.
		GameObject barrels = Tagged("FinishPoint/FinishBarrel", "FinishBarrel", typeof(Barrel_Finish));
		barrels.transform.localPosition = new Vector3(6, 1, 0);
		Box("FinishPoint/FinishBarrel", "FinishBarrel", true, new Vector3(2, 3, 2));
		// Stacks Barrel0 to Barrel2 at local heights 0, 1 and 2 above the stack; these are the
		// local positions and rotations Barrel_Finish records and restores.
		for (int i = 0; i < 3; i++) Make("FinishPoint/FinishBarrel/Barrel" + i).transform.localPosition = new Vector3(0, i, 0);
		Box("FinishPoint/Bonus", "Bonus", true, new Vector3(4, 4, 4));
	}

	static void BuildPaths()
	{
		// All 40 paths sit as components on one object and are told apart only by pathName.
		GameObject go = Make("Paths");
		for (int n = 0; n < 20; n++)
		{
			// Level 0 gives spawn (-94, 7.7, 0) and finish (16, 5, 0); every finish point uses
			// height 5, not a value from the table.
			Vector3 spawn = new Vector3(levelSpots[n, 0], levelSpots[n, 1], 0), finish = new Vector3(levelSpots[n, 2], 5, 0);
			// "PathN" runs from finish back to spawn, while "PathScrollN" runs the other way over
			// the same two nodes.
			iTweenPath sweep = (iTweenPath)go.AddComponent(typeof(iTweenPath)), scroll = (iTweenPath)go.AddComponent(typeof(iTweenPath));
			sweep.pathName = "Path" + n;
			sweep.nodes.AddRange(new[] { finish, spawn });
			scroll.pathName = "PathScroll" + n;
			scroll.nodes.AddRange(new[] { spawn, finish });
		}
	}

	static void BuildScenery()
	{
		// A single material instance is shared by both trees rather than each getting its own
		// copy.
		Material shared = new Material();
		Make("Scenery", typeof(CombineChildren));
		for (int i = 0; i < 2; i++)
		{
			GameObject tree = Make("Scenery/Tree" + i, typeof(MeshFilter), typeof(MeshRenderer));
			tree.transform.localPosition = new Vector3(i * 10, 0, 5);
			// Each mesh is one triangle of three vertices, placed under the CombineChildren object
			// at x 0 and x 10.
			Mesh quad = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.right } };
			quad.triangles = new[] { 0, 1, 2 };
			tree.GetComponent<MeshFilter>().sharedMesh = quad;
			tree.GetComponent<MeshRenderer>().material = shared;
		}
	}

	static void BuildPrefabs()
	{
		// Hiding the Prefabs root leaves every part built under it inactive in the hierarchy.
		Make("Prefabs").SetActive(false);
		BuildRider();
		string[] roomParts = { "ColliderCam", "Ramp_Main", "Ramp_Ext1", "Ramp_Ext2", "Fire_Cylinder_L", "Fire_Cylinder_R", "Box" };
		string[] normalParts = { "ColliderCam", "PerfectColliderMain", "PerfectColliderExt", "Ramp_Main", "Ramp_Ext", "Fire_Cylinder_L", "Fire_Cylinder_R" };
		foreach (string part in roomParts) Make("Prefabs/RampRoom/" + part);
		foreach (string part in normalParts) Make("Prefabs/RampNormal/" + part);
		foreach (string ramp in new[] { "RampRoom", "RampNormal" })
		{
			// Both ramp kinds get a camera-change trigger and a solid ground box.
			Box("Prefabs/" + ramp + "/ColliderCam", "CameraChange", true, new Vector3(2, 10, 4));
			Box("Prefabs/" + ramp + "/Ramp_Main", "Ground", false, new Vector3(10, 1, 4));
		}
		// Only RampNormal gets the two PerfectLanding triggers; RampRoom has none.
		Box("Prefabs/RampNormal/PerfectColliderMain", "PerfectLanding", true, new Vector3(4, 2, 4));
		Box("Prefabs/RampNormal/PerfectColliderExt", "PerfectLanding", true, new Vector3(4, 2, 4));
		for (int i = 0; i < 11; i++)
		{
			string path = "Prefabs/Obstacle" + i;
			// Obstacle10 is a Star trigger, Obstacle4 an untagged trigger, and the other nine are
			// solid, untagged unit boxes.
			Box(path, i == 10 ? "Star" : "Untagged", i == 10 || i == 4, Vector3.one);
		}
		Make("Prefabs/Obstacle4", typeof(WeightBlock));
		// The pillow inside Obstacle9 is solid Ground, so the bike can ride on it.
		Box("Prefabs/Obstacle9/Pillow", "Ground", false, new Vector3(6, 1, 4));
		Make("Prefabs/StarParticle");
	}

	static void BuildRider()
	{
		const string root = "Prefabs/Stigma", bike = root + "/Bike_Body", rider = bike + "/GrimRider";
		Motorcycle_Controller controller = Get<Motorcycle_Controller>(root);
		// The bike body is a dynamic body, unlike the rider's kinematic bones below.
		controller.body = Body(bike, false);
		Make(bike + "/CameraTarget", typeof(CameraTarget));
		BreakBike breakBike = Get<BreakBike>(bike);
		breakBike.bikeParts = Objects(bike + "/Tank", bike + "/Seat", bike + "/Fender");
		// Only the three listed parts, Tank, Seat and Fender, get an explosion-force component.
		foreach (GameObject part in breakBike.bikeParts) part.AddComponent(typeof(AddExplosionForce));
		string[] wheels = { "/Front_Fork", "/Front_Wheel", "/Rear_Fork", "/Rear_Wheel" };
		for (int i = 0; i < 4; i++)
		{
			// Indices 0 and 1 (front fork and wheel) sit at x = 1, and 2 and 3 (rear) at x = -1,
			// all 0.6 below the root.
			Body(root + wheels[i], false).transform.localPosition = new Vector3(i < 2 ? 1 : -1, -0.6f, 0);
			// Body already added this collider, so Get reuses it and only shrinks it to a thin
			// wheel shape.
			Get<BoxCollider>(root + wheels[i]).size = new Vector3(1, 1, 0.3f);
		}
		controller.frontFork = Make(root + "/Front_Fork").transform;
		controller.frontWheel = Make(root + "/Front_Wheel").transform;
		controller.rearFork = Make(root + "/Rear_Fork").transform;
		controller.rearWheel = Make(root + "/Rear_Wheel").transform;
		Get<DustEmitter>(root + "/Rear_Wheel").dust = Make(root + "/Rear_Wheel/Dust");
		// The dust starts hidden; DustEmitter then sets it from its static flag on every update.
		Make(root + "/Rear_Wheel/Dust").SetActive(false);
		controller.tGrimRider = Make(rider).transform;
		Animation moves = Get<Animation>(rider);
		string[] clips = { "Idle", "ChristIn", "ChristOut", "SupermanIn", "SupermanOut", "SideKickIn", "SideKickOut", "Dance1", "BackFlipIn", "BackFlipOut", "FrontFlipIn", "FrontFlipOut" };
		// Clips ending in "In" last 1 second and all others 0.6; "Idle" and "Dance1" therefore get
		// 0.6.
		foreach (string clip in clips) moves.AddClip(new AnimationClip { length = clip.EndsWith("In") ? 1 : 0.6f }, clip);
		// Program's touch and leave commands default to the object named "BodyTrigger", so this
		// trigger is the usual second party in a contact.
		Box(rider + "/BodyTrigger", "BodyTrigger", true, new Vector3(1, 2, 1));
		Make(rider + "/BodyTrigger", typeof(RiderTrigger));
		string[] bones = { "hips", "spine", "head", "leftUpLeg", "leftLeg", "leftFoot", "rightUpLeg", "rightLeg", "rightFoot", "leftArm", "leftForeArm", "leftHand", "rightArm", "rightForeArm", "rightHand" };
		foreach (string bone in bones)
		{
			// The child name is the bone name with its first letter capitalised, so "leftUpLeg"
			// becomes ".../GrimRider/LeftUpLeg".
			string path = rider + "/" + char.ToUpper(bone[0]) + bone.Substring(1);
			// Fills the controller's public field of exactly that name by reflection; a name with
			// no such field makes GetField return null, and SetValue then throws.
			typeof(Motorcycle_Controller).GetField(bone).SetValue(controller, Body(path, true));
			// Each bone gets CollisionSound, which plays the bone sound only after a crash.
			Make(path, typeof(CollisionSound));
		}
		controller.tailLight = Make(bike + "/TailLight", typeof(Halo));
		controller.exhaust = Make(bike + "/Exhaust");
		controller.barrel = Make(root + "/KillBarrel");
		// The kill barrel is kinematic and sits 100 units below the rider root.
		Body(root + "/KillBarrel", true).transform.localPosition = new Vector3(0, -100, 0);
	}

	static void BuildUI()
	{
		TouchZone touch = Get<TouchZone>("GameController");
		string[] screens = { "InGame", "MainMenu", "Garage", "LevelSelect", "Instructions", "Pause", "LevelFail", "LevelComplete", "GameComplete", "Settings" };
		// The ten screens are made first so that the TouchZone fields below all point at existing
		// objects.
		foreach (string s in screens) Make("UI/" + s);
		touch.inGame = Make("UI/InGame").transform;
		touch.mainMenu = Make("UI/MainMenu").transform;
		touch.playerSelectionMenu = Make("UI/Garage").transform;
		touch.levelSelectMenu = Make("UI/LevelSelect").transform;
		touch.instructionsMenu = Make("UI/Instructions").transform;
		touch.pauseMenu = Make("UI/Pause").transform;
		touch.levelFailMenu = Make("UI/LevelFail").transform;
		touch.levelCompleteMenu = Make("UI/LevelComplete").transform;
		touch.gameCompleteMenu = Make("UI/GameComplete").transform;
		touch.settingsMenu = Make("UI/Settings").transform;
		// The field gets the label's parent ("UI/Preloader"), not the label itself. Because that
		// parent is a direct child of UI and is never hidden here, Program.Screens lists it as a
		// screen.
		touch.preloader = Label("UI/Preloader/Text", "LOADING").transform.parent.gameObject;
		touch.preMenuCollider = Label("UI/PreMenuCollider/Text", "TAP TO START").transform.parent.gameObject;
		touch.siteLock = Label("UI/SiteLock/Text", "THIS GAME IS NOT ALLOWED ON THIS SITE").transform.parent.gameObject;
		touch.siteLock.SetActive(false);
		touch.stunts = Objects("Stunts/Machine1", "Stunts/Machine2");
		BuildMainMenu(touch);
		BuildInGame();
		BuildGarage();
		BuildLevelSelect();
		BuildInstructions(touch);
		foreach (string s in new[] { "Resume", "Restart", "Settings", "Home" }) Label("UI/Pause/" + s, s.ToUpper());
		BuildResults();
		BuildSettings();
		// Screens are hidden only after all of their labels and components are built. MainMenu
		// stays visible, and so do the Preloader and PreMenuCollider panels, which are not in this
		// list.
		foreach (string s in screens) if (s != "MainMenu") Make("UI/" + s).SetActive(false);
	}

	static void BuildMainMenu(TouchZone touch)
	{
		touch.menuObjectsAnim = new GameObject[4];
		// Slot 0 is the animated title; slots 1 to 3 are the intro objects, each with one 2-second
		// clip named like its object.
		touch.menuObjectsAnim[0] = Make("UI/MainMenu/Title", typeof(Animator));
		string[] intro = { "IntroBikeS1", "IntroBikeS2", "TitleBreak" };
		for (int i = 0; i < 3; i++)
		{
			touch.menuObjectsAnim[i + 1] = Make("UI/MainMenu/" + intro[i]);
			Get<Animation>("UI/MainMenu/" + intro[i]).AddClip(new AnimationClip { length = 2 }, intro[i]);
		}
		string[] items = { "Play", "Instructions", "Settings", "MoreGames" };
		touch.menuObjectsTween = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			Label("UI/MainMenu/" + items[i], items[i].ToUpper());
			TweenPosition tween = Get<TweenPosition>("UI/MainMenu/" + items[i]);
			tween.enabled = false;
			// Buttons stand 60 units apart: Play at y 0, Instructions -60, Settings -120,
			// MoreGames -180, each starting its disabled tween from x -800 on the same row.
			tween.gameObject.transform.localPosition = new Vector3(0, -60 * i, 0);
			tween.from = new Vector3(-800, -60 * i, 0);
			touch.menuObjectsTween[i] = tween.gameObject;
		}
		Make("UI/MainMenu/Play", typeof(Sound_Button));
	}

	static void BuildInGame()
	{
		// Level starts empty, so Program.Screens does not list it until its text is set.
		Label("UI/InGame/Level", "");
		Label("UI/InGame/Score", "0");
		Label("UI/InGame/Bonus", "0");
		Label("UI/InGame/Money", "0");
		// Popup indices 0 to 6 match the order of cake.popups in WireCake.
		string[] popups = { "FLIP +100", "FLIP +100", "STUNT 1 +250", "STUNT 2 +150", "STUNT 3 +50", "PERFECT", "BONUS +1000" };
		for (int i = 0; i < popups.Length; i++)
		{
			Label("UI/InGame/Popup" + i, popups[i]);
			Get<TweenScale>("UI/InGame/Popup" + i).enabled = false;
			// Each popup starts inactive with its scale tween disabled.
			Make("UI/InGame/Popup" + i, typeof(AutoScaleDisappear)).SetActive(false);
		}
		Label("UI/InGame/Skip", "SKIP");
		Make("UI/InGame/ScrollPanel/ScrollBar", typeof(UIScrollBar));
		CameraLust lust = Get<CameraLust>("CameraLust");
		lust.camSkip = Make("UI/InGame/Skip");
		lust.cameraScroll = Get<UIScrollBar>("UI/InGame/ScrollPanel/ScrollBar");
		// The scroll bar calls ScrollCamera only when its clamped value actually changes, for
		// example through Program's slide command.
		lust.cameraScroll.onChange = lust.ScrollCamera;
		Label("UI/InGame/Accelerate/Up", "GAS");
		Label("UI/InGame/Accelerate/Down", "GAS (PRESSED)");
		ButtonSwitch pedal = Get<ButtonSwitch>("UI/InGame/Accelerate");
		pedal.buttonUp = Make("UI/InGame/Accelerate/Up");
		pedal.buttonDown = Make("UI/InGame/Accelerate/Down");
		Label("UI/InGame/Stunt1", "STUNT 1");
		DisableButton unlock = Get<DisableButton>("UI/InGame/Stunt1Switch");
		unlock.button = Make("UI/InGame/Stunt1");
		// The Stunt1 button is handed to DisableButton together with the level value 6.
		unlock.level = 6;
		Label("UI/InGame/NewStunt", "NEW STUNT!");
		Get<UnlockStunt>("UI/InGame/StuntNotice").newStunt = Make("UI/InGame/NewStunt");
	}

	static void BuildGarage()
	{
		const string g = "UI/Garage/";
		Label(g + "Money", "");
		PlayerSelection garage = Get<PlayerSelection>(g + "Bike");
		// The garage bike is parked at y 999.53; fireworksL below is tied to this transform.
		garage.transform.position = new Vector3(0, 999.53f, 0);
		garage.Bike = new Material();
		garage.RiderBody = new Material();
		garage.RiderHead = new Material();
		garage.RiderGlasses = new Material();
		garage.texBike = Textures("Bike");
		garage.texRiderBody = Textures("Body");
		garage.texRiderHead = Textures("Head");
		garage.texRiderGlasses = Textures("Glasses");
		Label(g + "Previous", "<");
		Label(g + "Next", ">");
		garage.riderLeft = Get<UITexture>(g + "Previous");
		// These labels also carry a UITexture, and Program.Screens shows such labels only while
		// that texture is enabled.
		garage.riderRight = Get<UITexture>(g + "Next");
		Label(g + "PriceTag", "PRICE");
		garage.bikePriceTxt = Get<UITexture>(g + "PriceTag");
		garage.bikeSpecs = new GameObject[3];
		// Produces "RIDER 1 SPEED 60", "RIDER 2 SPEED 70" and "RIDER 3 SPEED 80", the same speeds
		// that WireCake puts in iBikeSpeed.
		for (int i = 0; i < 3; i++) garage.bikeSpecs[i] = Label(g + "Specs" + i, "RIDER " + (i + 1) + " SPEED " + (60 + 10 * i)).gameObject;
		// Reuses the label made at the top of this method, so both garage fields and
		// cake.txtTotalMoneyGarage share one label.
		garage.totalMoney = Get<UILabel>(g + "Money");
		garage.bikePrice = Label(g + "Price", "");
		string[] buttons = { "Buy", "Selected", "Owned", "Select", "Play", "Locked", "NoMoney" };
		string[] texts = { "BUY", "SELECTED", "OWNED", "SELECT", "PLAY", "LOCKED", "NOT ENOUGH MONEY" };
		for (int i = 0; i < buttons.Length; i++) Label(g + buttons[i], texts[i]);
		garage.buyButton = Make(g + "Buy");
		garage.selectedImg = Make(g + "Selected");
		garage.ownedImg = Make(g + "Owned");
		garage.selectButton = Make(g + "Select");
		garage.playButton = Make(g + "Play");
		garage.lockImg = Make(g + "Locked");
		garage.noMoney = Make(g + "NoMoney");
		garage.noMoney.SetActive(false);
		garage.fireworksL = Make(g + "FireworksL", typeof(SetTargetPosition));
		garage.fireworksL.GetComponent<SetTargetPosition>().parentTransform = garage.transform;
		garage.fireworksR = Make(g + "FireworksR");
		garage.fireworksL.SetActive(false);
		garage.fireworksR.SetActive(false);
	}

	static Texture[] Textures(string part)
	{
		Texture[] textures = new Texture[3];
		// The textures are empty and differ only by name, for example "Bike0" to "Bike2".
		for (int i = 0; i < 3; i++) textures[i] = new Texture { name = part + i };
		return textures;
	}

	static void BuildLevelSelect()
	{
		const string ls = "UI/LevelSelect/";
		LevelLoader loader = Get<LevelLoader>("GameController");
		loader.leftArrow = Label(ls + "Left", "<").gameObject;
		loader.rightArrow = Label(ls + "Right", ">").gameObject;
		loader.levelSet_1 = Make(ls + "Set1");
		loader.levelSet_2 = Make(ls + "Set2");
		for (int n = 0; n < 20; n++)
		{
			// Levels 1 to 10 go under Set1 and 11 to 20 under Set2, while levelNumber stays
			// zero-based.
			string b = ls + (n < 10 ? "Set1" : "Set2") + "/Level" + (n + 1);
			LevelLockStatus status = Get<LevelLockStatus>(b);
			status.levelNumber = n;
			status.scaleTime = 0.3f;
			// The delay restarts for each set: Level13 (n = 12) waits 0.03 * 2 = 0.06 seconds.
			status.scaleDelay = 0.03f * (n % 10);
			LevelLockSwitch lockCopy = Get<LevelLockSwitch>(b + "/Lock"), numberCopy = Get<LevelLockSwitch>(b + "/Number");
			Label(b + "/Lock", "LOCKED");
			Label(b + "/Number", (n + 1).ToString());
			lockCopy.isLock = true;
			lockCopy.icon = numberCopy.gameObject;
			// The lock and number switches point at each other as their icons; only the lock has
			// isLock set.
			numberCopy.icon = lockCopy.gameObject;
			lockCopy.levelNumber = numberCopy.levelNumber = n;
			for (int s = 1; s <= 3; s++)
			{
				LevelStarStatus colored = Get<LevelStarStatus>(b + "/Star" + s), grey = Get<LevelStarStatus>(b + "/GreyStar" + s);
				Label(b + "/Star" + s, "*");
				// The coloured star's "*" label carries a UITexture, so Program.Screens shows it
				// only while that texture is enabled.
				Get<UITexture>(b + "/Star" + s);
				grey.isLock = true;
				grey.otherStar = colored.gameObject;
				colored.otherStar = grey.gameObject;
				colored.levelNumber = grey.levelNumber = n;
				colored.starNumber = grey.starNumber = s;
			}
		}
		// Only Set1 is visible at the start, and the left arrow is hidden.
		loader.levelSet_2.SetActive(false);
		loader.leftArrow.SetActive(false);
	}

	static void BuildInstructions(TouchZone touch)
	{
		const string i = "UI/Instructions/";
		InstructionsScript pages = Get<InstructionsScript>("UI/Instructions");
		pages.left = Label(i + "Left", "<").gameObject;
		pages.right = Label(i + "Right", ">").gameObject;
		pages.instructions1 = Label(i + "Page1", "UP: GAS  DOWN: BRAKE  LEFT/RIGHT: LEAN").gameObject;
		pages.instructions2 = Label(i + "Page2", "C, X, Z: STUNTS IN THE AIR  COLLECT STARS").gameObject;
		// The field gets the parent panel ("Home" or "PlayPanel"), not the label.
		touch.instructionsHome = Label(i + "Home/Close", "CLOSE").transform.parent.gameObject;
		touch.instructionsPlay = Label(i + "PlayPanel/Play", "PLAY").transform.parent.gameObject;
	}

	static void BuildResults()
	{
		foreach (string screen in new[] { "LevelFail", "LevelComplete" })
		{
			string g = "UI/" + screen + "/Garage";
			GarageBlink blink = Get<GarageBlink>(g);
			// Only the LevelFail copy is flagged; both copies are otherwise built the same way.
			blink.levelFail = screen == "LevelFail";
			blink.normal = Label(g + "/Normal", "GARAGE").gameObject;
			blink.blink = Label(g + "/Blink", "GARAGE (BLINKING)").gameObject;
			blink.bikeReady = Label(g + "/BikeReady", "NEW BIKE READY!").gameObject;
			// BikeReady carries a UITexture, so its label is listed only while that texture is
			// enabled; the whole object also starts hidden.
			Make(g + "/BikeReady", typeof(UITexture), typeof(BlinkUITexture));
			blink.bikeReady.SetActive(false);
			Label("UI/" + screen + "/Title", screen == "LevelFail" ? "LEVEL FAILED" : "LEVEL COMPLETE");
			Label("UI/" + screen + "/Next", screen == "LevelFail" ? "RETRY" : "NEXT");
			Label("UI/" + screen + "/Home", "HOME");
		}
		const string c = "UI/LevelComplete/";
		StarAnim stars = Get<StarAnim>(c + "Stars");
		stars.stars = new GameObject[3];
		for (int s = 0; s < 3; s++)
		{
			stars.stars[s] = Label(c + "Stars/Star" + s, "*").gameObject;
			Get<TweenScale>(c + "Stars/Star" + s).enabled = false;
			PlaySoundWithDelay ding = Get<PlaySoundWithDelay>(c + "Stars/Star" + s);
			ding.audioSource = Sound(ding.gameObject, 0.5f, false);
			// Each star gets its own sound, delayed 0.3, 0.6 and 0.9 seconds in turn.
			ding.delay = 0.3f * (s + 1);
		}
		Label("UI/GameComplete/Title", "GAME COMPLETE");
		Label("UI/GameComplete/Home", "HOME");
	}

	static void BuildSettings()
	{
		SoundControl sound = Get<SoundControl>("Sound");
		sound.soundSlider = Get<UISlider>("UI/Settings/Sound");
		sound.musicSlider = Get<UISlider>("UI/Settings/Music");
		sound.qualitySlider = Get<UISlider>("UI/Settings/Quality");
		// A slider runs its handler only when its clamped value differs from the current one, and
		// sliders start at 0, so sliding to 0 first triggers nothing.
		sound.soundSlider.onChange = sound.SoundSliderChange;
		sound.musicSlider.onChange = sound.MusicSliderChange;
		sound.qualitySlider.onChange = sound.SetQuality;
		Label("UI/Settings/Title", "SETTINGS: SOUND, MUSIC, QUALITY");
	}

	static void WireCake()
	{
		CakeFactory cake = Get<CakeFactory>("Cake");
		cake.StarParticle = Make("Prefabs/StarParticle");
		cake.txtLevelScore = Label("UI/LevelComplete/Score", "");
		cake.txtHiScore = Label("UI/LevelComplete/HiScore", "");
		cake.txtTotalScore = Label("UI/LevelComplete/TotalScore", "");
		cake.txtLevelMoney = Label("UI/LevelComplete/LevelMoney", "");
		cake.txtTotalMoney = Label("UI/LevelComplete/TotalMoney", "");
		cake.txtCompleteScore = Label("UI/GameComplete/Score", "");
		cake.txtCompleteMoney = Label("UI/GameComplete/Money", "");
		// Uses Get rather than Label, so the garage money text set in BuildGarage is kept.
		cake.txtTotalMoneyGarage = Get<UILabel>("UI/Garage/Money");
		cake.currentScoreDisplay = Get<UILabel>("UI/InGame/Score");
		cake.bonusDisplay = Get<UILabel>("UI/InGame/Bonus");
		cake.currentMoneyDisplay = Get<UILabel>("UI/InGame/Money");
		cake.currentLevelDisplay = Get<UILabel>("UI/InGame/Level");
		cake.popups = new GameObject[7];
		for (int i = 0; i < 7; i++) cake.popups[i] = Make("UI/InGame/Popup" + i);
		cake.iLevelMoneyWon = new int[20];
		// Level money rises by 50 per level: 100 for the first level and 1050 for the twentieth.
		for (int i = 0; i < 20; i++) cake.iLevelMoneyWon[i] = 100 + 50 * i;

		LevelData level = Get<LevelData>("Cake");
		level.Player = Make("Prefabs/Stigma");
		level.rampRoom = Make("Prefabs/RampRoom");
		// Start and end ramps are the same prefab object.
		level.rampNormalStart = level.rampNormalEnd = Make("Prefabs/RampNormal");
		level.obstacles = new GameObject[11];
		for (int i = 0; i < 11; i++) level.obstacles[i] = Make("Prefabs/Obstacle" + i);
		// One count per obstacle prefab (11 entries), while iObstaclesPerLevel has one entry per
		// level (20 entries).
		level.iObstaclesCount = new[] { 32, 4, 1, 6, 3, 3, 3, 1, 1, 2, 3 };
		level.iObstaclesPerLevel = new[] { 9, 11, 11, 12, 6, 14, 10, 14, 15, 20, 16, 17, 20, 18, 25, 26, 25, 27, 30, 48 };
		level.finishBarrel = Make("FinishPoint/FinishBarrel");
		level.iBikeSpeed = new[] { 60, 70, 80 };
	}
}
