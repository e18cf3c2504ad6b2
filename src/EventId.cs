/// <summary>
/// 界面事件 id。
/// </summary>
public static class EventId
{
	/// <summary>
	/// The first four ids reuse EventType and GameEvent values, so notifying under either name
	/// reaches the same EventMgr listeners; the last three are plain numbers.
	/// </summary>
	public const int MoneyChangedEvent = (int)EventType.RefreshUILogo;
	public const int NotifyForHudSchedule = GameEvent.ShowTimeer;
	public const int NotifyForHudNumber = GameEvent.ShowIncomeInfo;
	public const int NotifyFlushMachine = (int)EventType.BuyMachine;
	public const int NotifyClearMachineHud = 14;
	public const int ShowMoney = 15;
	public const int UISkillButtonAdd = 16;
}
