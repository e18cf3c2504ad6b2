/// <summary>
/// 主界面事件 id（按 (int) 转换后交给 EventMgr），值与 EventType 等共用（DESIGN 第 5 节）。
/// </summary>
public enum MyEventType
{
	TriggerGuide = (int)EventType.CheckGuideTrigger,
	FlushTaskRed = (int)EventType.TaskRedNotice,
	/// <summary>卡牌红点 = NotifyCode.ShowNewCarrierPoint</summary>
	FlushCardRed = 6,
	/// <summary>技能开始 (槽位 id, 秒数) = EventStringDefine.UsedBonusSkill</summary>
	StartUseSkill = 8,
	/// <summary>技能结束 (槽位 id) = EventStringDefine.SkillEnd</summary>
	FinishUseSkill = 9,
	/// <summary>放弃技能 (SkillEnum) = MessageName.UI_ShowRemotePush</summary>
	DoNotUseSkill = 10,
}
