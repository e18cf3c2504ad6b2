/// <summary>
/// 打点事件名。
/// </summary>
public static class FaceBookEvents
{
	public const string task = "task";
	public const string getDiamond = "getDiamond";
}
