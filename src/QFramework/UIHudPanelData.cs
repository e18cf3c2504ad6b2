/*
 * Data type for the HUD panel, carrying no values.
 */
namespace QFramework
{
	public class UIHudPanelData : UIPanelData
	{
		public UIHudPanelData()
		{
		}
	}
}
