using System;

/// <summary>
/// 一张已获得的卡牌：Exp 为碎片数，IsDefault 标记开局赠送的卡。
/// </summary>
[Serializable]
public class CardStruct
{
	public int Id;
	public int Exp;
	public int Level;
	public bool IsDefault;
}
