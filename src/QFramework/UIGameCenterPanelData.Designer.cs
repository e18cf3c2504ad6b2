using QFramework;
using UnityEngine;
using Starry;
using UnityEngine.UI;

namespace QFramework
{
	public class UIGameCenterPanelData : UIPanelData
	{
	}
}
