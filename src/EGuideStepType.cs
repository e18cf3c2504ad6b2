/// <summary>
/// 引导触发类型（GuideTemplate.triggerType）。
/// </summary>
public enum EGuideStepType
{
	Step4 = 4,
}
