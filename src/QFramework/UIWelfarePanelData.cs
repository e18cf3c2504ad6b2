/*
 * Declares an empty panel data type with no fields beyond those of UIPanelData.
 */
using UnityEngine;

namespace QFramework
{
	public class UIWelfarePanelData : UIPanelData
	{
	}
}
