/// <summary>
/// 地图事件 id。
/// </summary>
public static class EventStringDefine
{
	/// <summary>
	/// The first four reuse EventType and MyEventType values and share listeners with those ids in
	/// EventMgr; 17 to 20 are plain constants.
	/// </summary>
	public const int FlushRoom = (int)EventType.BuyMachine;
	public const int FlushPeoples = (int)EventType.PigStateChange;
	public const int UsedBonusSkill = (int)MyEventType.StartUseSkill;
	public const int SkillEnd = (int)MyEventType.FinishUseSkill;
	public const int LannesBegin = 17;
	public const int AddAnnals = 18;
	public const int FlyCoin = 19;
	public const int MagicTavernPoint = 20;
}
