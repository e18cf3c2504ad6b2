/*
 * Starts the game from SuperStart: it touches the save singleton, sets up cards, tasks and guide
 * events, creates a persistent services object with the ad, event and resource components, spawns
 * the map and opens the main panels. It then opens the offline reward panel or the first guide
 * step only when the save calls for them. The save is written back on pause and on quit.
 */
using System;
using QFramework;
using UnityEngine;

/// <summary>
/// 游戏启动入口：加载存档，初始化各管理器和服务，创建地图并打开主界面
/// </summary>
public class GameLaunch : PBase
{
    protected override void SuperStart()
    {
        //读取存档，初始化卡牌、任务和引导
        UserDataManager userData = UserDataManager.instance;
        CardManager.instance.Init();
        TaskManager.instance.Init();
        GuideManager.instance.RegisterEvent();

        //广告、统计和资源服务
        GameObject services = new GameObject("__SERVICES__");
        // Keeps this object and its components alive when another scene loads.
        DontDestroyOnLoad(services);
        services.AddComponent<AdsManager>();
        services.AddComponent<FacebookEventHelper>();
        services.AddComponent<ResManager>();
        services.AddComponent<ResVersionManager>();
        IapManager.Init();
        CrossPromoView.Init();

        //创建地图
        GameObject map = Instantiate(Resources.Load<GameObject>("Prefabs/GameMap"));
        map.GetComponent<GameMap>().Init();

        //主界面
        UIMgr.OpenPanel<UIMainPanel>(UILevel.Common);
        UIMgr.OpenPanel<UITopSubPanel>(UILevel.Common);
        UIMgr.OpenPanel<UIHudPanel>(UILevel.Common);

        //有上次离开时间才打开离线奖励
        if (userData.LastLeaveDate != DateTime.MinValue)
        {
            UIMgr.OpenPanel<UIOfflineRewardPanel>(UILevel.Common);
        }

        //新手引导第一步
        if (userData.IsOpenGuide)
        {
            EventMgr.Notify<int>(GameEvent.GuideEvent, 1);
        }

        OnBannerShow();
    }

    private void OnApplicationPause(bool pause)
    {
        // Saving on pause as well as on quit matters on mobile, where an app sent to the
        // background can be killed without OnApplicationQuit running.
        if (pause)
        {
            UserDataManager.instance.SaveUserData();
        }
    }

    private void OnApplicationQuit()
    {
        UserDataManager.instance.SaveUserData();
    }
}
