/// <summary>
/// 激励视频的用途；ToString() 是广告解锁 key。1..4 与 SkillEnum 同值（技能面板直接强转）。
/// </summary>
public enum ERewardVideoType
{
	getCoin = (int)SkillEnum.getCoin,
	speedBuff_smallBell = (int)SkillEnum.speedBuff_smallBell,
	gainBuff_cate = (int)SkillEnum.gainBuff_cate,
	addCustomer = (int)SkillEnum.addCustomer,
	GetAdsRewardInLeaflet = 5,
	GetAdsRewardInOffline = 6,
	GetAdsRewardInWelfare = 7,
}
