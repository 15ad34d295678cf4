using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on fresh saved data and reads what the game prints.
/// </summary>
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play ()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	public void Dispose ()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}

	/// <summary>Runs the typed commands and returns what they printed.</summary>
	protected string Do (params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Host.Do(command);
		return output.ToString().Substring(from);
	}

	protected static T Find<T> (string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
