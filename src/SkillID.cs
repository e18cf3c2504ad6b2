/// <summary>
/// 技能按钮 id（随 EventId.UISkillButtonAdd 发送）。
/// </summary>
public enum SkillID
{
	skill_4_perSec = 4,
}
