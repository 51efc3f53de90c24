// Stand-in for the AppLovin ad SDK's Unity plug-in: no ad network is reached; the call logs one line.
using System;

public static class AppLovin
{
	public static void SetUnityAdListener(string gameObjectName) => Console.WriteLine("AppLovin: ad listener is " + gameObjectName);
}
