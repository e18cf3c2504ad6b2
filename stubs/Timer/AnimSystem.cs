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
	Loop,
	PingPang,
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
		public float delay;
		public float elapsed;
		public bool ignoreTimeScale;
		public RepeatType repeatType;
		public int repeatsLeft; // loops still to play after this one; negative = forever
		public AnimCallBack callback;
		public bool dead;
	}

	private static readonly List<Anim> s_anims = new List<Anim>();

	public static void Scale(GameObject go, Vector3? from, Vector3 to, float time, InterpType interp, bool ignoreTimeScale,
		RepeatType repeatType, int repeatCount, float delayTime, AnimCallBack callBack)
	{
		Add(go, true, from ?? go.transform.localScale, to, time, delayTime, ignoreTimeScale, repeatType, repeatCount, callBack);
	}

	public static void UguiMove(GameObject go, Vector3? from, Vector3 to, float time, float delayTime, InterpType interp,
		bool ignoreTimeScale, RepeatType repeatType, int repeatCount, AnimCallBack callBack)
	{
		Add(go, false, from ?? go.transform.localPosition, to, time, delayTime, ignoreTimeScale, repeatType, repeatCount, callBack);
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

	private static void Add(GameObject go, bool isScale, Vector3 from, Vector3 to, float time, float delay, bool ignoreTimeScale,
		RepeatType repeatType, int repeatCount, AnimCallBack callBack)
	{
		Timer.EnsureRunner();
		var a = new Anim
		{
			target = go, isScale = isScale, from = from, to = to, duration = time, delay = delay,
			ignoreTimeScale = ignoreTimeScale, repeatType = repeatType, callback = callBack,
			repeatsLeft = repeatType == RepeatType.Once ? 0 : (repeatCount < 0 ? -1 : Math.Max(0, repeatCount - 1)),
		};
		if (delay <= 0f) Apply(a, 0f);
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
			float dt = a.ignoreTimeScale ? unscaledDt : scaledDt;
			if (a.delay > 0f)
			{
				a.delay -= dt;
				if (a.delay > 0f) continue;
				dt = -a.delay;
			}
			a.elapsed += dt;
			if (a.elapsed < a.duration)
			{
				Apply(a, a.elapsed / a.duration);
				continue;
			}
			Apply(a, 1f);
			if (a.repeatsLeft != 0)
			{
				if (a.repeatsLeft > 0) a.repeatsLeft--;
				a.elapsed = 0f;
				if (a.repeatType == RepeatType.PingPang)
				{
					var f = a.from; a.from = a.to; a.to = f;
				}
				continue;
			}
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
