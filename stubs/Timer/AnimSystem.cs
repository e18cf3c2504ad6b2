// Stand-in for the outside timer/animation framework's AnimSystem, InterpType, RepeatType (the real package is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void AnimCallBack(params object[] args);

public enum InterpType
{
	Default, // linear
}

public enum RepeatType
{
	Once,
}

/// <summary>
/// Frame-driven scale and UI-move animations on GameObjects; the callback runs once the animation ends.
/// </summary>
public static class AnimSystem
{
	private sealed class Anim
	{
		public GameObject target;
		public bool isScale;
		public Vector3 from;
		public Vector3 to;
		public float duration;
		public float elapsed;
		public bool ignoreTimeScale;
		public AnimCallBack callback;
		public bool dead;
	}

	private static readonly List<Anim> s_anims = new List<Anim>();

	public static void Scale(GameObject go, Vector3? from, Vector3 to, float time, InterpType interp, bool ignoreTimeScale,
		RepeatType repeatType, int repeatCount, float delayTime, AnimCallBack callBack)
	{
		Add(go, true, from ?? go.transform.localScale, to, time, ignoreTimeScale, callBack);
	}

	public static void UguiMove(GameObject go, Vector3? from, Vector3 to, float time, float delayTime, InterpType interp,
		bool ignoreTimeScale, RepeatType repeatType, int repeatCount, AnimCallBack callBack)
	{
		Add(go, false, from ?? go.transform.localPosition, to, time, ignoreTimeScale, callBack);
	}

	/// <summary>Stops every animation on go where it stands; with isCallBack its callback runs.</summary>
	public static void StopAnim(GameObject go, bool isCallBack)
	{
		foreach (var a in s_anims.ToArray())
		{
			if (a.target != go) continue;
			a.dead = true;
			s_anims.Remove(a);
			if (isCallBack) Invoke(a);
		}
	}

	// Both callers play once with no delay, so repeatType, repeatCount and delayTime are not used.
	private static void Add(GameObject go, bool isScale, Vector3 from, Vector3 to, float time, bool ignoreTimeScale, AnimCallBack callBack)
	{
		Timer.EnsureRunner();
		var a = new Anim
		{
			target = go, isScale = isScale, from = from, to = to, duration = time,
			ignoreTimeScale = ignoreTimeScale, callback = callBack,
		};
		Apply(a, 0f);
		s_anims.Add(a);
	}

	internal static void Tick(float scaledDt, float unscaledDt)
	{
		foreach (var a in s_anims.ToArray())
		{
			if (a.dead) continue;
			if (a.target == null)
			{
				a.dead = true;
				s_anims.Remove(a);
				continue;
			}
			a.elapsed += a.ignoreTimeScale ? unscaledDt : scaledDt;
			if (a.elapsed < a.duration)
			{
				Apply(a, a.elapsed / a.duration);
				continue;
			}
			Apply(a, 1f);
			a.dead = true;
			s_anims.Remove(a);
			Invoke(a);
		}
	}

	private static void Apply(Anim a, float t)
	{
		var v = new Vector3(a.from.x + (a.to.x - a.from.x) * t, a.from.y + (a.to.y - a.from.y) * t, a.from.z + (a.to.z - a.from.z) * t);
		if (a.isScale) a.target.transform.localScale = v;
		else a.target.transform.localPosition = v;
	}

	private static void Invoke(Anim a)
	{
		try
		{
			a.callback?.Invoke();
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	internal static void Clear()
	{
		s_anims.Clear();
	}
}
