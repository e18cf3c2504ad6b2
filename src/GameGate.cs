/// <summary>
/// 版本开关。
/// </summary>
public static class GameGate
{
	/// <summary>显示设置面板里的调试按钮；发布版为 false</summary>
	public static bool isDebug = false;
}
