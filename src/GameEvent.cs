/// <summary>
/// 场景事件 id。
/// </summary>
public static class GameEvent
{
	/// <summary>(Transform, float) HUD 进度条 = EventId.NotifyForHudSchedule</summary>
	public const int ShowTimeer = 2;
	/// <summary>(Transform, float) HUD 收入数字 = EventId.NotifyForHudNumber</summary>
	public const int ShowIncomeInfo = 3;
	public const int GuideEvent = (int)EventType.CheckGuideTrigger;
	public const int UpData = 13;
}
