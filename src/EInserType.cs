/// <summary>
/// 插屏广告的出现位置（按 int 上报）。
/// </summary>
public enum EInserType
{
	FromBack = 1,
	CloseTask = 2,
}
