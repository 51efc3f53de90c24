// The example host: plays Unity's part for one run of the game. It sets the build list, builds in code
// the objects of whichever scene is loaded (as the scene files would hold them), steps frames of 0.1 s
// and sends the input and trigger events that a player and the physics would.
using System;
using AirpushSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The static fields hold the objects Build made for the scene last loaded; a field that the new
/// scene's branch does not set keeps pointing at an earlier scene's object.
/// </summary>
static class Host
{
	/// <summary>
	/// The name of the scene whose objects Build last made; Step compares it with
	/// Application.loadedLevelName to see that a load has finished.
	/// </summary>
	static string scene;
	static MainMenu menu;
	static GameObject level1Button;
	static PluginTest splash;
	static IntroEngine car;
	static Collider checkpoint;
	static AdListenerManager adListener;
	static TextMesh speedometer;
	static IntroEngine1 train;

	static void Main()
	{
		// Index 0 loads at start, so mainmenu comes first; Build makes objects only for these four
		// names.
		Application.levels = new[] { "mainmenu", "GamePlay", "splash", "AdScene" };
		Build();
		Step();
		Console.WriteLine($"Main menu: volume {AudioListener.volume}, music playing {menu.audio.isPlaying}");

		Console.WriteLine("Play pressed");
		menu.ShowSplashScene();
		Step();
		while (scene == "splash")
		{
			string shown = splash.progress.text;
			Step();
			if (splash.progress.text != shown)
				Console.WriteLine($"Splash: loading bar {splash.loadingBar.fillAmount}, {splash.progress.text}");
		}
		// Build ran at the end of the previous step, so the rebuilt menu's scripts get Awake and
		// Start only in this one, before its panels are read.
		Step();
		// Child 0 of the level 2 button is the lock object Build made for it, so its activeSelf
		// tells whether that level is still locked.
		Console.WriteLine($"Main menu: level panel shown {menu.levelPanel.activeSelf}, level 2 locked {menu.level2btn.transform.GetChild(0).gameObject.activeSelf}");

		Console.WriteLine("Level 1 selected and started");
		EventSystem.current.SetSelectedGameObject(level1Button);
		menu.startgame();
		Step();
		// Each frame is 0.1 s, so every tenth frame adds a second: frame 30 prints as 3 s. The
		// twelve steps of the pause at frame 60 are not counted.
		for (int frame = 1; scene == "GamePlay"; frame++)
		{
			Step();
			// Checked again because the step just taken may have loaded another scene and
			// destroyed the car and train.
			if (frame % 10 == 0 && scene == "GamePlay")
				Console.WriteLine($"Drive {frame / 10} s: speedometer {speedometer.text}, car at z {car.transform.position.z:F1} " +
					$"heading for waypoint {car.WPindexPointer}, train at z {train.transform.position.z:F1}");
			if (frame == 60)
			{
				// A press lasts one frame, since Frame.Step clears the pressed keys; the ten steps
				// in between run at whatever time scale the first press left.
				Input.Press(KeyCode.Escape);
				Step();
				Console.WriteLine($"Escape: paused, time scale {Time.timeScale}, volume {AudioListener.volume}, car at z {car.transform.position.z:F1}");
				for (int i = 0; i < 10; i++) Step();
				Input.Press(KeyCode.Escape);
				Step();
				Console.WriteLine($"Escape again: time scale {Time.timeScale}, volume {AudioListener.volume}, car at z {car.transform.position.z:F1}");
			}
		}
		// One more step, so the scene built after GamePlay runs Awake and Start before the ad
		// event is raised.
		Step();
		Console.WriteLine("The ad closes");
		adListener.RaiseAdDestroyed();
		// A load that the handlers request completes only at the end of this step, so the last
		// line shows the scene it led to.
		Step();
		Console.WriteLine($"Mission {PlayerPrefs.GetInt("Mission")}, Level1Clear {PlayerPrefs.GetString("Level1Clear")}, scene {Application.loadedLevelName}");
	}

	/// <summary>One frame of 0.1 s; the physics' trigger, then the new scene's objects when one loaded.</summary>
	static void Step()
	{
		Frame.Step(0.1f);
		// Stands in for the physics: the waypoints lie on x 0, so a car on them at z 296.5 is 3.5
		// from the checkpoint at z 300 and is sent OnTriggerEnter, again on each frame it stays
		// within 4.
		if (scene == "GamePlay" && car.enabled && Vector3.Distance(car.transform.position, checkpoint.transform.position) < 4)
			car.gameObject.SendMessage("OnTriggerEnter", checkpoint);
		if (Application.loadedLevelName != scene) Build();
	}

