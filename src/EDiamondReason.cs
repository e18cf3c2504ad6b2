/// <summary>
/// 钻石消耗原因（按 int 上报）。
/// </summary>
public enum EDiamondReason
{
	BuyManager = 1,
	GetOffline = 2,
}
