// The scene the scripts need, built in code in its plainest form: every object they look up by
// name or through a field, with the components they get from it. There is no art: buttons and
// lights are boxes the cameras can hit, and every mesh is a renderer with blank materials.
using System;
using UnityEngine;

public static class Junction
{
	/// <summary>
	/// Parents before setting localPosition, so x, y and z are relative to the parent; with a null
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Blank materials named prefix plus index: Materials("car", 34) gives car0 through car33.
	/// </summary>
	static Material[] Materials(string prefix, int count)
	{
		Material[] mats = new Material[count];
		for (int i = 0; i < count; i++) mats[i] = new Material { name = prefix + i };
		return mats;
	}

	/// <summary>
	/// Names the materials after the object: an object called Mesh with 4 materials gets Mesh 0 to
	/// Mesh 3.
	/// </summary>
	static Renderer Mesh(GameObject go, int materials)
	{
		Renderer r = go.AddComponent<Renderer>();
		r.materials = Materials(go.name + " ", materials);
		return r;
	}

	/// <summary>
	/// Size is in local units, so the object's scale multiplies it.
	/// </summary>
	static BoxCollider Box(GameObject go, float x, float y, float z)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	/// <summary>A button of the menu camera's view: a box tagged "Button" 20 units in front of it.</summary>
	static GameObject Button(string name, Transform parent, float x, float y)
	{
		// Buttons lie at the menu camera's local z 20, texts and digits at 22 and instructions at
		// 24.
		GameObject b = Make(name, parent, x, y, 20f);
		b.tag = "Button";
		Mesh(b, 1);
		Box(b, 3f, 2f, 0.5f);
		return b;
	}

	static TextMesh Text(string name, Transform parent, float x, float y)
	{
		return Make(name, parent, x, y, 22f).AddComponent<TextMesh>();
	}

	/// <summary>
	/// A digit slot is a renderer with one blank material plus a CustomFont component.
	/// </summary>
	static GameObject Digit(string name, Transform parent, float x, float y)
	{
		GameObject d = Make(name, parent, x, y, 22f);
		Mesh(d, 1);
		d.AddComponent<CustomFont>();
		return d;
	}

	/// <summary>
	/// Deactivates and returns the same object, so it can wrap a Make call.
	/// </summary>
	static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// A trigger 6 high with a footprint of sx by sz, tagged Sensor, carrying the lane's sensor
	/// script.
	/// </summary>
	static void Sensor<T>(string name, float x, float z, float sx, float sz) where T : Component, new()
	{
		GameObject s = Make(name, null, x, 0.5f, z);
		s.tag = "Sensor";
		s.AddComponent<T>();
		Box(s, sx, 6f, sz).isTrigger = true;
	}

	/// <summary>A road vehicle's body: lane script, speed control, physics and sound.</summary>
	static GameObject Vehicle<T>(string name, float sx, float sy, float sz) where T : Component, new()
	{
		// Built inactive at y 0.456194, the height VehicleUp2.OnEnable puts a car back to, and the
		// frozen Y position below keeps it there; being inactive, the lane script's OnEnable does
		// not start a run during Build.
		GameObject v = Inactive(Make(name, null, 0f, 0.456194f, 0f));
		v.AddComponent<T>();
		v.AddComponent<SpeedControll>();
		v.AddComponent<DisableKinematic>();
		v.AddComponent<TsunamiCarControll>();
		Box(v, sx, sy, sz);
		Rigidbody body = v.AddComponent<Rigidbody>();
		// Kinematic and free of gravity, so only the scripts move the car until its kinematic flag
		// is changed.
		body.isKinematic = true;
		body.useGravity = false;
		body.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionY;
		v.AddComponent<AudioSource>();
		return v;
	}

