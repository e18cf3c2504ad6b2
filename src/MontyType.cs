/// <summary>
/// 货币类型。
/// </summary>
public enum MontyType
{
	coin,
	gem,
}
