/// <summary>
/// 技能类型，顺序与名称文字 1063..1066 一致（数组按 值 - 1 取下标）。
/// </summary>
public enum SkillEnum
{
	getCoin = 1,
	speedBuff_smallBell = 2,
	gainBuff_cate = 3,
	addCustomer = 4,
}
