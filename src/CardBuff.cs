/// <summary>
/// 卡牌效果类型（FluidTemplate.effect_type），buffN 的说明文字为 610N。
/// AllEffect / OneEffect 是两个“效率”效果（buff2 / buff4）的别名，只用于把显示值改为除以 1000。
/// </summary>
public enum CardBuff
{
	buff1 = 1,
	buff2 = 2,
	buff3 = 3,
	buff4 = 4,
	buff5 = 5,
	buff6 = 6,
	buff7 = 7,
	buff8 = 8,
	buff9 = 9,
	buff10 = 10,
	buff11 = 11,
	AllEffect = buff2,
	OneEffect = buff4,
}
