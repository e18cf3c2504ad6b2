/// <summary>
/// 顾客动画状态；Idle 必须为 0（字段默认值）。
/// </summary>
public enum AnimatorControllerType
{
	Idle = 0,
	walk,
	Run,
	Play,
	Win,
}
