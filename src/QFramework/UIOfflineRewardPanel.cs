/*
 * Shows the coins earned while the game was closed and lets the player collect them once: at 1x,
 * at 2x for 20 gems, or at 3x after a rewarded video. OnOpen counts the seconds since
 * LastLeaveDate, caps them at OffLineTimeMins minutes and asks CardManager for the matching
 * reward, which it stores in m_gotCoin. Every collect path goes through CloseAndGetCoin, which
 * adds m_gotCoin times a multiplier and closes the panel. OnClose then requests an interstitial
 * ad.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    public class UIOfflineRewardPanelData : UIPanelData
    {
    }

    public class UIOfflineRewardPanel : UIPanel
    {
        public const string NAME = "UIOfflineRewardPanel";

        [UnityEngine.SerializeField]
        public UnityEngine.UI.RawImage Mask;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnClose;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnClose2;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextMyCoin;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextGetCoin;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnGet;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnGetAD;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextOffLineTime;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextMaxTime;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnGetManager;

        private UIOfflineRewardPanelData mPrivateData = null;

        public UIOfflineRewardPanel()
        {

        }

        /// <summary>
        /// Base reward computed in OnOpen; each collect path scales it by its multiplier.
        /// </summary>
        BigDecimal m_gotCoin;
        /// <summary>
        /// Offline time used for the reward, already capped at the maximum offline duration.
        /// </summary>
        int seconds;

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UIOfflineRewardPanelData ?? new UIOfflineRewardPanelData();

        }

        protected override void OnOpen(IUIData uiData)
        {
            //设置我的金额
            TextMyCoin.text = UnitConversion.StringDisplay(UserDataManager.instance.TotalCoin.GetValue());

            // The hire-manager button shows only while no manager is hired.
            BtnGetManager.gameObject.SetActive(!UserDataManager.instance.IsHireManager);

            //显示最大离线时长
            TextMaxTime.text = string.Format(Localization.Get("1078"),
                UserDataManager.instance.OffLineTimeMins / 60, UserDataManager.instance.OffLineTimeMins % 60
                );

            //有上次离开时间才计算离线奖励
            if (UserDataManager.instance.LastLeaveDate != System.DateTime.MinValue)
            {
                //计算秒数
                seconds = (int)(System.DateTime.Now - UserDataManager.instance.LastLeaveDate).TotalSeconds;

                // Example: OffLineTimeMins of 120 gives a cap of 7200 s, so three hours away
                // (10800 s) counts as 7200 s.
                float maxSecond = 60.0f * UserDataManager.instance.OffLineTimeMins;
                if (seconds > maxSecond)
                    seconds = (int)maxSecond;

                //设置我的离线时间
                System.TimeSpan ts = new System.TimeSpan(0, 0, seconds);

                // TimeSpan splits the capped seconds into parts; 7200 s fills format string 1077
                // with 2, 0 and 0.
                TextOffLineTime.text = string.Format(Localization.Get("1077"), ts.Hours, ts.Minutes, ts.Seconds);

                //根据离线时长，获取获得币的数量
                m_gotCoin = CardManager.instance.GetOfflineRewardByTime(seconds);

                //设置任务币
                TextGetCoin.text = UnitConversion.StringDisplay(m_gotCoin.GetValue());

                //刷新按键
                FlushBtn();
            }
            else
            {
                //销毁当前界面，没有在线时长
                CloseSelf();
            }
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            BtnClose.onClick.AddListener(() =>
            {
                CloseAndGetCoin();
            });
            BtnClose2.onClick.AddListener(() =>
            {
                CloseAndGetCoin();
            });
            //收费收集
            BtnGet.onClick.AddListener(() =>
            {
                // Nothing happens with fewer than 20 gems. Otherwise the doubled reward is added
                // and the panel closed, and then the 20 gems are deducted and tracked.
                if (UserDataManager.instance.Gem >= 20)
                {
                    CloseAndGetCoin(2);
                    UserDataManager.instance.Gem -= 20;
                    FlushBtn();
                    //事件追踪
                    RenveVanHelper.Track("useDiamond", 20,
                        (int)EDiamondReason.GetOffline);
                }
            });
            //视频收集
            BtnGetAD.onClick.AddListener(() =>
            {
                // The triple reward is given only on success; on failure the panel stays open for
                // another choice.
                AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInOffline, (success) =>
                {
                    if (success)
                        //翻倍收集
                        CloseAndGetCoin(3);
                });
            });
            //雇佣经纪人
            BtnGetManager.onClick.AddListener(() =>
            {
                // Takes the 1x reward first, then opens the manager panel.
                CloseAndGetCoin();
                UIMgr.OpenPanel<UIOfflineManager>(UILevel.Common);
            });
        }

        void FlushBtn()
        {
            //购买按键颜色
            BtnGet.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game,
                UserDataManager.instance.Gem >= 20 ? "btn_lvse" : "btn_huise");
        }

        /// <summary>
        /// mul goes through its string form into a BigDecimal before the multiplication. For
        /// example, mul 3 multiplies m_gotCoin by 3.
        /// </summary>
        void CloseAndGetCoin(int mul = 1)
        {
            //获取任务币
            CoinManager.instance.AddCoin(m_gotCoin * new BigDecimal((mul).ToString()));

            //销毁当前界面
            CloseSelf();
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        /// <summary>
        /// Every collect path closes the panel, so each collection is followed by this interstitial
        /// request.
        /// </summary>
        protected override void OnClose()
        {
            //看插屏广告
            AdsManager.ShowInterstitialAds(EInserType.FromBack);
        }

        public UIOfflineRewardPanelData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UIOfflineRewardPanelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        protected override void ClearUIComponents()
        {
            Mask = null;
            BtnClose = null;
            BtnClose2 = null;
            TextMyCoin = null;
            TextGetCoin = null;
            BtnGet = null;
            BtnGetAD = null;
            TextOffLineTime = null;
            TextMaxTime = null;
            BtnGetManager = null;

            mData = null;
        }
    }
}