	static GameObject Make(string name, bool active = true, Transform parent = null, Vector3 at = default)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		// The parent is set before the position, so at is taken as a world position and converted
		// into the parent's space.
		go.transform.parent = parent;
		go.transform.position = at;
		return go;
	}

	static void Build()
	{
		scene = Application.loadedLevelName;
		Console.WriteLine("-- scene " + scene + " loaded");
		if (scene == "mainmenu")
		{
			GameObject go = Make("MainMenu");
			go.AddComponent<AudioSource>();
			menu = go.AddComponent<MainMenu>();
			menu.soundonbtn = Make("soundon");
			menu.soundoffbtn = Make("soundoff");
			menu.menuPanel = Make("menuPanel");
			menu.levelPanel = Make("levelPanel", false);
			menu.quitPanel = Make("quitPanel", false);
			menu.InsertDevicePanel = Make("InsertDevicePanel", false);
			level1Button = Make("level1", true, menu.levelPanel.transform);
			GameObject[] locked = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				// Levels 2 to 4 each get a lock as their first child, which Main reads for level
				// 2.
				locked[i] = Make("level" + (i + 2), true, menu.levelPanel.transform);
				Make("lock", true, locked[i].transform);
			}
			menu.level2btn = locked[0];
			menu.level3btn = locked[1];
			menu.level4btn = locked[2];
			Make("EventSystem").AddComponent<EventSystem>();
		}
		else if (scene == "splash")
		{
			GameObject go = Make("splash");
			splash = go.AddComponent<PluginTest>();
			splash.loadingBar = go.AddComponent<Image>();
			splash.progress = go.AddComponent<Text>();
		}
		else if (scene == "GamePlay")
		{
			Transform route = Make("waypoints").transform, rails = Make("rails").transform;
			// Forty waypoints for the car at z 10 to 400 on x 0, and forty rails for the train at
			// the same z on x 8.
			for (int i = 1; i <= 40; i++)
			{
				Make("waypoint" + i, true, route, new Vector3(0, 0, 10 * i));
				Make("rail" + i, true, rails, new Vector3(8, 0, 10 * i));
			}
			train = Make("train", true, null, new Vector3(8, 0, 0)).AddComponent<IntroEngine1>();
			train.waypoints = rails;
			train.accel = 3;
			GameObject[] trainsects = new GameObject[4];
			for (int i = 0; i < 3; i++)
			{
				IntroEngineCarriage carriage = Make("carriage" + (i + 1), true, null, new Vector3(8, 0, -6 * (i + 1))).AddComponent<IntroEngineCarriage>();
				carriage.waypoints = rails;
				carriage.accel = 3;
				trainsects[i] = carriage.gameObject;
			}
			// trainsects holds the three carriages, then the engine; every ManageSpeed shares this
			// one array.
			trainsects[3] = train.gameObject;

			GameObject go = Make("car");
			car = go.AddComponent<IntroEngine>();
			car.accel = 5;
			car.car = go.transform;
			car.waypoints = route;
			car.train = train.transform;
			car.IntroE1 = train;
			car.IntroEC = trainsects[0].GetComponent<IntroEngineCarriage>();
			car.SteeringWheel = Make("SteeringWheel", true, go.transform).transform;
			car.speedmanagers = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				car.speedmanagers[i] = Make("speedmanager" + (i + 1));
				car.speedmanagers[i].AddComponent<ManageSpeed>().trainsects = trainsects;
			}
			car.levelclearPanel = Make("levelclearPanel", false);
			car.levelNoText_RT = Make("levelNo_RT", true, car.levelclearPanel.transform).AddComponent<Text>();
			car.levelNoText_LT = Make("levelNo_LT", true, car.levelclearPanel.transform).AddComponent<Text>();
			car.moreLevels_textRt = Make("moreLevels_RT", false);
			car.moreLevels_textLt = Make("moreLevels_LT", false);

			speedometer = Make("speedometer").AddComponent<TextMesh>();
			speedometer.gameObject.AddComponent<speedText>().car = go.transform;
			pauseMenu pause = Make("pauseMenu").AddComponent<pauseMenu>();
			pause.Background = new Texture2D(400, 300);
			pause.paused = new Texture2D(200, 60);
			pause.menu = pause.restart = pause.resume = new Texture2D(100, 50);
			pause.skin_menu = new GUISkin { customStyles = new GUIStyle[16] };
			// z 300 is also waypoint 30's position; Step fires this checkpoint when the car comes
			// within 4 of it.
			checkpoint = Make("checkpoint1", true, null, new Vector3(0, 0, 300)).AddComponent<Collider>();
			checkpoint.gameObject.tag = "checkpoint";
		}
		else if (scene == "AdScene")
		{
			GameObject go = Make("AdScene");
			DemoAdShow ad = go.AddComponent<DemoAdShow>();
			ad.m_AdListener = adListener = go.AddComponent<AdListenerManager>();
			ad.m_adManager = go.AddComponent<CallAdManager>();
		}
	}
}
