/// <summary>
/// 消息 id（按 (int) 转换后交给 EventMgr）。
/// </summary>
public enum MessageName
{
	UI_ShowRemotePush = (int)MyEventType.DoNotUseSkill,
}
