/*
 * Checks the splash timing, that GameSeter.SetearTodo wipes the saved prefs, and the name reported
 * by the editor advertising platform.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void SplashLoadsTheMenuAfterOneAndAHalfSeconds ()
	{
		Host.Start("Splash");
		// At 1.4 s the splash is still shown; by 1.6 s the menu has loaded.
		Do("wait 1.4");
		Assert.Equal("Splash", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SetearTodoErasesTheSavedData ()
	{
		PlayerPrefs.SetInt("Monedas", 300);
		PlayerPrefs.SetString("Coat", "Birman");
		GameSeter.SetearTodo();
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(0, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal("", PlayerPrefs.GetString("Coat"));
	}

	[Fact]
	public void TheEditorPlatformIsNamedEditor ()
	{
		Type editor = typeof(GameSeter).Assembly.GetType("UnityEngine.Advertisements.DeviceInfoEditor");
		// Passing true lets Activator.CreateInstance use a non-public constructor.
		var platform = (UnityEngine.Advertisements.DeviceInfoPlatform)Activator.CreateInstance(editor, true);
		Assert.Equal("editor", platform.name());
	}
}
