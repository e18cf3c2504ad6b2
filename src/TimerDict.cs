/// <summary>
/// Timer 的触发次数常量。
/// </summary>
public static class TimerDict
{
	/// <summary>拉广告商人的冷却计时只触发一次</summary>
	public const int RichManADTime = 1;
}
