/// <summary>
/// 顾客头顶表情。
/// </summary>
public enum CustomerEmoji
{
	happy,
	angry,
	gift,
}
