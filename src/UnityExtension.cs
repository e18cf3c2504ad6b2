using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Unity 对象的扩展方法。
/// </summary>
public static class UnityExtension
{
	/// <summary>
	/// 只在状态不同时才 SetActive。
	/// </summary>
	public static void SetActiveOptimize(this GameObject go, bool on)
	{
		if (go.activeSelf != on)
		{
			go.SetActive(on);
		}
	}

	/// <summary>
	/// 考虑 Unity 销毁状态的非空判断。
	/// </summary>
	public static bool IsNotNull(this Object o)
	{
		return o != null;
	}

	/// <summary>
	/// 只改 localPosition.y，x、z 不变。
	/// </summary>
	public static void LocalPositionY(this Transform t, float y)
	{
		Vector3 p = t.localPosition;
		p.y = y;
		t.localPosition = p;
	}

	public static void RegOnValueChangedEvent(this Toggle t, UnityAction<bool> cb)
	{
		t.onValueChanged.AddListener(cb);
	}
}
