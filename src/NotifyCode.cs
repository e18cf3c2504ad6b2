/*
 * Notification ids that reuse values from EventType and MyEventType.
 */
namespace Starry
{
	/// <summary>
	/// 通知 id。
	/// </summary>
	public static class NotifyCode
	{
		public const int RoomLevelUp = (int)EventType.BuyMachine;
		public const int ShowNewCarrierPoint = (int)MyEventType.FlushCardRed;
	}
}
