/*
 * A panel data type that adds nothing to UIPanelData.
 */
using UnityEngine;
using QFramework;

namespace QFramework
{
	public class UICardPanelData : UIPanelData
	{
	}
}
