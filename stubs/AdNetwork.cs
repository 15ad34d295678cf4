// Stand-in for the ad network's SDK that the Chartboost ad classes call: an interstitial is cached
// when asked, shown as a printed line, and reported closed on the next frame. No ad is fetched.
using System;
using UnityEngine;

public static class AdNetwork
{
	static bool cached;

	public static event Action closed;

	public static void Cache ()
	{
		cached = true;
	}

	public static bool IsReady ()
	{
		return cached;
	}

	public static void Show ()
	{
		cached = false;
		Console.WriteLine("[ad] interstitial shown");
		Engine.NextFrame(() =>
		{
			Console.WriteLine("[ad] interstitial closed");
			if (closed != null) closed();
		});
	}
}
