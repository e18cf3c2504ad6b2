/// <summary>
/// 事件 id（按 (int) 转换后交给 EventMgr）。与其它 id 类共用的值见各成员注释（DESIGN 第 5 节）；
/// 全部 id：1..11 为共用事件，12 起为各自独有的事件。
/// </summary>
public enum EventType
{
	/// <summary>金币变化 = EventId.MoneyChangedEvent</summary>
	RefreshUILogo = 1,
	/// <summary>引导触发 = GameEvent.GuideEvent = MyEventType.TriggerGuide</summary>
	CheckGuideTrigger = 4,
	/// <summary>任务红点 = MyEventType.FlushTaskRed</summary>
	TaskRedNotice = 5,
	/// <summary>房间/机器变化 = EventStringDefine.FlushRoom</summary>
	BuyMachine = 7,
	/// <summary>员工变化 = EventStringDefine.FlushPeoples</summary>
	PigStateChange = 11,
	IsOpenMission = 12,
}
