// Stand-in for the outside timer framework's Timer and TimerCallBack (the real package is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void TimerCallBack(params object[] args);

/// <summary>
/// Named and unnamed timers ticked once a frame by a hidden DontDestroyOnLoad object.
/// count is the number of firings (0 or less: forever); a new AddTimer with a live name replaces it.
/// </summary>
public static class Timer
{
	private sealed class Entry
	{
		public string name;
		public float interval;
		public float elapsed;
		public bool ignoreTimeScale;
		public int remaining;
		public TimerCallBack callback;
		public bool dead;
	}

	private static readonly List<Entry> s_timers = new List<Entry>();
	private static readonly Dictionary<string, Entry> s_named = new Dictionary<string, Entry>();
	private static TimerRunner s_runner;

	static Timer()
	{
		Player.OnReset += Clear;
	}

	public static void AddTimer(float time, bool ignoreTimeScale, int count, string name, TimerCallBack cb)
	{
		EnsureRunner();
		var e = new Entry { name = name, interval = time, ignoreTimeScale = ignoreTimeScale, remaining = count, callback = cb };
		if (!string.IsNullOrEmpty(name))
		{
			DestroyTimer(name);
			s_named[name] = e;
		}
		s_timers.Add(e);
	}

	public static void DelayCallBack(float delay, TimerCallBack cb)
	{
		AddTimer(delay, false, 1, null, cb);
	}

	public static void DestroyTimer(string name)
	{
		if (name != null && s_named.TryGetValue(name, out var e))
		{
			Remove(e);
		}
	}

	private static void Remove(Entry e)
	{
		e.dead = true;
		s_timers.Remove(e);
		if (e.name != null && s_named.TryGetValue(e.name, out var cur) && cur == e)
		{
			s_named.Remove(e.name);
		}
	}

	internal static void Tick(float scaledDt, float unscaledDt)
	{
		// Timers added during this tick wait for the next one; destroyed ones are skipped.
		var snapshot = s_timers.ToArray();
		foreach (var e in snapshot)
		{
			if (e.dead) continue;
			e.elapsed += e.ignoreTimeScale ? unscaledDt : scaledDt;
			while (!e.dead && e.elapsed >= e.interval)
			{
				e.elapsed -= e.interval;
				if (e.remaining > 0 && --e.remaining == 0)
				{
					// Removed before its callback, so the callback may re-add the same name.
					Remove(e);
				}
				try
				{
					e.callback?.Invoke();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
				}
				if (e.interval <= 0f) break;
			}
		}
	}

	internal static void EnsureRunner()
	{
		if (s_runner != null) return;
		var go = new GameObject("[Timer]");
		UnityEngine.Object.DontDestroyOnLoad(go);
		s_runner = go.AddComponent<TimerRunner>();
	}

	private static void Clear()
	{
		foreach (var e in s_timers) e.dead = true;
		s_timers.Clear();
		s_named.Clear();
		s_runner = null;
		AnimSystem.Clear();
	}
}

/// <summary>The hidden object whose Update ticks Timer and AnimSystem.</summary>
internal sealed class TimerRunner : MonoBehaviour
{
	private void Update()
	{
		Timer.Tick(Time.deltaTime, Time.unscaledDeltaTime);
		AnimSystem.Tick(Time.deltaTime, Time.unscaledDeltaTime);
	}
}
