/*
 * Drives the car, train, carriage, speed-zone, speedometer and slow-time scripts through simulated
 * 0.1-second frames on straight routes built by Route, then checks the fields and statics they
 * leave behind. Most tests set a script's fields or statics between frames, such as WPindexPointer
 * or currentSpeed, to reach a stretch of route without driving it. Statics such as
 * IntroEngine.currentSpeed and IntroEngine1.speedup are not reset by the GameTest constructor, so
 * a test sets what it reads, and the mission test clears levelClear again at its end.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DriveTests : GameTest
{
	[Fact]
	public void CarFollowsTheWaypointsUpToTheSpeedLimitAndTurnsTheWheel()
	{
		// Waypoints lie at (-10i, 0, 10i) for i from 1 to 40, a straight line whose yaw is 315
		// degrees, which the eulerAngles check below expects.
		IntroEngine car = Car(Route(40, new Vector3(-10, 0, 10)));
		// Sixty frames of 0.1 seconds simulate six seconds of driving.
		Steps(60);
		Assert.InRange(car.WPindexPointer, 5, 15);
		// The bound ties position to the index; for example, at index 10 the car must be past z =
		// 86.
		Assert.True(car.transform.position.z > 10 * car.WPindexPointer - 14);
		// Exact equality expects the speed to settle on the 35 limit, not overshoot it with accel
		// 10.
		Assert.Equal(35f, IntroEngine.currentSpeed);
		Assert.InRange(car.transform.eulerAngles.y, 314, 316);
		Assert.InRange(car.SteeringWheel.eulerAngles.z, 44, 46);
	}

	[Fact]
	public void SpeedLimitsChangeAtTheListedWaypointsAndBrakingStretchesTakeTurns()
	{
		// Waypoints 1000 apart lie far beyond the few units a frame moves the car, so each step is
		// read at the index WPindexPointer is set to.
		IntroEngine car = Car(Route(230, new Vector3(0, 0, 1000)));
		Steps(1);
		// Each pair is a waypoint index and the limit expected after one frame there.
		foreach ((int waypoint, float limit) in new[] { (38, 38f), (50, 35f), (81, 51f), (112, 35f), (218, 45f), (229, 35f) })
		{
			car.WPindexPointer = waypoint;
			Steps(1);
			Assert.Equal(limit, car.speedLimit);
		}
		// Runs one frame from a chosen index and speed and returns the speed after it, so a drop
		// means braking and a rise means speeding up.
		float SpeedAt(int waypoint, float speed)
		{
			car.WPindexPointer = waypoint;
			IntroEngine.currentSpeed = speed;
			Steps(1);
			return IntroEngine.currentSpeed;
		}
		// Which stretch brakes depends on the last one visited: at first only 35 brakes, after a
		// frame at 37 it is 91 instead, and after a frame at 109 it is 35 again.
		Assert.True(SpeedAt(35, 20) < 20);
		Assert.True(SpeedAt(91, 20) > 20);
		SpeedAt(37, 20);
		Assert.True(SpeedAt(91, 20) < 20);
		Assert.True(SpeedAt(35, 20) > 20);
		SpeedAt(109, 20);
		Assert.True(SpeedAt(35, 20) < 20);
		// From 1.1 a braking frame ends at exactly zero, not below it.
		Assert.Equal(0, SpeedAt(35, 1.1f));
	}

	[Fact]
	public void IntroLoopsAtWaypoint23InTheMenuSceneWithTheTrain()
	{
		// GameTest starts in GamePlay, so mainmenu is loaded before the car is built.
		Load("mainmenu");
		IntroEngine car = Car(Route(30, new Vector3(0, 0, 1000)));
		car.train = Add<IntroEngine1>("train").transform;
		car.IntroE1 = car.train.GetComponent<IntroEngine1>();
		car.IntroE1.waypoints = Route(30, new Vector3(0, 0, 1000));
		car.IntroEC = Add<IntroEngineCarriage>("carriage");
		car.IntroEC.waypoints = Route(30, new Vector3(0, 0, 1000));
		Steps(1);
		// After one frame at index 23 all three pointers are expected back at 0, and the car and
		// train must sit within half a unit of the fixed points below.
		car.WPindexPointer = car.IntroE1.WPindexPointer = car.IntroEC.WPindexPointer = 23;
		Steps(1);
		Assert.Equal(0, car.WPindexPointer + car.IntroE1.WPindexPointer + car.IntroEC.WPindexPointer);
		Assert.InRange(Vector3.Distance(car.transform.position, new Vector3(-0.8847179f, 12.6789f, -51.91936f)), 0, 0.5f);
		Assert.InRange(Vector3.Distance(car.train.position, new Vector3(-21.56789f, 14.84404f, -30.53106f)), 0, 0.5f);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void MissionTurnsOnItsSpeedManagerAndItsCheckpointClearsTheLevel(int mission)
	{
		PlayerPrefs.SetInt("Mission", mission);
		IntroEngine car = Car(Route(40, new Vector3(0, 0, 1000)));
		car.speedmanagers = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3"), new GameObject("4") };
		car.levelclearPanel = new GameObject("levelclearPanel");
		car.levelclearPanel.SetActive(false);
		car.levelNoText_RT = Add<Text>("right");
		car.levelNoText_LT = Add<Text>("left");
		car.moreLevels_textLt = new GameObject("moreLeft");
		car.moreLevels_textRt = new GameObject("moreRight");
		car.moreLevels_textLt.SetActive(false);
		car.moreLevels_textRt.SetActive(false);
		Steps(1);
		// Only the speed manager at index mission - 1 may be active.
		Assert.Equal(new[] { mission == 1, mission == 2, mission == 3, mission == 4 }, Array.ConvertAll(car.speedmanagers, m => m.activeSelf));

		// mission % 4 + 1 names another mission's checkpoint; for example, mission 4 gives
		// checkpoint1, and it must not clear the level.
		Collider other = Add<Collider>("checkpoint" + (mission % 4 + 1));
		other.gameObject.tag = "checkpoint";
		car.gameObject.SendMessage("OnTriggerEnter", other);
		Assert.True(car.enabled && !car.levelclearPanel.activeSelf);

		Collider own = Add<Collider>("checkpoint" + mission);
		own.gameObject.tag = "checkpoint";
		car.gameObject.SendMessage("OnTriggerEnter", own);
		// The checkpoint numbered like the mission sets levelClear, shows the panel and disables
		// the car script.
		Assert.True(IntroEngine.levelClear && car.levelclearPanel.activeSelf && !car.enabled);
		Assert.Equal(mission.ToString(), car.levelNoText_RT.text);
		Assert.Equal(mission.ToString(), car.levelNoText_LT.text);
		Assert.Equal(0, AudioListener.volume);
		// The more-levels texts appear only after mission 4.
		Assert.Equal(mission >= 4, car.moreLevels_textLt.activeSelf && car.moreLevels_textRt.activeSelf);
		Steps(1);
		// The next frame moves on to the ad scene.
		Assert.Equal("AdScene", Application.loadedLevelName);
		// levelClear is static and outlives the test.
		IntroEngine.levelClear = false;
	}

	[Fact]
	public void TrainLoopsItsRouteAndTheCarriageBrakesWhileTheEngineIsNotSpeedingUp()
	{
		IntroEngine1 engine = Add<IntroEngine1>("train");
		// Two waypoints at z 5 and 10, so the route wraps after the second.
		engine.waypoints = Route(2, new Vector3(0, 0, 5));
		engine.accel = 20;
		int reached = 0;
		// reached counts the pointer turning to 1 and then back to 0, a full lap, within at most
		// 30 frames.
		for (int i = 0; i < 30 && reached < 2; i++)
		{
			Steps(1);
			if (engine.WPindexPointer == (reached + 1) % 2) reached++;
		}
		Assert.Equal(2, reached);
		Assert.Equal(10f, engine.currentSpeed);

		IntroEngineCarriage carriage = Add<IntroEngineCarriage>("carriage");
		carriage.waypoints = Route(2, new Vector3(0, 0, 1000));
		Steps(1);
		carriage.currentSpeed = 5;
		IntroEngine1.speedup = false;
		Steps(1);
		// With speedup false the carriage loses speed in one frame; once it is true the speed must
		// stay above 5 - 10/150, about 4.933.
		Assert.True(carriage.currentSpeed < 5);
		IntroEngine1.speedup = true;
		Steps(1);
		Assert.True(carriage.currentSpeed > 5 - 10 / 150f);
	}

	[Fact]
	public void SpeedZonesSetTheLimitsOfTheWholeTrain()
	{
		// Disabled sections receive no Update, so each speedLimit read below was set by the zone.
		GameObject Section<T>() where T : MonoBehaviour
		{
			T section = Add<T>();
			section.enabled = false;
			return section.gameObject;
		}
		ManageSpeed zones = Add<ManageSpeed>();
		// Three carriages, then the engine at index 3.
		zones.trainsects = new[] { Section<IntroEngineCarriage>(), Section<IntroEngineCarriage>(), Section<IntroEngineCarriage>(), Section<IntroEngine1>() };
		// Each zone is entered in turn and every section must then hold its limit; the last two
		// names differ only in case, and both give 30.
		foreach ((string zone, float limit) in new[] { ("slowTrainSpeed", 25f), ("increaseTrainSpeed", 60f), ("slowTrainSpeed2", 30f), ("SlowTrainSpeed", 30f) })
		{
			Enter(zones, zone);
			for (int i = 0; i < 3; i++)
				Assert.Equal(limit, zones.trainsects[i].GetComponent<IntroEngineCarriage>().speedLimit);
			Assert.Equal(limit, zones.trainsects[3].GetComponent<IntroEngine1>().speedLimit);
		}
	}

	[Fact]
	public void SpeedometerShowsFiveTimesTheSpeedAndFlickersAfterFiveSeconds()
	{
		// At speed 20 the first frame shows 99; after 49 to 52 frames, about five seconds, the
		// text switches between 100 and 99 every frame.
		IntroEngine.currentSpeed = 20;
		TextMesh text = Add<TextMesh>("speedometer");
		text.gameObject.AddComponent<speedText>();
		Steps(1);
		Assert.Equal("99", text.text);
		int frames = 0;
		while (text.text == "99" && frames++ < 60) Steps(1);
		Assert.InRange(frames, 49, 52);
		Assert.Equal("100", text.text);
		Steps(1);
		Assert.Equal("99", text.text);
		Steps(1);
		Assert.Equal("100", text.text);
	}

	[Fact]
	public void SlowTimeHalvesTheGameAndSlowTime1RestoresIt()
	{
		IntroEngine car = Car(Route(2, new Vector3(0, 0, 1000)));
		// accel 0 keeps the speed at the 20 set below, so the distance per frame depends only on
		// timeScale.
		car.accel = 0;
		Steps(1);
		IntroEngine.currentSpeed = 20;
		Enter(Add<SlowTime>());
		Assert.Equal(0.5f, Time.timeScale);
		float z = car.transform.position.z;
		Steps(1);
		// A 0.1-second frame scaled by 0.5 at speed 20 moves the car 20 × 0.05 = 1 unit.
		Assert.Equal(1f, car.transform.position.z - z, 3);
		Enter(Add<SlowTime1>());
		z = car.transform.position.z;
		Steps(1);
		// Back at timeScale 1, the same frame moves 20 × 0.1 = 2 units.
		Assert.Equal(2f, car.transform.position.z - z, 3);
	}
}
