/*
 * Shows rewarded videos and interstitials through WJUtils, and turns each outcome into tracking
 * calls and player tips. Each show call stores its ad type and close callback in static fields.
 * The WJUtils events later read those fields in this component's handlers, so only the latest
 * request's type and callback are in effect. The handlers are attached in Start, so an instance
 * must be running before any close callback can fire. Interstitials are spaced out by the shared
 * Time_Last_InsertAds timer, which the start and close handlers reset.
 */
using UnityEngine;
using QFramework;
using System;
using DG.Tweening;

public class AdsManager : MonoBehaviour
{
    static ERewardVideoType m_RewardVideoType;
    static EInserType m_InsertType;

    /// <summary>
    /// Set by ShowRewardAds and cleared after OnRewardAdsClose invokes it, so a successful show
    /// delivers its result once.
    /// </summary>
    static Action<bool> RewardCloseHandle;
    static Action InsertCloseHandle;

    /// <summary>
    /// 获取cd间隔
    /// </summary>
    private static float ADS_CD_INSERT
    {
        // Compared in ShowInterstitialAds against the time since Time_Last_InsertAds was last
        // reset: 15 when IsLessInterstitialCdVersion() is true, otherwise 35.
        get
        {
            if (UserDataManager.IsLessInterstitialCdVersion())
            {
                return 15;
            }
            else
            {
                return 35;
            }
        }
    }

    /// <summary>
    /// 标记是否已经开始播放视频，只有在MKD视频展示中才为true，视频关闭之后恢复为false
    /// </summary>
    public static bool IsPlayingInterstitialVideo { get; private set; }

    /// <summary>
    /// Hooks the instance handlers to the static WJUtils events; until this runs, no start, close
    /// or click event reaches the handlers below.
    /// </summary>
    private void Start()
    {
        WJUtils.onInterstitialStart += OnInsertAdsStart;
        WJUtils.onInterstitialStop += OnInsertAdsClose;
        WJUtils.OnGetFreeRewardVideoStart += OnRewardAdsStart;
        WJUtils.OnGetFreeRewardVideoClose += OnRewardAdsClose;
        WJUtils.onAdsClick += OnAdsClick;
    }

