/*
 * Plays Unity's part for scene files and physics. Open hands Levels and Build to the engine and
 * queues a level, and from then on every load, by name or index, is built by Build from this
 * layout. Fields the inspector would fill are set directly on the scripts as objects are made, and
 * objects made Hidden stay asleep until something shows them. Step is the per-frame entry point:
 * it sets the velocity of the car tagged Player from the pedal's state, then runs one engine
 * frame.
 */
using UnityEngine;

// Unity's part: builds each scene's objects as its scene file would, and moves the car as the
// physics would, since the car's drive is not in these scripts.
public class Scenes {
	/// <summary>
	/// The index in this array is what Application.loadedLevel reports and what LoadLevel(int)
	/// loads; MainMenu is 0.
	/// </summary>
	public static string[] Levels = { "MainMenu", "DesertScene", "JungleScene", "BeachScene", "SnowScene", "SewerScene" };
	/// <summary>
	/// Read only when the menu is built, so a change after that waits for the next menu build.
	/// </summary>
	public static string RaceScene = "DesertScene";

	public static void Open (string level) {
		Engine.levels = Levels;
		Engine.BuildLevel = Build;
		Application.LoadLevel (level);
		// A zero-length frame carries out the queued load at its end; the new level's scripts
		// first wake on the next Step.
		Engine.Frame (0);
	}

	// One frame: the held pedal drives the car along +z at up to 25, and it rolls to rest when let
	// go. The pedal is let go when its collider goes off.
	public static void Step (float seconds) {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		GameObject pedal = GameObject.Find ("accel");
		if (player != null && pedal != null) {
			Accel accel = pedal.GetComponent<Accel> ();
			if (accel.accel && !pedal.GetComponent<BoxCollider> ().enabled)
				accel.StopCar ();
			// Scaled by timeScale, so with a timeScale of 0 the speed does not change.
			float dt = seconds * Time.timeScale;
			// At 1/30 s frames the car gains 1/3 per frame and reaches 25 from rest after 75
			// frames (2.5 s); let go at 25 it loses 4/3 per frame and stops after 19 frames.
			float speed = accel.accel ? Mathf.MoveTowards (player.rigidbody.velocity.z, 25, dt * 10) : Mathf.MoveTowards (player.rigidbody.velocity.z, 0, dt * 40);
			// Replaces the whole velocity, so the car only ever moves along z.
			player.rigidbody.velocity = new Vector3 (0, 0, speed);
		}
		Engine.Frame (seconds);
	}

	static void Build (string level) {
		// Every name other than MainMenu gets the race layout; the race levels differ only in the
		// sky and beach objects Race adds by level name.
		if (level == "MainMenu")
			Menu ();
		else
			Race ();
	}

