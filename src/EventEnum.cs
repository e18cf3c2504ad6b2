/// <summary>
/// 环境事件 id。
/// </summary>
public static class EventEnum
{
	public const int FlushRooms = (int)EventType.BuyMachine;
	public const int FlushCard = 21;
}
