/*
 * Opens a tutorial panel when another part of the game posts CheckGuideTrigger with a trigger
 * type. RegisterEvent must run before that event is posted, or nothing listens for it.
 */
using DG.Tweening;
using QFramework;
using UnityEngine;

/// <summary>
/// 新手引导
/// </summary>
public class GuideManager : BaseSingleton<GuideManager>
{
    public GuideManager()
    {

    }

    #region  次级方法

    /// <summary>
    /// 初始化
    /// </summary>
    public void RegisterEvent()
    {
        EventMgr.Register<int>((int)EventType.CheckGuideTrigger, GuideTriggered);
    }

    /// <summary>
    /// 检测事件触发
    /// </summary>
    /// <param name="type"></param>
    private void GuideTriggered(int type)
    {
        string key = string.Empty;
        // Scans all guide rows; when several rows share the trigger type, the last one wins.
        GuideTemplate.Lis().ForEach(child =>
        {
            if (child.triggerType == type)
            {
                key = child.key;
            }
        });
        if (!string.IsNullOrEmpty(key))
        {
            UIGameGuidePanelData guidePanelData = new UIGameGuidePanelData();
            guidePanelData.guideKey = int.Parse(key);
            UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, guidePanelData);
        }
        else
        {
            Debuger.LogError("(引导条件触发，但未找到相关的key)");
        }

    }
    #endregion

}
