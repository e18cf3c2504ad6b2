/*
 * Panel data carrying an integer guideKey and a frameY that defaults to -164.
 */
using DG.Tweening;
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    public class UIGameGuidePanelData : UIPanelData
    {
        public int guideKey;

        public float frameY = -164;
    }
}