    /// <summary>
    /// 展示视频广告
    /// </summary>
    /// <param name="type">观看视频奖励类型ID</param>
    /// <param name="onRewardClose">视频广告关闭事件</param>
    /// <param name="onOpenMsg">没有视频回调</param>
    /// <param name="onCloseMsg">视频关闭回调</param>
    public static bool ShowRewardAds(ERewardVideoType type, Action<bool> onRewardClose, Action onOpenMsg = null, Action onCloseMsg = null)
    {
        // Type and callback are stored before any check, so even a failed attempt replaces the
        // previous request's values. On the failure paths the callback is not invoked; only
        // onOpenMsg runs and the tip panel opens.
        m_RewardVideoType = type;
        RewardCloseHandle = onRewardClose;

        // The network check comes first: with no connection the player sees the tip for key 1107
        // and the failure is tracked as NetworkNotReachable, without asking WJUtils about
        // readiness.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (onOpenMsg != null)
            {
                onOpenMsg();
            }

            UITipsPanelData tempData = new UITipsPanelData();
            tempData.contentString = Localization.Get("1107");


            UIMgr.OpenPanel<UITipsPanel>(UILevel.Forward, tempData);
            MagicTavernHelper.TrackADS(EAdsType.rewardedVideo.ToString(), 3, (int)m_RewardVideoType, MagicTavernHelper.ADS_FAILED.NetworkNotReachable);
        }
        else
        {
            // Returning true only means playback was requested; whether the reward was earned
            // arrives later through OnRewardAdsClose.
            if (WJUtils.IsGetFreeRewardVideoReady())
            {
                WJUtils.PlayGetFreeRewardVideo(type.ToString(), true);
                return true;
            }
            else
            {
                if (onOpenMsg != null)
                {
                    onOpenMsg();
                }

                UITipsPanelData tempData = new UITipsPanelData();
                tempData.contentString = Localization.Get("1106");


                UIMgr.OpenPanel<UITipsPanel>(UILevel.Forward, tempData);
                MagicTavernHelper.TrackADS(EAdsType.rewardedVideo.ToString(), 3, (int)m_RewardVideoType, MagicTavernHelper.ADS_FAILED.NotReady);
            }
        }
        return false;
    }

    /// <summary>
    /// 展示插屏广告
    /// </summary>
    public static bool ShowInterstitialAds(EInserType type, Action onInsertClose = null)
    {
        // These exits happen before the type and callback are stored, so m_InsertType keeps its
        // previous value and nothing is tracked.
        if (UserDataManager.GetNoAds() || !UserDataManager.IsOpenInterstitial())
        {
            return false;
        }

        m_InsertType = type;
        InsertCloseHandle = onInsertClose;

        // Example: if the timer reads 20 and the cooldown is 35, then 20 < 35, so the request is
        // tracked as Cooldown and refused.
        if (Time_Last_InsertAds.GetTotalTime() < ADS_CD_INSERT)
        {
            MagicTavernHelper.TrackADS(EAdsType.interstitial.ToString(), 3, (int)m_InsertType, MagicTavernHelper.ADS_FAILED.Cooldown);
            return false;
        }

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            MagicTavernHelper.TrackADS(EAdsType.interstitial.ToString(), 3, (int)m_InsertType, MagicTavernHelper.ADS_FAILED.NetworkNotReachable);
            return false;
        }

        // Only this branch returns true; InsertCloseHandle then runs from OnInsertAdsClose when
        // the ad stops.
        if (WJUtils.IsInterstitialReady())
        {
            Debug.Log("chaping:play");
            Common.ShowInterstitial(); // 打point点，再封装一个播放视频的方法
            return true;
        }

        MagicTavernHelper.TrackADS(EAdsType.interstitial.ToString(), 3, (int)m_InsertType, MagicTavernHelper.ADS_FAILED.NotReady);

        return false;
    }

    #region Private Method

    void OnInsertAdsStart()
    {
        // Pauses the game during the interstitial; OnInsertAdsClose sets the scale back to 1, not
        // to any earlier value.
        Time.timeScale = 0;
        MagicTavernHelper.TrackADS(EAdsType.interstitial.ToString(), 1, (int)m_InsertType, MagicTavernHelper.ADS_FAILED.None);
        // The timer is reset here and again in OnInsertAdsClose, so the next cooldown is measured
        // from whichever of the two events came last.
        Time_Last_InsertAds.ResetTime();

        IsPlayingInterstitialVideo = true;
    }

    void OnInsertAdsClose()
    {
        Time.timeScale = 1;
        MagicTavernHelper.TrackADS(EAdsType.interstitial.ToString(), 2, (int)m_InsertType, MagicTavernHelper.ADS_FAILED.None);

        if (InsertCloseHandle != null)
        {
            InsertCloseHandle();
        }

        // 视频完成的时候，刷新时间点
        Time_Last_InsertAds.ResetTime();

        // 恢复标记状态
        IsPlayingInterstitialVideo = false;
    }

    void OnRewardAdsStart(string getFreeLockKey, int rewarded)
    {
        MagicTavernHelper.TrackADS(EAdsType.rewardedVideo.ToString(), 1, (int)m_RewardVideoType, MagicTavernHelper.ADS_FAILED.None);
    }

    void OnRewardAdsClose(string getFreeLockKey, int rewarded)
    {
        // The reward decision comes from IsGetFreeUnlocked for the key, not from the rewarded
        // argument; the same flag is passed to the caller's callback.
        bool isUnlocked = WJUtils.IsGetFreeUnlocked(getFreeLockKey);
        if (isUnlocked)
        {
            MagicTavernHelper.TrackADS(EAdsType.rewardedVideo.ToString(), 2, (int)m_RewardVideoType, MagicTavernHelper.ADS_FAILED.None);
            BaseSingleton<UserDataManager>.instance.Condition_rewardAd_num++;
        }
        else
        {
            MagicTavernHelper.TrackADS(EAdsType.rewardedVideo.ToString(), 3, (int)m_RewardVideoType, MagicTavernHelper.ADS_FAILED.UserCancel);
        }
        if (RewardCloseHandle != null)
        {
            RewardCloseHandle(isUnlocked);
        }
        // Clearing stops a later close event from firing this callback a second time.
        RewardCloseHandle = null;
    }

    void OnAdsClick(int action)
    {
        // Only actions 2 and 3 are tracked, each with the type of the latest request of that kind;
        // any other value only logs.
        Debug.Log("Click Ad call back, action = " + action + "Level = " + MagicTavernHelper.Level);
        if (action == 1)
        {
            // Banner 广告点击
        }
        else if (action == 2)
        {
            // 插屏广告点击
            MagicTavernHelper.TrackADS(EAdsType.interstitial.ToString(), 4, (int)m_InsertType, MagicTavernHelper.ADS_FAILED.None);
        }
        else if (action == 3)
        {
            // 观看视频广告点击
            MagicTavernHelper.TrackADS(EAdsType.rewardedVideo.ToString(), 4, (int)m_RewardVideoType, MagicTavernHelper.ADS_FAILED.None);
        }
        else if (action == 4)
        {
            // 原生广告点击
        }
    }
    #endregion

    public static GameTimer Time_Last_InsertAds = new GameTimer(string.Empty);
}
