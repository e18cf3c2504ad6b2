/// <summary>
/// 任务页签：task 显示奖励类型 2 的任务，achievement 显示其余。
/// </summary>
public enum TaskType
{
	task,
	achievement,
}