	static GameObject Make (string name, GameObject parent) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T> (string name, GameObject parent) where T : Component, new() {
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Inactive from the start, so it and its children are not found by name and their scripts do
	/// not wake until SetActive(true).
	/// </summary>
	static GameObject Hidden (string name, GameObject parent) {
		GameObject go = Make (name, parent);
		go.SetActive (false);
		return go;
	}

	// A sprite button with its "off" sprite as child 0.
	static GameObject Toggle (string name, GameObject parent) {
		UISprite on = Add<UISprite> (name, parent);
		Add<UISprite> (name + "Off", on.gameObject).enabled = false;
		return on.gameObject;
	}

	static void Menu () {
		Make ("SaveData", null).AddComponent<upgradingCoins> ();
		GameObject ui = Make ("UI Root", null);
		// The scene PlayCar loads is fixed here, from RaceScene as it is when the menu is built.
		Add<UISettigs> ("UIController", ui).RaceScene = RaceScene;
		Add<BoxCollider> ("play", ui);
		multiplayerScript multi = Add<multiplayerScript> ("MultiplayerButton", ui);
		multi.SharePanel = Make ("SharePanel", ui);
		multi.connectionpanel = Hidden ("ConnectionPanel", ui);
		multi.ModePanel = Make ("ModePanel", ui);
		Add<UILabel> ("TotalCoinsLabel", ui).text = PlayerPrefs.GetInt ("coins").ToString ();
		Add<AdvertisementTest> ("RewardedVideoButton", ui);
		// CutScene has no parent and is not hidden, so it is found at once; Program waits for it
		// to go.
		CutScript cut = Add<CutScript> ("CutScene", null);
		cut.gameObject.AddComponent<AudioSource> ();
		cut.cutScene = Hidden ("MenuScreen", ui);
		cut.timer = 3;
		cut.waitsecond = 1;
	}

	static GameObject Car (string name, GameObject parent, bool player) {
		GameObject car = Hidden (name, parent);
		Add<Animator> ("Driver", car);
		car.AddComponent<Rigidbody> ();
		// The name label's UI Root becomes child 1 of the car, after the Driver animator at child
		// 0.
		UILabel label = Add<UILabel> ("Name", Make ("UI Root", car));
		if (player) {
			car.tag = "Player";
			car.AddComponent<GameData> ();
			car.AddComponent<PlayerDistance> ().PlayerName = label;
			car.AddComponent<OnAwakeUsePhotonView> ();
		}
		return car;
	}

	static void Race () {
		GameObject ui = Make ("UI Root", null);
		Make ("GameEnd", null).AddComponent<GameEndScript> ();
		Make ("TrackPath", null).AddComponent<TrackPath> ().Tracks = new GameObject[] { Make ("Track", null) };
		GameObject ads = Make ("Ads", null);
		ads.tag = "Add";
		ads.AddComponent<AndroidAdMobBannerInterstitial> ();

		GameObject sounds = Make ("Sounds", null);
		foreach (string s in new string[] { "Car Brake", "Motoroffload", "ClapsSound" })
			Add<AudioSource> (s, sounds);
		GameObject lowBattery = Add<AudioSource> ("LowBattery", sounds).gameObject;
		SelectedCars selected = Add<SelectedCars> ("SelectedCars", null);
		selected.sfxParent = sounds;
		AudioSource music = Add<AudioSource> ("Music", selected.gameObject);
		Add<AudioSource> ("CarEngineSound1", selected.gameObject);
		// All three cars are tagged Player but start hidden, so Step finds no car to drive until
		// one is shown.
		selected.UserSelectedCar = new GameObject[3];
		for (int i = 0; i < 3; i++)
			selected.UserSelectedCar [i] = Car ("Car" + i, selected.gameObject, true);

		CoinsSet coins = Add<CoinsSet> ("Coins", null);
		// Forty coins, one every 50 along z from 50 to 2000.
		for (int z = 50; z <= 2000; z += 50)
			Make ("Coin", coins.gameObject).transform.position = new Vector3 (0, 1, z);
		// loadedLevelName already holds the new level here, since the engine sets it before
		// calling BuildLevel.
		if (Application.loadedLevelName == "DesertScene") {
			Make ("AirShip", null).transform.position = new Vector3 (-30, 40, 0);
			Make ("BI_PLANE", null).transform.position = new Vector3 (10, 20, 0);
		}
		if (Application.loadedLevelName == "BeachScene") {
			Make ("Suffer", null).transform.position = new Vector3 (-20, 0, 0);
			Make ("SufferDie", null).transform.position = new Vector3 (-20, 0, 0);
		}

		GameObject waitingCamera = Make ("WaitingCamera", null);
		waitingCamera.AddComponent<Camera> ();
		// Camera.main stays null while this MainCamera is hidden; the untagged waiting camera is
		// the only active camera until then.
		GameObject raceCamera = Hidden ("RaceCamera", null);
		raceCamera.tag = "MainCamera";
		Camera camera = raceCamera.AddComponent<Camera> ();
		Add<AudioSource> ("CameraMusic", raceCamera);
		Add<AudioSource> ("CameraSound", raceCamera);
		Make ("CameraHud", raceCamera);
		CarSmoothFollow follow = raceCamera.AddComponent<CarSmoothFollow> ();
		follow.height = 3;
		follow.lookAtVector = new Vector3 (2, 1, 4);
		follow.distance = 8.5f;
		follow.distanceSnapTime = 0.3f;
		follow.distanceMultiplier = 0.1f;

		GameObject hud = Make ("Hud", ui);
		// The slider, bar and fuel label made under FuelUI cannot be found by name until it is
		// shown.
		GameObject fuelUi = Hidden ("FuelUI", hud);
		GameObject controls = Make ("Controls", hud);
		Accel accel = Add<Accel> ("accel", controls);
		follow.camZoom = accel;
		accel.gameObject.AddComponent<BoxCollider> ();
		accel.brake = Add<BoxCollider> ("brake", controls).gameObject;
		accel.fuel = Add<UISlider> ("FuelSlider", fuelUi);
		accel.fuel.value = 1;
		accel.fuelbar = Add<UISprite> ("FuelBar", fuelUi);
		accel.fuelbar.color = new Color (0, 1, 0, 1);
		accel.fuelwaring = Hidden ("FuelWarning", hud);
		accel.uiobject = Make ("Dashboard", hud);
		accel.statscreen = Hidden ("StatScreen", ui);
		accel.lowbattery = lowBattery;
		accel.mainCamera = camera;
		accel.airtimecoins = Add<UILabel> ("AirTimeCoins", accel.uiobject);
		accel.cointext = Add<TextMesh> ("CoinText", null);
		accel.RpmMeter = Make ("RpmNeedle", accel.uiobject);
		accel.SpeedMeter = Make ("SpeedNeedle", accel.uiobject);
		accel.ResumeGamePanel = Hidden ("ResumeGamePanel", ui);
		accel.timer = 0.5f;

		PauseScript pause = Add<PauseScript> ("Pause", hud);
		pause.Pausepanel = Make ("PausePanel", ui);
		pause.Pausepanel.transform.position = new Vector3 (0, 1000, 0);
		pause.accel = accel.gameObject;
		pause.break1 = accel.brake;
		pause.sound = Toggle ("SoundButton", pause.Pausepanel);
		pause.music = Toggle ("MusicButton", pause.Pausepanel);
		pause.fuelslider = accel.fuel.gameObject;
		pause.fuelLabel = Add<UILabel> ("FuelLabel", fuelUi).gameObject;
		pause.musicObject = music.gameObject;
		pause.soundObject = sounds;
		pause.quitpanel = Hidden ("QuitPanel", ui);
		pause.statusbar = Make ("StatusBar", hud);
		pause.rpm = accel.RpmMeter;
		pause.speedmeter = accel.SpeedMeter;
		pause.DistanceText = Add<UILabel> ("DistanceText", pause.statusbar);
		pause.HighScore = Add<UILabel> ("HighScore", pause.statusbar);
		pause.Distancestats = Add<UILabel> ("DistanceStats", accel.statscreen);
		pause.Coinstats = Add<UILabel> ("CoinStats", accel.statscreen);
		pause.LevelCleared = Add<UILabel> ("LevelCleared", ui).gameObject;
		pause.LevelCleared.transform.position = new Vector3 (1000, 0, 0);
		pause.mainCamera = raceCamera;

		WaitingforPlayer waiting = Add<WaitingforPlayer> ("Waiting", null);
		waiting.waitingbar = Make ("WaitingBar", ui);
		waiting.waiting = Add<UILabel> ("WaitLabel", waiting.waitingbar);
		waiting.playerwait = Make ("WaitMarker", waiting.waitingbar);
		waiting.uiobjects = hud;
		waiting.fuellow = fuelUi;
		waiting.camera = waitingCamera;
		waiting.camera1 = raceCamera;
		waiting.controlobjects = controls;
		// Two opponent cars, hidden and untagged with no player scripts, paired with three names.
		waiting.OpponentCars = new GameObject[] { Car ("Opponent0", null, false), Car ("Opponent1", null, false) };
		waiting.OpponentNames = new string[] { "Volt", "Amp", "Ohm" };
	}
}
