// Stand-in for the phone's native bridge application object WJApplication (the native layer is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hidden, scene-independent object made on first use. It raises the background/foreground events when the host
/// pauses and resumes the app, and runs the bridge's "next frame" replies (independent of Time.timeScale).
/// </summary>
public class WJApplication : MonoBehaviour
{
	public static event Action onApplicationDidEnterBackground;
	public static event Action onApplicationWillEnterForeground;

	private static WJApplication s_instance;
	private static readonly List<KeyValuePair<int, Action>> s_later = new List<KeyValuePair<int, Action>>();

	static WJApplication()
	{
		Player.OnReset += () =>
		{
			s_instance = null;
			s_later.Clear();
			onApplicationDidEnterBackground = null;
			onApplicationWillEnterForeground = null;
		};
	}

	public static WJApplication AppInstance
	{
		get
		{
			if (s_instance == null)
			{
				var go = new GameObject("[WJApplication]");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<WJApplication>();
			}
			return s_instance;
		}
	}

	/// <summary>Runs action during the next frame.</summary>
	internal static void NextFrame(Action action)
	{
		_ = AppInstance; // makes the frame hook if needed
		s_later.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
	}

	private void Update()
	{
		var due = s_later.FindAll(p => p.Key < Time.frameCount);
		s_later.RemoveAll(p => p.Key < Time.frameCount);
		foreach (var p in due)
		{
			try
			{
				p.Value();
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
			}
		}
	}

	private void OnApplicationPause(bool paused)
	{
		Debug.Log("WJApplication: " + (paused ? "entered background" : "entering foreground"));
		var handler = paused ? onApplicationDidEnterBackground : onApplicationWillEnterForeground;
		handler?.Invoke();
	}
}
