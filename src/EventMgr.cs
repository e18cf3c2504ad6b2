/*
 * Static publish-subscribe hub keyed by int. Register adds a delegate to a per-id list at most
 * once. Notify copies the listeners whose delegate type matches its own argument types and runs
 * each one through Call. Call checks again that the listener is still registered and its Unity
 * target alive, and it logs exceptions so later listeners still run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 以 int 为 key 的事件中心。同一 id 可有多个监听；重复注册同一个委托只算一次；
/// Notify 只调用形状相同的监听（形状不同的跳过，不抛异常），并遍历快照，监听可在回调中注销自己；
/// 目标是已销毁的 UnityEngine.Object 的监听会被移除。
/// </summary>
public static class EventMgr
{
	private static readonly Dictionary<int, List<Delegate>> s_listeners = new Dictionary<int, List<Delegate>>();

	public static void Register(int id, Action cb) { Add(id, cb); }
	public static void Register<T>(int id, Action<T> cb) { Add(id, cb); }
	public static void Register<T1, T2>(int id, Action<T1, T2> cb) { Add(id, cb); }

	public static void Unregister(int id, Action cb) { Remove(id, cb); }
	public static void Unregister<T>(int id, Action<T> cb) { Remove(id, cb); }
	public static void Unregister<T1, T2>(int id, Action<T1, T2> cb) { Remove(id, cb); }

	public static void Notify(int id)
	{
		foreach (Action cb in Snapshot<Action>(id))
		{
			Call(id, cb, () => cb());
		}
	}

	public static void Notify<T>(int id, T a)
	{
		foreach (Action<T> cb in Snapshot<Action<T>>(id))
		{
			Call(id, cb, () => cb(a));
		}
	}

	public static void Notify<T1, T2>(int id, T1 a, T2 b)
	{
		foreach (Action<T1, T2> cb in Snapshot<Action<T1, T2>>(id))
		{
			Call(id, cb, () => cb(a, b));
		}
	}

	private static void Add(int id, Delegate cb)
	{
		if (cb == null)
		{
			return;
		}
		List<Delegate> list;
		if (!s_listeners.TryGetValue(id, out list))
		{
			list = new List<Delegate>();
			s_listeners.Add(id, list);
		}
		// Delegate equality decides duplicates: the same method on the same target registered
		// twice leaves one entry and is called once.
		if (!list.Contains(cb))
		{
			list.Add(cb);
		}
	}

	private static void Remove(int id, Delegate cb)
	{
		List<Delegate> list;
		if (cb != null && s_listeners.TryGetValue(id, out list))
		{
			list.Remove(cb);
		}
	}

	/// <summary>
	/// 该 id 下形状为 T 的监听的副本；顺手移除目标已销毁的监听。
	/// </summary>
	private static List<T> Snapshot<T>(int id) where T : Delegate
	{
		List<T> result = new List<T>();
		List<Delegate> list;
		if (!s_listeners.TryGetValue(id, out list))
		{
			return result;
		}
		list.RemoveAll(IsDead);
		foreach (Delegate cb in list)
		{
			// The type test is exact: an Action<int> listener is skipped by Notify<long>, with no
			// conversion of the argument.
			T typed = cb as T;
			if (typed != null)
			{
				result.Add(typed);
			}
		}
		return result;
	}

	private static bool IsDead(Delegate cb)
	{
		UnityEngine.Object target = cb.Target as UnityEngine.Object;
		// The reference check excludes static and non-Unity targets; Unity's overloaded == is true
		// for a destroyed object, so only those listeners count as dead.
		return target is not null && target == null;
	}

	/// <summary>
	/// 调用前再查一次（前面的监听可能已注销或销毁它），单个监听的异常只记录，不影响其余监听。
	/// </summary>
	private static void Call(int id, Delegate cb, Action invoke)
	{
		List<Delegate> list;
		if (IsDead(cb) || !s_listeners.TryGetValue(id, out list) || !list.Contains(cb))
		{
			return;
		}
		try
		{
			invoke();
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
	}
}
