/// <summary>
/// 广告种类（ToString() 上报）。
/// </summary>
public enum EAdsType
{
	rewardedVideo,
	interstitial,
}
