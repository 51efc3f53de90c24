using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts and the stand-in share static state (PlayerPrefs, Time, the loaded scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a fresh GamePlay scene, as the game would after a load.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Application.levels = new[] { "mainmenu", "GamePlay", "splash", "AdScene" };
		Load("GamePlay");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}

	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		Frame.Step(0);
	}

	protected static void Steps(int frames)
	{
		for (int i = 0; i < frames; i++) Frame.Step(0.1f);
	}

	protected static T Add<T>(string name = "object", Vector3 at = default) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.position = at;
		return go.AddComponent<T>();
	}

	protected static void Enter(Component target, string other = "other") =>
		target.gameObject.SendMessage("OnTriggerEnter", Add<Collider>(other));

	/// <summary>What the scripts and the stand-ins print while the action runs.</summary>
	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>A waypoint every step along a line from the origin.</summary>
	protected static Transform Route(int count, Vector3 step)
	{
		Transform route = new GameObject("waypoints").transform;
		for (int i = 1; i <= count; i++)
			new GameObject("waypoint" + i) { transform = { parent = route, position = step * i } };
		return route;
	}

	/// <summary>The car as the scene sets it up, with accel raised from its default.</summary>
	protected static IntroEngine Car(Transform route)
	{
		IntroEngine car = Add<IntroEngine>("car");
		car.accel = 10;
		car.waypoints = route;
		car.car = car.transform;
		car.SteeringWheel = new GameObject("SteeringWheel") { transform = { parent = car.transform } }.transform;
		return car;
	}
}
