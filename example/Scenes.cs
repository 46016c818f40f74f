// The example's scenes: each builds the objects, tags and fields its scripts look up, with blank art.
// The race scene, Nairobi, holds the player's car, the camera and HUD, the endless road with its
// roadside, traffic, pickups, rival and police car.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Without a parent the object sits at the origin; with one, setting parent keeps the world
	/// position, so localPosition is then zeroed to put the child at the parent's origin. A null
	/// tag leaves "Untagged".
	/// </summary>
	public static GameObject Obj(string name, string tag = null, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null)
		{
			go.tag = tag;
		}
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	/// <summary>
	/// While Host.Load holds Scene.building, a script added here gets its null public strings and
	/// arrays filled, but no Awake or Main until the build ends.
	/// </summary>
	public static T Add<T>(GameObject go) where T : Component
	{
		return (T)go.AddComponent(typeof(T));
	}

	/// <summary>
	/// A blank texture, 4 by 4 unless a size is given.
	/// </summary>
	public static Texture2D Tex(string name, int width = 4, int height = 4)
	{
		Texture2D t = new Texture2D(width, height);
		t.name = name;
		return t;
	}

	/// <summary>
	/// Mono at 44100 samples a second, so the length in samples is seconds × 44100: 0.5 s gives
	/// 22050, and 30 s gives 1323000.
	/// </summary>
	public static AudioClip Clip(string name, float seconds = 1f)
	{
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	public static Font FontOf(string name)
	{
		Font f = new Font();
		f.name = name;
		return f;
	}

	public static Material Mat(string name)
	{
		Material m = new Material((Shader)null);
		m.name = name;
		return m;
	}

	/// <summary>
	/// The texture takes its object's name; a null tag leaves the object Untagged.
	/// </summary>
	public static GUITexture GuiTex(string name, string tag, Rect inset)
	{
		GUITexture g = Add<GUITexture>(Obj(name, tag));
		g.texture = Tex(name);
		g.pixelInset = inset;
		return g;
	}

	/// <summary>
	/// The list order is the level index, as Host.Load takes an int as an index into it:
	/// Application.LoadLevel(2) loads Nairobi. Names are matched ignoring case.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("Dashboard", Dashboard);
		Host.AddScene("Choose_Mat", Choose_Mat);
		Host.AddScene("Nairobi", Nairobi);
		Host.AddScene("Objective", Objective);
		Host.AddScene("Settings", Settings);
		Host.AddScene("Achievements", Achievements);
		Host.AddScene("Services", Services);
		Host.AddScene("Garage", Garage);
	}

	/// <summary>
	/// Numbered from 0: Texs("MenuIcon", 4) gives MenuIcon_0 to MenuIcon_3.
	/// </summary>
	static Texture2D[] Texs(string name, int count)
	{
		Texture2D[] t = new Texture2D[count];
		for (int i = 0; i < count; i++)
		{
			t[i] = Tex(name + "_" + i);
		}
		return t;
	}

	static GUIStyle Style(string name)
	{
		GUIStyle s = new GUIStyle();
		s.name = name;
		return s;
	}

	/// <summary>
	/// The top bar for Objective and Achievements, with the Dashboard scene as its backURL.
	/// </summary>
	static Gen_TopBar GenTopBar(string title)
	{
		Gen_TopBar bar = Add<Gen_TopBar>(Obj("Gen_TopBar"));
		bar.topBarTitle = title;
		bar.backURL = "Dashboard";
		bar.buttonName = "DASHBOARD";
		return bar;
	}

	static void Dashboard()
	{
		TopBar topBar = Add<TopBar>(Obj("TopBar"));
		topBar.topBarTitle = "MENU";
		topBar.iconTexture = Tex("TopBarIcon");
		// Play_btn takes the TopBar's transform, and the scripts below take Play_btn's,
		// ChangeCar_btn's and Points_tab's, so each of these objects is made before it is handed
		// on.
		Play_btn play = Add<Play_btn>(Obj("Play_btn"));
		play.playBtnStyle = Style("PlayButton");
		play.topBar = topBar.transform;
		ChangeCar_btn changeCar = Add<ChangeCar_btn>(Obj("ChangeCar_btn"));
		changeCar.playBtn_trans = play.transform;
		Menu_tabs tabs = Add<Menu_tabs>(Obj("Menu_tabs"));
		tabs.menuIcons = Texs("MenuIcon", 4);
		tabs.changeCarBtn_trans = changeCar.transform;
		Points_tab points = Add<Points_tab>(Obj("Points_tab"));
		points.changeCarBtn_trans = changeCar.transform;
		points.playBtn_trans = play.transform;
		Cash_tab cash = Add<Cash_tab>(Obj("Cash_tab"));
		cash.pointsTab_trans = points.transform;
		cash.playBtn_trans = play.transform;
		Cars_images images = Add<Cars_images>(Obj("Cars_images"));
		images.images = Texs("CarImage", 3);
		images.topBar_trans = topBar.transform;
		images.playBtn_trans = play.transform;
		Add<Quit_Game>(Obj("Quit_Game"));
		Add<LoadingScreen>(Obj("LoadingScreen")).loadingIMGs = Texs("Loading", 2);
		Add<BG>(Obj("BG"));
		Add<GUI_Display>(Obj("GUI_Display")).distanceTextFont = FontOf("DistanceFont");
		Other_Elements other = Add<Other_Elements>(Obj("Other_Elements"));
		other.routeIcon = Tex("RouteIcon");
		other.serviceIcon = Tex("ServiceIcon");
		other.topBar = topBar.transform;
	}

	/// <summary>
	/// The lock toggle goes on the root, and a Body child carries the renderer. Host.Prefab marks
	/// the root, so neither it nor Body is live: FindWithTag, Live and Wake skip both, and only
	/// copies made by Instantiate run.
	/// </summary>
	static Transform CarModel(string name, Type lockToggle)
	{
		GameObject car = Obj(name);
		car.AddComponent(lockToggle);
		Add<MeshRenderer>(Obj("Body", null, car));
		Host.Prefab(car);
		return car.transform;
	}

	static void Choose_Mat()
	{
		TopBar topBar = Add<TopBar>(Obj("TopBar"));
		topBar.topBarTitle = "CHOOSE MA3";
		topBar.iconTexture = Tex("TopBarIcon");
		// One object tagged Cars carries both the rotation script and Cars, so a lookup of the
		// Cars tag finds this object.
		GameObject pedestal = Obj("Pedestal", "Cars");
		Add<pedestalRotation>(pedestal);
		Cars cars = Add<Cars>(pedestal);
		cars.cars = new Transform[]
		{
			CarModel("Debe", typeof(debe_Lock_Toggle)),
			CarModel("SpeedDemon", typeof(intel_Lock_Toggle)),
			CarModel("RedBaron", typeof(redBaron_Lock_Toggle))
		};
		cars.arrowTexture = Tex("Arrow");
		cars.selectedTexture = Tex("Selected");
		cars.topBar_trans = topBar.transform;
		cars.playURL = "Nairobi";
		// Tagged MainCamera; its control script is aimed at the pedestal.
		GameObject cam = Obj("ChooseMat_Cam_Control", "MainCamera");
		Add<Camera>(cam);
		Add<ChooseMat_Cam_Control>(cam).targetTransform = pedestal.transform;
		// A prefab that the Positioning script's cars list points at; only copies of it are live.
		GameObject display = Obj("DisplayCar");
		Add<MeshRenderer>(display);
		Host.Prefab(display);
		Positioning positioning = Add<Positioning>(Obj("Positioning"));
		positioning.targetObject = pedestal.transform;
		positioning.cars = new Transform[] { display.transform };
		Add<Selected_Tick>(Obj("Selected_Tick"));
	}

	static void Objective()
	{
		GenTopBar("HOW TO PLAY");
		Add<How2Play>(Obj("How2Play")).images = new Texture2D[]
		{
			Tex("Page_0", 360, 436), Tex("Page_1", 360, 436), Tex("Page_2", 360, 436),
			Tex("Page_3", 360, 436), Tex("Page_4", 360, 436)
		};
		Add<Objectives>(Obj("Objectives")).objectives = new Texture[]
		{
			Tex("Objective_0", 1024, 600), Tex("Objective_1", 1024, 600),
			Tex("Objective_2", 1024, 600), Tex("Objective_3", 1024, 600)
		};
		Add<Instructions>(Obj("Instructions"));
	}

	static void Settings()
	{
		// Header and Settings share one object. In a type argument, Settings names the script
		// class and not this method; the same holds for Achievements and Services below.
		GameObject settings = Obj("Settings");
		Add<Header>(settings);
		Add<Settings>(settings);
	}

	static void Achievements()
	{
		GenTopBar("ACHIEVEMENTS");
		Achievements badges = Add<Achievements>(Obj("Achievements"));
		badges.activeBadges = Texs("BadgeActive", 8);
		badges.inActiveBadges = Texs("BadgeInactive", 8);
	}

	static void Services()
	{
		TopBar topBar = Add<TopBar>(Obj("TopBar"));
		topBar.topBarTitle = "SERVICES";
		topBar.iconTexture = Tex("TopBarIcon");
		Services services = Add<Services>(Obj("Services"));
		services.parts = Texs("Part", 5);
		services.cashTabStyle = Style("CashTab");
		services.topBar_trans = topBar.transform;
	}

	static void Garage()
	{
		Add<Vehicle_Parts>(Obj("Vehicle_Parts")).vehicleParts = new Texture[]
		{
			Tex("Body", 240, 240), Tex("Shocks", 240, 240), Tex("Wheels", 240, 240),
			Tex("GearBox", 240, 240), Tex("Engine", 240, 240)
		};
	}

	// Layers: the road's surface, the murram (dust and gravel) under parts of it, the police's speed control.
	const int RoadLayer = 8, MurramLayer = 9, SpeedLayer = 10;

	static void Nairobi()
	{
		// First, so the car exists before the other scripts' Start looks for it.
		PlayerCarLaunch launch = Add<PlayerCarLaunch>(Obj("PlayerCarLaunch"));
		// Tagged so that PointSystem can find it and hang its point sounds under it; it sits 1 up
		// and 10 ahead of the origin.
		GameObject audioPosition = Obj("AudioPosition", "AudioPosition");
		audioPosition.transform.position = new Vector3(0f, 1f, 10f);
		Add<PlayerAudioPositioning>(audioPosition);

		// The camera carries CountDown, gameStart and a MainCameraControl that starts disabled; a
		// disabled script gets no Start or Update until something enables it.
		GameObject cam = Obj("Main Camera", "MainCamera");
		cam.transform.position = new Vector3(0f, 2.5f, 1f);
		Add<Camera>(cam);
		CountDown countDown = Add<CountDown>(cam);
		countDown.pointTextFont = FontOf("PointFont");
		countDown.pointFontMaterial = Mat("PointFont");
		Add<gameStart>(cam);
		Add<MainCameraControl>(cam).enabled = false;

		// The HUD, in the order its scripts read each other's insets.
		Hud<GasPedal_Pos>("Gas_Pedal", "Gas_Pedal").enabled = false;
		// Hud returns the GUITexture, so .enabled = false hides the texture, not the _Pos script,
		// which still runs; Show lists only enabled GUITextures.
		Hud<ReversePedal_Pos>("Reverse_Pedal", "Reverse_Pedal").enabled = false;
		Hud<NOS_Pos>("NOS", "NOS").enabled = false;
		Hud<pauseBtn_Pos>("Pause_Btn", "Pause_Btn").enabled = false;
		Hud<NOS_StripBG_Pos>("NOS_Strip", "NOS_Strip");
		Hud<NOS_Fill_Pos>("NOS_Fill", "NOS_Fill");
		// A null tag leaves the object Untagged, so nothing can find it by tag.
		Hud<Reverse_StripBG_Pos>("Reverse_Strip", null);
		Hud<Reverse_Fill_Pos>("Reverse_Fill", "Reverse_Fill");
		Hud<points_bg_Pos>("Points_BG", "Points_BG");
		Hud<distance_bg_Pos>("Distance_BG", "Distance_BG");
		Hud<Cash_bg_Pos>("Cash_BG", null);
		Hud<Cash_bg_rival_Pos>("Cash_rival_BG", null);
		Hud<Damage_bg_Pos>("Damage_BG", null);
		Hud<Damage_fill_Pos>("Damage_Fill", null);
		Hud<Resume_btn_Pos1>("Resume_btn", null).enabled = false;
		Hud<dashboard_btn_Pos>("Dashboard_btn", null).enabled = false;
		Hud<inGameNotification>("Notification", "Notification").enabled = false;
		// Text sets the GUIText's first text, here "0  BAG$", before its _Pos script is added.
		Text<Points_Pos>("Points", "Points", "0  BAG$");
		Text<Points_text_Pos>("Points_text", null, "POINTS");
		Text<Distance_Pos>("Distance", "Distance", "0 KM");
		Text<Distance_text_Pos>("Distance_text", null, "DISTANCE");
		Text<Cash_Pos>("Cash", "Cash", "CA$H  0");
		Text<Cash_rival_Pos>("Cash_rival", "Cash_rival", "RIVAL $  0");
		Text<Damage_Pos>("Damage_text", null, "DAMAGE");
		// Paused_Pos goes on the same object as the Paused_text GUIText.
		Add<Paused_Pos>(Text<Paused_text_Pos>("Paused_text", "Paused_text", "PAUSED").gameObject);
		// Seven notification textures, Badge_0 to Badge_6.
		Add<BadgePoints>(Obj("BadgePoints", "badgePoints")).notifications = Texs("Badge", 7);
		Add<Capture_Image>(Obj("SnapCam", "SnapCam"));
		Add<Radio>(Obj("Radio")).radioAudioClip = Clip("Radio", 30f);
		Add<Bckground_image>(Obj("Background")).targetTransform = cam.transform;
		GameObject shadow = Obj("Shadow");
		Add<ShadowProjector>(shadow);
		// Four corners of a 2 by 2 quad on the ground, from x -1 to 1 and z 0 to 2, in the order
		// given.
		MeshCreatorTest quad = Add<MeshCreatorTest>(Obj("MeshCreatorTest"));
		quad.positions = new Vector3[] { new Vector3(-1f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(1f, 0f, 2f), new Vector3(-1f, 0f, 2f) };
		quad.targetTransform = cam.transform;
		GameObject block = Obj("Experience_Block");
		// The 2-unit box centred on this point spans y -0.1 to 1.9 and z 99 to 101.
		block.transform.position = new Vector3(0f, 0.9f, 100f);
		Box(block, Vector3.zero, new Vector3(2f, 2f, 2f));
		Add<Experience_Block>(block);
		GameObject impact = Obj("Impact_Audio");
		// The impact source has a 0.5 s clip, with DestroyImpactAudio beside it on the same
		// object.
		Add<AudioSource>(impact).clip = Clip("Impact", 0.5f);
		Add<DestroyImpactAudio>(impact);

		// The player's three cars (ActiveCar 0, 1, 2) and the rival each of them spawns.
		GameObject rival = Vehicle("RivalMat", null, 1f, 0.5f, 4.4f, true);
		// The rival above has mass 1 and lift 0.5, so its wheels sit at local y -0.2 and its box
		// spans local y -0.6 to 1.4.
		RivalMat rivalMat = Add<RivalMat>(rival);
		rivalMat.FrontWheels = Wheels(rival, "Wheel_FL", "Wheel_FR");
		rivalMat.RearWheels = Wheels(rival, "Wheel_RL", "Wheel_RR");
		rivalMat.suspensionDistance = 0.2f;
		// Wheel_FL is the only wheel Vehicle gives a mesh; the traffic car, the cop and the player
		// cars are handed the same wheel.
		rivalMat.wheel = rival.transform.Find("Wheel_FL");
		rivalMat.tireScreechSFX = Clip("TireScreech", 0.5f);
		rivalMat.skidMaterial = Mat("Rubber");
		Add<AutoSteering>(rival);
		Add<RivalMatHorn>(rival).honkSounds = new AudioClip[] { Clip("Horn", 0.5f) };
		Add<RivalMatRadio>(rival).radioAudioClip = new AudioClip[] { Clip("RivalRadio", 30f) };
		// Each projector toggle gets a Shadow child of its own vehicle; Instantiate remaps
		// references inside the copied tree, so each copy points at its own Shadow.
		Add<Rival_Projector_Toggle>(rival).shadowProjector = Obj("Shadow", null, rival);
		// Made a prefab only after all its parts are added, so neither the rival nor its children
		// are ever live themselves.
		Host.Prefab(rival);
		GameObject dust = Obj("Dust");
		Add<ParticleSystem>(dust);
		Host.Prefab(dust);
		// All three cars share the one rival prefab, the dust prefab, the camera and the scene's
		// shadow.
		launch.playerCars = new Transform[]
		{
			PlayerCar("DebeMat", rival, dust, cam.transform, shadow),
			PlayerCar("IntelMat", rival, dust, cam.transform, shadow),
			PlayerCar("RedBaronMat", rival, dust, cam.transform, shadow)
		};
		launch.audioPosition = audioPosition.transform;

		// Traffic: pooled cars and barriers in front (placed on the road pieces), a rear pool nothing places.
		GameObject car = Vehicle("Traffic_Car", "Traffic", 6000f, 0f, 2.8f, true);
		TrafficWheelSetup trafficWheels = Add<TrafficWheelSetup>(car);
		trafficWheels.FrontWheels = Wheels(car, "Wheel_FL", "Wheel_FR");
		trafficWheels.RearWheels = Wheels(car, "Wheel_RL", "Wheel_RR");
		trafficWheels.suspensionDistance = 0.2f;
		trafficWheels.wheel = car.transform.Find("Wheel_FL");
		Add<Traffic_Projector_Toggle>(car).shadowProjector = Obj("Shadow", null, car);
		PointSystem points = Add<PointSystem>(car);
		points.pointTextFont = FontOf("PointFont");
		points.pointFontMaterial = Mat("PointFont");
		points.pointAudio = Clip("Point");
		// Inactive, so a pooled copy is only set up when a road piece places it.
		car.SetActive(false);
		// Instantiate keeps activeSelf, so copies also start inactive and get Awake only once they
		// are set active.
		Host.Prefab(car);
		// The concrete barrier gets BarrierCrash; the cash barrier instead gets a moneyBag child
		// with a 1-unit trigger box at its origin.
		GameObject concrete = Barrier("Concrete_Barrier");
		Add<BarrierCrash>(concrete);
		GameObject cash = Barrier("CashBarrier");
		GameObject bag = Obj("moneyBag", null, cash);
		Box(bag, Vector3.zero, Vector3.one).isTrigger = true;
		Add<moneyBag>(bag).moneyAudio = Clip("Money");
		GameObject front = Obj("Traffic_Spawn_Front", "Traffic_Spawn_Front");
		front.transform.position = new Vector3(0f, 0f, -100f);
		// The traffic car fills three of the five entries, beside one concrete and one cash
		// barrier.
		Add<TrafficSpawn_Front>(front).traffic = new Transform[] { car.transform, car.transform, car.transform, concrete.transform, cash.transform };
		Traffic_Acceleration_Front frontDrive = Add<Traffic_Acceleration_Front>(front);
		frontDrive.gearRatio = new float[] { 1f };
		// Mask 1 is layer 0 alone, where every object stays unless it is given a layer, so this
		// mask leaves out the road (8), the murram (9) and the speed control (10).
		frontDrive.brakeRayLayerMask = 1;
		// Untagged, unlike the front spawn, and given only the car.
		GameObject rear = Obj("Traffic_Spawn_Rear");
		rear.transform.position = new Vector3(0f, 0f, -100f);
		Add<TrafficSpawn_Rear>(rear).traffic = new Transform[] { car.transform };
		Traffic_Acceleration_Rear rearDrive = Add<Traffic_Acceleration_Rear>(rear);
		rearDrive.gearRatio = new float[] { 1f };
		rearDrive.brakeRayLayerMask = 1;

		// Roadside structures, pooled and placed by the road pieces.
		GameObject busStop = Obj("Bus_Stop_1", "Stage");
		Add<Bus_Stop_1>(busStop);
		Obj("Passengers", null, busStop);
		Host.Prefab(busStop);
		Add<StructureSpawn>(Obj("Structures_Spawn", "Structures_Spawn")).structures = new Transform[]
		{
			Structure<Apartment_1>("Apartment_1"), Structure<Billboard_1>("Billboard_1"), busStop.transform,
			Structure<Construction_1>("Construction_1"), Structure<Hotel_1>("Hotel_1"), Structure<Kiosk_1>("Kiosk_1"),
			Structure<officeBlock_1>("officeBlock_1")
		};

		// CreateRoads' 180-long road piece at x -17: the surface (top y -0.2, x -20..20, z -90..90 around the
		// piece, so there is road behind the start), murram under its last 30 units, and the lane and roadside
		// spawn points (their TransformPoint(one) gives x -4, 0, 4 and -15, 15).
		GameObject piece = Obj("Road");
		// Only the root gets the road layer; Obj children stay on layer 0, so the murram child
		// sets its own.
		piece.layer = RoadLayer;
		Box(piece, new Vector3(17f, -0.2f, 0f), new Vector3(40f, 1f, 180f));
		GameObject murram = Obj("Murram", null, piece);
		murram.layer = MurramLayer;
		// The 0.4-thick murram box sits 0.8 lower than the surface's box, at z 75, and covers z 60
		// to 90 of the piece.
		Box(murram, new Vector3(17f, -1f, 75f), new Vector3(40f, 0.4f, 30f));
		Point(piece, "LeftTrafficSpawn", 12f, -0.5f, 0f);
		Point(piece, "CenterTrafficSpawn", 16f, -0.5f, 0f);
		Point(piece, "RightTrafficSpawn", 20f, -0.5f, 0f);
		Point(piece, "LeftStructureSpawn", 1f, 0f, 0f);
		Point(piece, "RightStructureSpawn", 31f, 0f, 0f);
		Host.Prefab(piece);
		Add<CreateRoads>(Obj("Roads")).roadPos = piece.transform;

		// Four 160-long roadside strips that RoadPos_Monitor moves 640 on.
		for (int i = 0; i < 4; i++)
		{
			GameObject roadside = Obj("Roadside_" + i);
			// At z 0, 160, 320 and 480 and y -0.5, so together the four strips cover 640.
			roadside.transform.position = new Vector3(0f, -0.5f, 160f * i);
			Add<RoadPos_Monitor>(roadside);
		}

		// RoadScript's ten 80-long tiles with the power-up spawn points (x -4, 0, 4 at y 1); a tile 300 behind
		// jumps 800 on, 500 ahead, where PowerUps_Spawn places power-ups.
		GameObject tile = Obj("RoadTile");
		Shape(tile, new Vector3(20f, 0f, 80f));
		Point(tile, "RightSpawn", 3f, 0f, 40f);
		Point(tile, "CenterSpawn", -1f, 0f, 40f);
		Point(tile, "LeftSpawn", -5f, 0f, 40f);
		Host.Prefab(tile);
		GameObject mainRoad = Obj("MainRoad");
		RoadScript roadScript = Add<RoadScript>(mainRoad);
		// RoadScript gets the tile both as an object and as its transform.
		roadScript.mainRoad = tile;
		roadScript.render = tile.transform;

		// A power-up: five coins in a row along the lane.
		GameObject powerUp = Obj("PowerUp");
		AudioClip money = Clip("Money");
		// All five coins share one Money clip; each coin has its own numbered Money_Reg and
		// CoinRotate script.
		Add<Money_Reg_1>(Coin(powerUp, 0, typeof(CoinRotate_1))).moneyAudio = money;
		Add<Money_Reg_2>(Coin(powerUp, 1, typeof(CoinRotate_2))).moneyAudio = money;
		Add<Money_Reg_3>(Coin(powerUp, 2, typeof(CoinRotate_3))).moneyAudio = money;
		Add<Money_Reg_4>(Coin(powerUp, 3, typeof(CoinRotate_4))).moneyAudio = money;
		Add<Money_Reg_5>(Coin(powerUp, 4, typeof(CoinRotate_5))).moneyAudio = money;
		Host.Prefab(powerUp);
		PowerUps_Spawn powerUps = Add<PowerUps_Spawn>(Obj("PowerUps_Spawn"));
		powerUps.mainRoad = mainRoad.transform;
		powerUps.spawnObject = new Transform[] { powerUp.transform };

		// The bonus vehicle for close overtakes.
		GameObject bonus = Vehicle("BonusVehicle", null, 6000f, 0.5f, 4.4f, false);
		Host.Prefab(bonus);
		GameObjectSpawn bonusSpawn = Add<GameObjectSpawn>(Obj("GameObjectSpawn"));
		bonusSpawn.spawnObject = bonus.transform;
		bonusSpawn.maxRandom = 3;
		bonusSpawn.pointTextFont = FontOf("PointFont");
		bonusSpawn.pointFontMaterial = Mat("PointFont");
		bonusSpawn.pointAudio = Clip("Point");
		bonusSpawn.gameTag = "Bonus";

		// The police car on the right edge, and its speed control 240 further on.
		GameObject cop = Vehicle("CopCar", null, 3000f, 0f, 4.4f, true);
		// On x 8 and 60 ahead; with lift 0 its box spans y -0.1 to 1.9.
		cop.transform.position = new Vector3(8f, 0f, 60f);
		CopCar_Setup copSetup = Add<CopCar_Setup>(cop);
		copSetup.frontWheels = Wheels(cop, "Wheel_FL", "Wheel_FR");
		copSetup.rearWheels = Wheels(cop, "Wheel_RL", "Wheel_RR");
		copSetup.wheelRadiusGraphic = cop.transform.Find("Wheel_FL");
		copSetup.suspensionDist = 0.2f;
		// The centre of mass is an empty child at the car's origin.
		copSetup.centerOfMass = Obj("CenterOfMass", null, cop).transform;
		// Layer 10 alone (mask 1024), which only SpeedControl is on.
		copSetup.speeControlLayerMask = 1 << SpeedLayer;
		copSetup.gearRatio = new float[] { 4f, 2f, 1f };
		GameObject speedControl = Obj("SpeedControl");
		speedControl.layer = SpeedLayer;
		// z 300 is 240 past the cop's 60; the 4 by 2 by 2 box spans y 0 to 2 and z 299 to 301.
		speedControl.transform.position = new Vector3(8f, 1f, 300f);
		Box(speedControl, Vector3.zero, new Vector3(4f, 2f, 2f));
	}

	static Transform PlayerCar(string name, GameObject rival, GameObject dust, Transform cam, GameObject shadow)
	{
		// Mass 15000, lift 0 and length 4.4, so the box spans local y -0.1 to 1.9 and z -2.2 to
		// 2.2.
		GameObject car = Vehicle(name, null, 15000f, 0f, 4.4f, true);
		// This is the car's only AudioSource and comes first, so the car's audio property returns
		// it.
		Add<AudioSource>(car);
		// Body is tagged Player, and it is what Handling gets as mainBody.
		GameObject body = Obj("Body", "Player", car);
		WheelSetup wheels = Add<WheelSetup>(car);
		wheels.FrontWheels = Wheels(car, "Wheel_FL", "Wheel_FR");
		wheels.RearWheels = Wheels(car, "Wheel_RL", "Wheel_RR");
		wheels.suspensionDistance = 0.2f;
		wheels.wheel = car.transform.Find("Wheel_FL");
		wheels.dust = dust;
		// Dust and gravel both use the murram mask, 512.
		wheels.dustLayerMask = 1 << MurramLayer;
		wheels.tireScreechSFX = Clip("TireScreech", 0.5f);
		wheels.rubberMaterial = Mat("Rubber");
		wheels.gravelAudioClip = Clip("Gravel");
		wheels.gravelLayerMask = 1 << MurramLayer;
		Acceleration acceleration = Add<Acceleration>(car);
		// Acceleration and Pause start disabled, so they get no Start or Update until something
		// enables them.
		acceleration.enabled = false;
		// Five gears, from 4 down to 1.2.
		acceleration.gearRatio = new float[] { 4f, 3f, 2.2f, 1.6f, 1.2f };
		acceleration.NOS_Sound = Clip("NOS", 2f);
		acceleration.slipSound = Clip("Slip", 0.5f);
		acceleration.pedal_Normal = Tex("Gas_Pedal");
		acceleration.pedal_Hover = Tex("Gas_Pedal_Hover");
		acceleration.reverse_Normal = Tex("Reverse_Pedal");
		acceleration.reverse_Hover = Tex("Reverse_Pedal_Hover");
		acceleration.NOS_Normal = Tex("NOS");
		acceleration.NOS_Hover = Tex("NOS_Hover");
		Add<Handling>(car).mainBody = body.transform;
		Add<CrashCheck>(car).crashSound = Clip("Crash");
		Add<Scoreboard>(car);
		Add<Pause>(car).enabled = false;
		Damage damage = Add<Damage>(car);
		damage.damageFrontTexture = Tex("DamageFront");
		damage.damageBackTexture = Tex("DamageBack");
		damage.mainCamera = cam;
		Add<Engine_Audio>(car).engineAudioClip = Clip("Engine");
		Add<ConductorVoice>(car).voiceOver = new AudioClip[] { Clip("Conductor_0", 2f), Clip("Conductor_1", 2f) };
		Add<PlayerMatRadio>(car).radioAudioClip = new AudioClip[] { Clip("Radio_0", 30f), Clip("Radio_1", 30f) };
		Add<Projector_active_Toggle>(car).shadowProjector = shadow;
		Add<SpawnRivalMat>(car).rivalMat = rival;
		// Each player car is a prefab; its scripts run only in a copy.
		Host.Prefab(car);
		return car.transform;
	}

	// A vehicle's root: a Rigidbody and a 2-high box from y -0.1 (when its root is at y lift), and four wheel
	// children of radius 0.4 (the first with the mesh that gives it) that reach the road's surface at y -0.2.
	static GameObject Vehicle(string name, string tag, float mass, float lift, float length, bool wheels)
	{
		// The box centre sits at y 0.9 - lift, so with lift 0 the 2-high box spans local y -0.1 to
		// 1.9, and with lift 0.5 it spans -0.6 to 1.4.
		GameObject car = Obj(name, tag);
		Add<Rigidbody>(car).mass = mass;
		Box(car, new Vector3(0f, 0.9f - lift, 0f), new Vector3(2f, 2f, length));
		if (wheels)
		{
			string[] names = { "Wheel_FL", "Wheel_FR", "Wheel_RL", "Wheel_RR" };
			for (int i = 0; i < 4; i++)
			{
				// Even indices are the left wheels at x -0.9, and the first two are the front at z
				// 1.3: i = 3 gives Wheel_RR at (0.9, 0.3 - lift, -1.3).
				Point(car, names[i], i % 2 == 0 ? -0.9f : 0.9f, 0.3f - lift, i < 2 ? 1.3f : -1.3f);
			}
			// Only Wheel_FL gets a mesh, 0.8 high and 0.8 deep, and it is the wheel passed to the
			// setup scripts.
			Shape(car.transform.Find("Wheel_FL").gameObject, new Vector3(0.3f, 0.8f, 0.8f));
		}
		return car;
	}

	static Transform[] Wheels(GameObject car, string a, string b)
	{
		// Transform.Find matches children by name and gives null for a missing one, so this is
		// called only for vehicles built with wheels.
		return new Transform[] { car.transform.Find(a), car.transform.Find(b) };
	}

	// A barrier for the traffic pool: inactive, with a Rigidbody and a box from y -0.1 once its script sets y -0.95.
	static GameObject Barrier(string tag)
	{
		GameObject barrier = Obj(tag, tag);
		Add<Rigidbody>(barrier).mass = 5000f;
		// Centred 1.9 up with a height of 2.1, the box spans local y 0.85 to 2.95; at the y -0.95
		// its script sets, that becomes -0.1 to 2.0.
		Box(barrier, new Vector3(0f, 1.9f, 0f), new Vector3(3f, 2.1f, 1f));
		// Set inactive before Prefab, so copies start inactive, as with the traffic car.
		barrier.SetActive(false);
		Host.Prefab(barrier);
		return barrier;
	}

	static Transform Structure<T>(string name) where T : Component
	{
		GameObject structure = Obj(name);
		Add<T>(structure);
		Host.Prefab(structure);
		return structure.transform;
	}

	static GameObject Coin(GameObject powerUp, int index, Type spin)
	{
		// Coins are numbered from 1: index 0 gives Coin_1 at local z 0, and index 4 gives Coin_5
		// at z 16.
		GameObject coin = Obj("Coin_" + (index + 1), null, powerUp);
		coin.transform.localPosition = new Vector3(0f, 0f, index * 4f);
		// Each coin gets a 1-unit trigger box and an Animation before its spin script.
		Box(coin, Vector3.zero, Vector3.one).isTrigger = true;
		Add<Animation>(coin);
		coin.AddComponent(spin);
		return coin;
	}

	static GUITexture Hud<T>(string name, string tag) where T : Component
	{
		// new Rect() is all zeros, so each HUD texture has no size until a script sets pixelInset.
		GUITexture texture = GuiTex(name, tag, new Rect());
		Add<T>(texture.gameObject);
		return texture;
	}

	static GUIText Text<T>(string name, string tag, string text) where T : Component
	{
		GUIText guiText = Add<GUIText>(Obj(name, tag));
		guiText.text = text;
		Add<T>(guiText.gameObject);
		return guiText;
	}

	/// <summary>
	/// An empty child at the given local position, used as a spawn point or a wheel.
	/// </summary>
	static void Point(GameObject parent, string name, float x, float y, float z)
	{
		Obj(name, null, parent).transform.localPosition = new Vector3(x, y, z);
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		// The collider is returned so that callers can set isTrigger.
		BoxCollider box = Add<BoxCollider>(go);
		box.center = center;
		box.size = size;
		return box;
	}

	// A mesh renderer whose bounds have the given size.
	static void Shape(GameObject go, Vector3 size)
	{
		Mesh mesh = new Mesh();
		// Two vertices at -size/2 and size/2: (20, 0, 80) gives the corners (-10, 0, -40) and (10,
		// 0, 40).
		mesh.vertices = new Vector3[] { size * -0.5f, size * 0.5f };
		Add<MeshFilter>(go).mesh = mesh;
		Add<MeshRenderer>(go);
	}
}
