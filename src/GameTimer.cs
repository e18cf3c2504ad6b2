using System;

/// <summary>
/// 真实时间秒表（不受 Time.timeScale 影响，插屏广告期间 timeScale 为 0）。
/// </summary>
public class GameTimer
{
	private DateTime m_start = DateTime.UtcNow;

	/// <param name="name">仅作标识</param>
	public GameTimer(string name)
	{
	}

	/// <summary>
	/// 自创建或上次 ResetTime 以来的秒数。
	/// </summary>
	public float GetTotalTime()
	{
		return (float)(DateTime.UtcNow - m_start).TotalSeconds;
	}

	public void ResetTime()
	{
		m_start = DateTime.UtcNow;
	}
}
