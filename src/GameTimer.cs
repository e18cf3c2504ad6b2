using System.Diagnostics;

/// <summary>
/// 真实时间秒表（不受 Time.timeScale 影响，插屏广告期间 timeScale 为 0）。
/// </summary>
public class GameTimer
{
	private readonly Stopwatch m_watch = Stopwatch.StartNew();

	/// <param name="name">仅作标识</param>
	public GameTimer(string name)
	{
	}

	/// <summary>
	/// 自创建或上次 ResetTime 以来的秒数。
	/// </summary>
	public float GetTotalTime()
	{
		return (float)m_watch.Elapsed.TotalSeconds;
	}

	public void ResetTime()
	{
		m_watch.Restart();
	}
}
