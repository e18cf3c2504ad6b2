using UnityEngine.EventSystems;

/// <summary>
/// UGUI 工具。
/// </summary>
public static class UGUITool
{
	/// <summary>
	/// 当前鼠标/触摸是否落在 UGUI 上（落在 UI 上的点击不再传给场景）。
	/// </summary>
	public static bool IsHitUI()
	{
		return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
	}
}
