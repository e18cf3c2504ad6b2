/*
 * Empty data class for the settings panel; it adds no members to UIPanelData.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    public class UISettingPanelData : UIPanelData
    {
    }
}
