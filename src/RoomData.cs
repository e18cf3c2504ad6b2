using System;

/// <summary>
/// 一个已拥有房间的存档数据；id 为 "1".."5"，等于它在 RoomDatas 中的位置 + 1。
/// </summary>
[Serializable]
public class RoomData
{
	public string id;
	/// <summary>机器数量（房间 1 为收银台数量）</summary>
	public int main_carrierNum_lv;
	/// <summary>价格等级，MainPriceTemplate 的 key 为 1000 + 等级</summary>
	public int main_price_lv;
	/// <summary>效率等级</summary>
	public int main_speed_lv;
}
