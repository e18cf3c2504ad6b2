/*
 * Data type for the main panel, carrying no values.
 */
namespace QFramework
{
	public class UIMainPanelData : UIPanelData
	{
		public UIMainPanelData()
		{
		}
	}
}
