// Stand-in for the GoogleAnalytics plug-in: it sends nothing and prints the screen it was asked to log.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake ()
	{
		instance = this;
	}

	public void LogScreen (string title)
	{
		Console.WriteLine("[analytics] " + title);
	}
}
