// Stand-in for the phone's share plug-in (SocialNetworks): nothing is shared; the call logs one line.
using System;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) => Console.WriteLine("Share: " + title + " " + url);
}
