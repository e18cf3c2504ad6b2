using UnityEngine;

/// <summary>
/// 日志入口。
/// </summary>
public static class Debuger
{
	public static void LogError(string msg)
	{
		Debug.LogError(msg);
	}
}
