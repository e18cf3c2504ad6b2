using System;
using System.Collections;
using System.IO;
using System.Reflection;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does: a fresh save folder, the engine reset, GameLaunch on a new object.
/// </summary>
public static class GameHost
{
	public const float Frame = 1f / 30f;

	/// <summary>Engine and game statics back to a first start; a new save folder unless keepData.</summary>
	public static void Reset(bool keepData = false)
	{
		if (!keepData || Environment.GetEnvironmentVariable("GAME_DATA_DIR") == null)
		{
			string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		}
		Player.Reset();
		foreach (Type type in typeof(GameLaunch).Assembly.GetTypes())
		{
			Type baseType = type.BaseType;
			if (baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(BaseSingleton<>))
			{
				baseType.GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			}
		}
		((IDictionary)typeof(EventMgr).GetField("s_listeners", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
	}

	/// <summary>Resets and starts the game; the first frame runs GameLaunch.</summary>
	public static void Launch(bool keepData = false)
	{
		Reset(keepData);
		new GameObject("GameLaunch").AddComponent<GameLaunch>();
		Player.Step(Frame);
	}

	public static UserDataManager Data { get { return UserDataManager.instance; } }

	public static void Wait(float seconds)
	{
		Player.Run(seconds, Frame);
	}

	/// <summary>A path under the UI root's levels, e.g. "UIMainPanel/BtnGrowUp".</summary>
	public static GameObject Find(string path)
	{
		Transform root = UIMgr.Root;
		for (int i = 0; i < root.childCount; i++)
		{
			Transform found = root.GetChild(i).Find(path);
			if (found != null)
				return found.gameObject;
		}
		return null;
	}

	public static void Click(string path)
	{
		GameObject go = Find(path);
		Assert.True(go != null, "not found: " + path);
		Player.Click(go);
		Player.Step(Frame);
	}

	public static string Text(string path)
	{
		GameObject go = Find(path);
		Assert.True(go != null, "not found: " + path);
		return go.GetComponent<Text>().text;
	}

	/// <summary>Clicks the guide's mask until the guide panel is closed (at most n times).</summary>
	public static void SkipGuideRows(int n)
	{
		for (int i = 0; i < n && UIMgr.GetPanel<UIGameGuidePanel>() != null; i++)
		{
			Click("UIGameGuidePanel/BtnMask");
		}
	}
}