	/// <summary>Six pooled cars of a lane, named as SpeedControll's name checks expect.</summary>
	static GameObject[] Pool<T>(string prefix) where T : Component, new()
	{
		GameObject[] pool = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Names end in a to f, for example VehicleUp2a to VehicleUp2f.
			pool[i] = Vehicle<T>(prefix + (char)('a' + i), 1f, 0.4f, 1.27f);
			// The collider's length of 1.27 times the z scale of 2.401508 makes each car about
			// 3.05 long in the world.
			pool[i].transform.localScale = new Vector3(1f, 1f, 2.401508f);
		}
		return pool;
	}

	static GameObject Truck<T>(string name) where T : Component, new()
	{
		GameObject truck = Vehicle<T>(name, 1f, 0.4f, 1.27f);
		// The 1 by 0.4 by 1.27 collider scaled by 1.955, 1.955 and 4.715 comes to about 1.96 by
		// 0.78 by 5.99.
		truck.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		GameObject lights = Make("fire truck", truck.transform, 0f, 0.5f, 0f);
		lights.AddComponent<FireTruck>();
		// Four disabled lights, two red and two blue, under the child that holds FireTruck.
		foreach (string l in new[] { "FireRedL", "FireRedR", "FireBlueL", "FireBlueR" }) Make(l, lights.transform, 0f, 0.5f, 0f).AddComponent<Light>().enabled = false;
		return truck;
	}

	/// <summary>
	/// A post at a lane's edge with one red and one blue light, both off.
	/// </summary>
	static void EdgeLight(string name, float x, float z)
	{
		GameObject edge = Make(name, null, x, 1f, z);
		edge.AddComponent<FireTruckEdgeLight>();
		Make("FireRedL", edge.transform, 0f, 0f, 0f).AddComponent<Light>().enabled = false;
		Make("FireBlueL", edge.transform, 0f, 0f, 0f).AddComponent<Light>().enabled = false;
	}

	/// <summary>A tapped light: its scripts and the box the main camera's ray must hit.</summary>
	static void Signal<TLight, TSwitch>(string name, Transform parent, float x, float z) where TLight : Component, new() where TSwitch : Component, new()
	{
		GameObject s = Make(name, parent, x, 3f, z);
		s.AddComponent<After7Seconds>();
		s.AddComponent<TSwitch>();
		s.AddComponent<TLight>();
		Box(s, 2f, 2f, 2f);
	}

	static GameObject Train<T>(string name) where T : Component, new()
	{
		// A tram collider 16 long and 4 high, with its centre lowered by 1 in local units.
		GameObject train = Vehicle<T>(name, 1.4f, 4f, 16f);
		train.GetComponent<BoxCollider>().center = new Vector3(0f, -1f, 0f);
		return train;
	}

	static GameObject Template(string name, bool bodyChild)
	{
		// Parked inactive at y -100, below the junction; bodyChild puts the renderer on a child
		// named Body instead of on the template itself.
		GameObject t = Inactive(Make(name, null, 0f, -100f, 0f));
		Mesh(bodyChild ? Make("Body", t.transform, 0f, 0f, 0f) : t, 1);
		return t;
	}

	/// <summary>Builds the scene; Scene.Load then wakes it.</summary>
	public static void Build()
	{
		// Made first: scripts find this object by the name GlobalVariables, as CarText and
		// VehicleUp2 do.
		Make("GlobalVariables", null, 0f, 0f, 0f).AddComponent<GlobalVariables>();
		Texture white = new Texture { name = "WhiteTexture" };

		// The junction: the main camera on the spinning pivot, the lights, the world's objects.
		GameObject center = Make("center", null, 0f, 0f, 0f);
		// As a child of center, the camera moves when center turns; 40 up and tilted 63 degrees,
		// it looks down on the junction.
		GameObject mainCamera = Make("Main Camera", center.transform, 0.4347806f, 40f, -20.14721f);
		mainCamera.tag = "MainCamera";
		mainCamera.transform.localEulerAngles = new Vector3(63f, 0f, 0f);
		mainCamera.AddComponent<Camera>();
		// The Main Camera's sound starts playing here, and PauseAllSounds.UnpauseBkg treats it as
		// the background music.
		mainCamera.AddComponent<AudioSource>().Play();

		Make("Directional day", null, 0f, 50f, 0f).AddComponent<Light>();
		Make("Directional night", null, 0f, 50f, 0f).AddComponent<Light>().enabled = false;
		Make("DayOrNight", null, 0f, 0f, 0f).AddComponent<DayOrNight>();
		// Each corner times 1.5 puts a lamp at plus or minus 21 on both axes, one lamp per
		// quadrant.
		float[,] corners = { { 14f, -14f }, { -14f, 14f }, { 14f, 14f }, { -14f, -14f } };
		for (int i = 0; i < 4; i++)
		{
			GameObject lamp = Make("StreetLight" + (i + 1), null, corners[i, 0] * 1.5f, 0f, corners[i, 1] * 1.5f);
			lamp.tag = "StreetLight";
			lamp.AddComponent<TurnLightsOn>();
			// Both lamp lights start inactive and disabled.
			Inactive(Make("Spotlight", lamp.transform, 0f, 6f, 0f)).AddComponent<Light>().enabled = false;
			Inactive(Make("Pointlight", lamp.transform, 0f, 6f, 0f)).AddComponent<Light>().enabled = false;
		}

		// The group starts inactive; each box gets a Mesh child with four materials.
		GameObject boxes = Inactive(Make("boxes", null, 0f, 0f, 0f));
		foreach (string b in new[] { "BoxUp", "BoxDown", "BoxLeft", "BoxRight", "BoxTrainUp", "BoxTrainDown" })
		{
			Mesh(Make("Mesh", Make(b, boxes.transform, 0f, 5f, 0f).transform, 0f, 0f, 0f), 4);
		}
		foreach (string t in new[] { "LightU", "LightD", "LightL", "LightR", "LightUT", "LightDT" })
		{
			Make(t, boxes.transform, 0f, 6f, 0f).AddComponent<TextMesh>();
		}
		GameObject semaphors = Inactive(Make("semaphors", null, 0f, 0f, 0f));
		foreach (string t in new[] { "traffic_lights_euUP", "traffic_lights_euDOWN", "traffic_lights_euLeft", "traffic_lights_euRight" })
		{
			// Each semaphor mesh gets five materials, named Mesh 1 0 to Mesh 1 4.
			Mesh(Make("Mesh 1", Make(t, semaphors.transform, 0f, 5f, 0f).transform, 0f, 0f, 0f), 5);
		}
		// The tappable lights are children of the inactive semaphors group, so they stay inactive
		// until the group is activated.
		Signal<LightUp, SwitchLightCoroutineUp>("lightUp", semaphors.transform, 14f, -16f);
		Signal<LightDown, SwitchLightCoroutineDown>("lightDown", semaphors.transform, -14f, 16f);
		Signal<LightLeft, SwitchLightCoroutineLeft>("lightLeft", semaphors.transform, 20f, 10f);
		Signal<LightRight, SwitchLightCoroutineRight>("lightRight", semaphors.transform, -20f, -10f);
		Signal<LightTrainUp, SwitchLightCoroutine>("lightTrainUp", semaphors.transform, 2.6f, -19f);
		Signal<LightTrainDown, SwitchLightTrainDownCoroutine>("lightTrainDown", semaphors.transform, -2.6f, 19f);

		// Sensors: triggers before each lane's stop line.
		Sensor<SensorUp>("sensorUp", 6.68f, -25f, 6f, 8f);
		// sensorUp spans x 3.68 to 9.68 and z -29 to -21, so the Up2 lane at x 4.829 runs through
		// it along with its queue marks at -22 and -29; sensorDown sits about mirrored through the
		// centre.
		Sensor<SensorDown>("sensorDown", -6.75f, 25f, 6f, 8f);
		Sensor<SensorLeft>("sensorLeft", 25f, 1.45f, 8f, 6f);
		Sensor<SensorRight>("sensorRight", -25f, -1.45f, 8f, 6f);
		// Tram sensors are 1 wide, on the tracks near x 0.
		Sensor<SensorTrainUp>("sensorTrainUp", 0.77f, -27f, 1f, 6f);
		Sensor<SensorTrainDown>("sensorTrainDown", -0.77f, 27f, 1f, 6f);

		// Vehicles: the pooled cars of each lane, the trams and the fire trucks.
		WaitRandomSeconds wrs;
		SpawnManager sm;
		// SpawnManager and WaitRandomSeconds share the object named SpawnManager, which
		// VehicleUp2.DestroyF finds by that name to return the car through AddToUp2sArray.
		GameObject spawn = Make("SpawnManager", null, 0f, 0f, 0f);
		sm = spawn.AddComponent<SpawnManager>();
		wrs = spawn.AddComponent<WaitRandomSeconds>();
		wrs.Up1GOs = Pool<VehicleUp1>("VehicleUp1");
		wrs.Up2GOs = Pool<VehicleUp2>("VehicleUp2");
		wrs.Down1GOs = Pool<VehicleDown1>("VehicleDown1");
		wrs.Down2GOs = Pool<VehicleDown2>("VehicleDown2");
		// The left and right pools take the names VehicleLeftDown, VehicleLeft, VehicleRightUp and
		// VehicleRight, which differ from their field names.
		wrs.Left1GOs = Pool<VehicleLeft1>("VehicleLeftDown");
		wrs.Left2GOs = Pool<VehicleLeft2>("VehicleLeft");
		wrs.Right1GOs = Pool<VehicleRight1>("VehicleRightUp");
		wrs.Right2GOs = Pool<VehicleRight2>("VehicleRight");
		sm.train1 = Train<Train1>("train");
		sm.train2 = Train<Train2>("train2");
		// Both trams are also listed in WaitRandomSeconds.
		wrs.trains = new[] { sm.train1, sm.train2 };
		// Car shape templates, all parked inactive below the junction; only VehNormal keeps its
		// renderer on a Body child.
		sm.VehClassic = Template("VehClassic", false);
		sm.VehNormal = Template("VehNormal", true);
		sm.VehHatchback = Template("VehHatchback", false);
		sm.VehSuv = Template("VehSuv", false);
		sm.VehVan = Template("VehVan", false);
		sm.VehWagon = Template("VehWagon", false);
		sm.normalCarMats = Materials("car", 34);
		sm.center = center;
		sm.WhiteTexture = white;

		CreateFireTruck cft = Make("CreateFireTruck", null, 0f, 0f, 0f).AddComponent<CreateFireTruck>();
		cft.FTUp1GO = Truck<FTUp1>("FTUp1");
		cft.FTUp2GO = Truck<FTUp2>("FTUp2");
		cft.FTD1GO = Truck<FTDown1>("FTD1");
		cft.FTD2GO = Truck<FTDown2>("FTD2");
		cft.FTL1GO = Truck<FTLeft1>("FTL1");
		cft.FTL2GO = Truck<FTLeft2>("FTL2");
		cft.FTR1GO = Truck<FTRight1>("FTR1");
		cft.FTR2GO = Truck<FTRight2>("FTR2");
		// Edge lights stand 40 out on each lane's approach.
		EdgeLight("FTEdgeUp1", 8.5f, -40f);
		EdgeLight("FTEdgeUp2", 4.8f, -40f);
		EdgeLight("FTEdgeDown1", -5f, 40f);
		EdgeLight("FTEdgeDown2", -8.5f, 40f);
		EdgeLight("FTEdgeLeft1", 40f, 1.3f);
		EdgeLight("FTEdgeLeft2", 40f, 4.5f);
		// CreateFireTruck flashes FTEdgeRight2 before the FTR1 truck and FTEdgeRight1 before FTR2,
		// so each stands where that truck comes in.
		EdgeLight("FTEdgeRight1", -40f, -4.5f);
		EdgeLight("FTEdgeRight2", -40f, -1.2f);

		// The wave starts far from the junction, at about x 302 and z -250, with a 400 by 400 box
		// tagged Water.
		GameObject wave = Make("Wave", null, 302.1349f, 3.230042f, -249.7839f);
		wave.tag = "Water";
		wave.AddComponent<TsunamiMovement>();
		Box(wave, 400f, 4f, 400f);

		GameObject air = Make("AirplaneOrHeli", null, 0f, 0f, 0f);
		AirplaneOrHeli flyover = air.AddComponent<AirplaneOrHeli>();
		// Both flyover craft start inactive 16 up, each with its own sound.
		GameObject plane = Inactive(Make("Airplane", null, 0f, 16f, 0f));
		plane.AddComponent<AudioSource>();
		GameObject heli = Inactive(Make("Helicopter", null, 0f, 16f, 0f));
		heli.AddComponent<AudioSource>();
		Make("Rotor", heli.transform, 0f, 1f, 0f).AddComponent<RotateHeli>();
		flyover.gos = new[] { plane, heli };

		// Inactive at first; its 6 by 4 box lies 10 up over the junction centre.
		GameObject gameOverCollider = Inactive(Make("GameOverCollider", null, 0f, 10f, -2f));
		gameOverCollider.AddComponent<GameOverColliderClick>();
		Box(gameOverCollider, 6f, 1f, 4f);
		sm.GameObjectCollider = gameOverCollider;

		GameObject zoom = Inactive(Make("ZoomSwipeControll", null, 0f, 0f, 0f));
		zoom.AddComponent<ZoomControl>();
		sm.zoomSwipeControll = zoom;

		// Services.
		GameObject ads = Make("ADSManager", null, 0f, 0f, 0f);
		// Both ad flags on XMLAdsControll start true.
		ads.AddComponent<XMLAdsControll>();
		ads.AddComponent<AdsMenager>();
		GameObject gameCenter = Make("GameCenter", null, 0f, 0f, 0f);
		gameCenter.AddComponent<GameCenter>();
		sm.GameCenter = gameCenter;
		Make("EmailComposer", null, 0f, 0f, 0f).AddComponent<EmailComposer>();
		Make("MeteoritesControll", null, 0f, 0f, 0f).AddComponent<MeteoritesControll>();
		// Ten blank font materials named 0 to 9.
		Make("CustomFontController", null, 0f, 0f, 0f).AddComponent<CustomFontController>().fontsMaterials = Materials("", 10);
		GameObject hsc = Make("HighScoreCounter", null, 0f, 0f, 0f);
		HighScoreCounter highScore = hsc.AddComponent<HighScoreCounter>();
		// HSScreen sits 25 in front of the menu camera, which stands at y 500.
		highScore.HSScreen = Inactive(Make("HSScreen", null, 0f, 500f, 25f));
		highScore.Fireworks = Inactive(Make("Fireworks", null, 0f, 20f, 0f));
		highScore.Fireworks.AddComponent<ParticleEmitter>();
		sm.HighScoreCounter = hsc;

		// The menu camera's view: panels of buttons, counters and texts.
		GameObject menu = Make("MenuCamera", null, 0f, 500f, 0f);
		menu.AddComponent<Camera>();
		menu.AddComponent<AudioListenerControll>();
		MenuCamera mc = menu.AddComponent<MenuCamera>();
		// PauseAllSounds sits on the menu object, which is also passed on as PauseScriptGo below.
		menu.AddComponent<PauseAllSounds>();
		Transform view = menu.transform;

		GameObject main = Make("MainButtons", view, 0f, 0f, 0f);
		Button("BPlay", main.transform, 0f, 8f);
		Button("BShop", main.transform, -6f, 4f);
		Button("BSettings", main.transform, 0f, 4f);
		Button("BScore", main.transform, 6f, 4f);
		Button("BFace", main.transform, -6f, 0f);
		Button("BFeedback", main.transform, 0f, 0f);
		Button("BQuit", main.transform, 6f, 0f);
		Button("ConnectFB", main.transform, -6f, -4f);
		Text("LikeUs", main.transform, 6f, -4f);

		// The leaderboard stands beside the main buttons: moving them aside brings it into view.
		GameObject board = Make("Leaderboard", main.transform, -100f, 0f, 0f);
		// Rows HS1 to HS10 run from y 7.5 down to -6 in steps of 1.5, with the back button under
		// them at -8.
		for (int i = 1; i <= 10; i++) Text("HS" + i, board.transform, 0f, 9f - 1.5f * i);
		Button("BHSback", board.transform, 0f, -8f);

		// The settings wait 100 to the left, like the leaderboard.
		GameObject settings = Make("SettingsButtons", view, -100f, 0f, 0f);
		mc.Bsun = Button("BSun", settings.transform, -6f, 4f);
		mc.Brain = Button("BRain", settings.transform, 0f, 4f);
		mc.Bsnow = Button("BSnow", settings.transform, 6f, 4f);
		mc.BSoundOn = Button("BSoundOn", settings.transform, -6f, 0f);
		// BSoundOff shares BSoundOn's spot and starts inactive.
		mc.BSoundOff = Inactive(Button("BSoundOff", settings.transform, -6f, 0f));
		Button("Bback", settings.transform, 0f, -4f);

		// The shop waits 150 to the left.
		GameObject shop = Make("Shop", view, -150f, 0f, 0f);
		Make("Left", shop.transform, -6f, 0f, 0f);
		Make("Right", shop.transform, 6f, 0f, 0f);
		Button("BuyTsunami", shop.transform, -6f, 4f);
		Button("BuyMeteor", shop.transform, 6f, 4f);
		Button("BShopback", shop.transform, 0f, -4f);
		Text("PointsTXT", shop.transform, 0f, 8f);
		Text("TsunamiCounterTXT", shop.transform, -6f, 1f);
		Text("MeteorCounterTXT", shop.transform, 6f, 1f);
		// Digit0 to Digit5 run right to left from x 5 to -5, two apart.
		for (int i = 0; i < 6; i++) Digit("Digit" + i, shop.transform, 5f - 2f * i, 6f);
		for (int i = 0; i < 4; i++)
		{
			Digit("Tsunami" + i, shop.transform, -4f - 1f * i, 2f);
			Digit("Meteor" + i, shop.transform, 8f - 1f * i, 2f);
			// Tsunami digits run from x -4 to -7 and Meteor digits from 8 to 5, one apart;
			// IncreasePoints digits step right by 2 from -3 to 3.
			Digit("IncreasePoints" + i, shop.transform, -3f + 2f * i, -8f);
		}
		foreach (string a in new[] { "IncreaseT", "IncreaseM", "DecreaseP", "IncreaseP" })
		{
			// Marker objects at zero scale, which renders nothing.
			Make(a, shop.transform, 0f, 0f, 22f).transform.localScale = Vector3.zero;
		}

		// The round's buttons and counters, at the screen's edges so they leave the junction free.
		GameObject pause = Button("BPause", view, -12f, 8f);
		mc.Bpause = pause;
		sm.BPause = pause;
		Button("TsunamiButton", view, -12f, 4f);
		Button("MeteorButton", view, -12f, 0f);
		GameObject pauseButtons = Make("PauseButtons", view, 0f, 0f, 0f);
		Button("BResume", pauseButtons.transform, 12f, 8f);
		Button("BMainMenu", pauseButtons.transform, 12f, 4f);
		sm.ShareScore = Inactive(Button("ShareScore", view, 12f, -8f));
		sm.GAMEOVER = Inactive(Make("GAMEOVER", view, 0f, 6f, 22f));
		// The GAME OVER text stays hidden while its object is inactive.
		sm.GAMEOVER.AddComponent<TextMesh>().text = "GAME OVER";

		GameObject count = Make("GUICOUNT", view, 0f, 0f, 0f);
		GameObject trams = Make("TramsText", count.transform, -9f, -8f, 22f);
		trams.AddComponent<TextMesh>();
		trams.AddComponent<TextMeshRefresh>();
		trams.AddComponent<TrainText>();
		GameObject cars = Make("CarsText", count.transform, 9f, -8f, 22f);
		cars.AddComponent<TextMesh>();
		// CarText gets TextMeshRefresh from its own object every frame, so it is added here with
		// it.
		cars.AddComponent<TextMeshRefresh>();
		cars.AddComponent<CarText>();
		for (int i = 0; i < 4; i++)
		{
			// Four digit slots per counter: TramsDigit0 to 3 at x -8 to -5, CarsDigit0 to 3 at 8
			// to 11.
			Digit("TramsDigit" + i, count.transform, -8f + i, -10f);
			Digit("CarsDigit" + i, count.transform, 8f + i, -10f);
		}
		sm.GUICOUNT = count;

		// References are handed out once every object exists.
		mc.mainButtons = main;
		sm.MainButtons = main;
		mc.WhiteTexture = white;
		mc.instr1 = Inactive(Make("instr1", view, 0f, 0f, 24f));
		mc.instr2 = Inactive(Make("instr2", view, 0f, 0f, 24f));
		// Rain and snow hang 30 over the junction, not under the menu.
		mc.rain = Inactive(Make("rain", null, 0f, 30f, 0f));
		mc.snow = Inactive(Make("snow", null, 0f, 30f, 0f));
		mc.center = center;
		mc.PauseScriptGo = menu;
		mc.PauseButtons = pauseButtons;
		mc.ZoomSwipeControllGO = zoom;
		sm.boxes = boxes;
		sm.semaphors = semaphors;
	}
}
