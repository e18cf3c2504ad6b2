// Stand-in for DG.Tweening (DOTween): scale tweens on Transforms (the real package is not available here).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal TweenCallback onComplete;
		internal bool active = true;

		/// <summary>Advances by dt; returns true once finished.</summary>
		internal abstract bool Step(float dt);
	}

	public class Tweener : Tween
	{
		private readonly Transform m_target;
		private readonly Vector3 m_to;
		private readonly float m_duration;
		private Vector3 m_from;
		private float m_elapsed;
		private bool m_started;

		internal Tweener(Transform target, Vector3 to, float duration)
		{
			m_target = target;
			m_to = to;
			m_duration = duration;
		}

		internal override bool Step(float dt)
		{
			if (m_target == null) return true;
			if (!m_started)
			{
				// The start value is read on the first frame, as the real library does.
				m_from = m_target.localScale;
				m_started = true;
			}
			m_elapsed += dt;
			float t = m_duration <= 0f || m_elapsed >= m_duration ? 1f : m_elapsed / m_duration;
			// The scale changes linearly here, while real DOTween eases DOScale with its default
			// OutQuad curve unless SetEase changes it.
			m_target.localScale = new Vector3(m_from.x + (m_to.x - m_from.x) * t, m_from.y + (m_to.y - m_from.y) * t, m_from.z + (m_to.z - m_from.z) * t);
			return t >= 1f;
		}
	}

	public static class DOTween
	{
		private static readonly List<Tween> s_tweens = new List<Tween>();
		private static TweenRunner s_runner;

		static DOTween()
		{
			Player.OnReset += () => { s_tweens.Clear(); s_runner = null; };
		}

		/// <summary>Kills every running tween without completing it.</summary>
		public static void KillAll()
		{
			// This stub takes no complete flag and returns nothing, while DOTween's KillAll
			// returns the number of tweens it killed.
			foreach (var t in s_tweens) t.active = false;
			s_tweens.Clear();
		}

		internal static T Add<T>(T t) where T : Tween
		{
			Runner();
			s_tweens.Add(t);
			return t;
		}

		private static void Runner()
		{
			if (s_runner == null)
			{
				var go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				s_runner = go.AddComponent<TweenRunner>();
			}
		}

		internal static void Tick(float dt)
		{
			foreach (var t in s_tweens.ToArray())
			{
				if (!t.active || !t.Step(dt)) continue;
				t.active = false;
				s_tweens.Remove(t);
				if (t.onComplete != null)
				{
					try { t.onComplete(); }
					catch (System.Exception ex) { Debug.LogException(ex); }
				}
			}
		}
	}

	internal sealed class TweenRunner : MonoBehaviour
	{
		private void Update()
		{
			DOTween.Tick(Time.deltaTime);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Add(new Tweener(target, endValue, duration));
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class TweenExtensions
	{
		/// <summary>A yield instruction that ends when the tween completes or is killed.</summary>
		public static YieldInstruction WaitForCompletion(this Tween t)
		{
			return new WaitForTween(t);
		}

		private sealed class WaitForTween : YieldInstruction
		{
			private readonly Tween m_tween;

			public WaitForTween(Tween tween)
			{
				m_tween = tween;
			}

			internal override bool KeepWaiting => m_tween.active;
		}
	}
}
