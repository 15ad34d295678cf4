// Stand-in for the Mathfx easing helper: Berp and Bounce, written from their callers.
using System;

public class Mathfx
{
	/// <summary>
	/// A spring from start to end: it overshoots, swings back and lands exactly on end once value
	/// reaches 1.
	/// </summary>
	public static float Berp (float start, float end, float value)
	{
		if (value >= 1) return end;
		if (value < 0) value = 0;
		double p = 1 - Math.Exp(-6 * value) * Math.Cos(2.5 * Math.PI * value);
		return start + (end - start) * (float)p;
	}

	/// <summary>
	/// Starts at 0, swings up and below zero and fades out as x grows.
	/// </summary>
	public static float Bounce (float x)
	{
		return (float)(Math.Sin(3 * Math.PI * x) * Math.Exp(-3 * x));
	}
}
