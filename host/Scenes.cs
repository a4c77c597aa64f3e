// The game's scenes, built in code where Unity would load its scene files: only the objects and
// values that the scripts look up, are handed in their public fields, or show.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each name maps to a builder that Engine.Load runs with Engine.loading set, so no Awake runs
	/// until the next Step, after every field below is assigned.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["splash"] = Splash;
		Engine.scenes["levelselection"] = LevelSelection;
		Engine.scenes["loading"] = () => Make("Loading").AddComponent<LoadLevel>();
		// Both levels share one builder; level_1 is the tutorial one.
		Engine.scenes["level_1"] = () => Level(true);
		Engine.scenes["level_2"] = () => Level(false);
	}

	static void Splash()
	{
		SceneLoad sceneLoad = Make("Splash").AddComponent<SceneLoad>();
		sceneLoad.sceneName = "levelselection";
		sceneLoad.time = 2;
	}

	static void LevelSelection()
	{
		// The GameManager tag lets scripts find it with FindWithTag; the loop below reads the
		// static GameManager.levels while the scene builds, before any Awake has run.
		Make("GameManager", null, "GameManager").AddComponent<GameManager>();
		for (int level = 1; level <= GameManager.levels.Length; level++)
		{
			// Level n sits at x = 200·n, y = 400 in pixels from the bottom left: level 2 covers
			// (400, 400) to (550, 550); its stars strip (400, 350, 150, 50) lies just below it and
			// is its child.
			GUITexture button = Button("Level" + level, null, 200 * level, 400, 150, 150, null);
			button.gameObject.AddComponent<LoadLevelButton>().levelToLoad = level;
			Button("Level" + level + "Stars", button.transform, 200 * level, 350, 150, 50, null);
		}
		Make("RateMe").AddComponent<RateMePluginExample>();
	}

	static void Level(bool tutorial)
	{
		LevelManager levelManager = Make("LevelManager", null, "LevelManager").AddComponent<LevelManager>();
		levelManager.time = 30;
		levelManager.timeFor3Stars = 20;
		levelManager.timeFor2Stars = 10;
		// In the tutorial the level can be won without the trailer.
		levelManager.requireTrailerToWin = !tutorial;

		// Every control is a child of this object, so hiding GUIGameControls makes them all
		// inactive through activeInHierarchy.
		Transform controls = Make("GameControls").transform;
		PedalAcelerador accelerator = Button("Acelerador", controls, 1150, 20, 100, 200, "PedalAcelerador").gameObject.AddComponent<PedalAcelerador>();
		PedalFreno brake = Button("Freno", controls, 1020, 20, 100, 150, "PedalFreno").gameObject.AddComponent<PedalFreno>();
		PalancaCambios lever = Button("Palanca", controls, 880, 20, 100, 200, "PalancaForward").gameObject.AddComponent<PalancaCambios>();
		// The forward texture is the very one the button was made with; the cast holds because Art
		// always makes a Texture2D.
		lever.gTexture = lever.guiTexture;
		lever.texturaForward = (Texture2D)lever.gTexture.texture;
		lever.texturaReverse = Art("PalancaReverse");

		GameObject wheel = Make("Volante", controls);
		SteeringWheel steeringWheel = wheel.AddComponent<SteeringWheel>();
		RotableGui rotableGui = wheel.AddComponent<RotableGui>();
		// SteeringWheel and RotableGui share one object and hold references to each other.
		steeringWheel.rotableGUIScript = rotableGui;
		rotableGui.steeringWheelScript = steeringWheel;
		rotableGui.texture = Art("Volante");
		// Its pivot lies on SteeringWheel's (160, 160), counted from the bottom left.
		rotableGui.ScreenpointToAlign = AlignmentScreenpoint.BottomLeft;
		rotableGui.relativePosition = new Vector2(108.8f, -108.8f);

		GameObject truck = Make("Truck");
		// The camera target is a child of the truck; both camera buttons and SmoothFollow share
		// it.
		Transform cameraTarget = Make("CameraTarget", truck.transform).transform;
		CameraControl left = Button("CamaraIzquierda", controls, 20, 600, 80, 80, "CamaraIzquierda").gameObject.AddComponent<CameraControl>();
		CameraControl right = Button("CamaraDerecha", controls, 1180, 600, 80, 80, "CamaraDerecha").gameObject.AddComponent<CameraControl>();
		left.direction = Directions.izquierda;
		right.direction = Directions.derecha;
		left.cameraTarget = right.cameraTarget = cameraTarget;

		BotonEngancharDesenganchar hitchButton = Button("Enganchar", controls, 600, 20, 100, 100, null).gameObject.AddComponent<BotonEngancharDesenganchar>();
		levelManager.TimerLabel = Make("Timer", controls).AddComponent<GUIText>();
		levelManager.GUITask = Make("Task", controls).AddComponent<GUIText>();
		levelManager.GUIGameControls = controls.gameObject;

		GameObject results = Make("Results");
		levelManager.GUIResults = results;
		levelManager.resultLabel = Make("ResultLabel", results.transform).AddComponent<GUIText>();
		levelManager.starsResult = Button("Stars", results.transform, 490, 400, 300, 100, null);
		// In the order of Boton: menu, repetir, siguiente, leaderboard.
		string[] names = { "Menu", "Retry", "Next", "Leaderboard" };
		GameObject[] buttons = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			buttons[i] = Button(names[i], results.transform, 340 + 150 * i, 200, 130, 80, names[i]).gameObject;
			// The cast (Boton)i ties each button to the enum value at the same index, so names
			// must stay in Boton's order.
			buttons[i].AddComponent<BotonesResultado>().tipoBoton = (Boton)i;
		}
		// Indexing by the enum value picks the button whose tipoBoton is that value.
		levelManager.GUIButtonNextLevel = buttons[(int)Boton.siguiente];
		levelManager.GUIButtonLeaderBoard = buttons[(int)Boton.leaderboard];
		// Deactivated after its children are built, so their scripts are left out of every Step,
		// with no Awake or Start, until something activates Results.
		results.SetActive(false);

		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		truck.AddComponent<Collider>();
		CamionManejo camion = truck.AddComponent<CamionManejo>();
		levelManager.camionManejo = camion;
		camion.levelManager = levelManager;
		camion.volante = rotableGui;
		camion.pedalAcelerador = accelerator;
		camion.pedalFreno = brake;
		camion.palancaCambios = lever;
		camion.CenterOfMass = Make("CenterOfMass", truck.transform).transform;
		camion.CenterOfMass.localPosition = new Vector3(0, -0.5f, 0);
		camion.FrontLeftWheel = Make("FrontLeftWheel", truck.transform).AddComponent<WheelCollider>();
		camion.FrontRightWheel = Make("FrontRightWheel", truck.transform).AddComponent<WheelCollider>();
		camion.MiddleLeftWheel = Make("MiddleLeftWheel", truck.transform).AddComponent<WheelCollider>();
		camion.MiddleRightWheel = Make("MiddleRightWheel", truck.transform).AddComponent<WheelCollider>();
		camion.GearRatio = new float[] { 4, 3, 2, 1.5f, 1 };
		camion.CrashSound = new AudioClip { name = "Crash" };

		GameObject trailer = Make("Acoplado");
		trailer.AddComponent<Rigidbody>();
		trailer.AddComponent<AudioSource>();
		trailer.AddComponent<Collider>();
		trailer.AddComponent<Trailer>().CrashSound = new AudioClip { name = "TrailerCrash" };
		// Tagged so scripts can find it with FindWithTag; the hitch on the truck is tagged the
		// same way.
		Make("EngancheAcoplado", trailer.transform, "EngancheAcoplado").AddComponent<Collider>();

		GameObject hitch = Make("EngancheCamion", truck.transform, "EngancheCamion");
		hitch.AddComponent<Collider>();
		EngancheCamion enganche = hitch.AddComponent<EngancheCamion>();
		enganche.guiEnganche = hitchButton.guiTexture;
		enganche.texturaEnganchar = Art("Enganchar");
		enganche.texturatDesenganchar = Art("Desenganchar");
		// The joint lives on the trailer, while engancheCamion is the truck's Rigidbody.
		enganche.cfgJoint = trailer.AddComponent<ConfigurableJoint>();
		enganche.engancheCamion = truck.GetComponent<Rigidbody>();
		hitchButton.truckScript = camion;
		hitchButton.engancheAcopladoScript = enganche;

		// Bare colliders for the host's hit, stay and exit commands to name as the other object.
		Make("WinPoint").AddComponent<Collider>();
		Make("Ground").AddComponent<Collider>();
		Barrier barrier = Make("Barrier").AddComponent<Barrier>();
		barrier.barrierTube = Make("BarrierTube", barrier.transform);
		barrier.barrierTube.AddComponent<Animation>();
		Make("BarrierSensor").AddComponent<Collider>().gameObject.AddComponent<BarrierStatu>();

		SmoothFollow smoothFollow = Make("Camera").AddComponent<SmoothFollow>();
		smoothFollow.target = cameraTarget;
		hitchButton.smoothFollow = smoothFollow;

		if (tutorial)
		{
			// The gas hint is made active; the others come from Hint and start hidden, and one
			// object may be shared by several controls, so hiding it in one script hides it for
			// all.
			accelerator.gastut = Button("gastut", controls, 900, 300, 300, 100, "gastut").gameObject;
			accelerator.frentut = brake.frentut = Hint("frentut", controls);
			brake.ileritut = lever.ileritut = Hint("ileritut", controls);
			lever.cameras = left.cameras = right.cameras = Hint("cameras", controls);
		}
	}

	/// <summary>
	/// The tag default matches GameObject's own default; setting transform.parent also adds the
	/// object to the parent's children, which GetComponentsInChildren and activeInHierarchy walk.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject gameObject = new GameObject(name);
		gameObject.tag = tag;
		gameObject.transform.parent = parent;
		return gameObject;
	}

	// A GUITexture over the given screen pixels, with a blank texture of that name where the art is set in the inspector.
	static GUITexture Button(string name, Transform parent, float x, float y, float width, float height, string art)
	{
		GUITexture texture = Make(name, parent).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(x, y, width, height);
		// With no art the texture stays null, which Show prints as "null".
		if (art != null) texture.texture = Art(art);
		return texture;
	}

	static GameObject Hint(string name, Transform parent)
	{
		// Every hint covers the same pixels as the gas hint, (900, 300, 300, 100).
		GameObject hint = Button(name, parent, 900, 300, 300, 100, name).gameObject;
		hint.SetActive(false);
		return hint;
	}

	static Texture2D Art(string name)
	{
		// A named texture only; no file is read, unlike Resources.Load, which returns null when
		// the file is missing.
		return new Texture2D { name = name };
	}
}
