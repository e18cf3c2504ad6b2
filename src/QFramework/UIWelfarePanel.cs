/*
 * Runs a three-reel slot display that grants gems after a rewarded ad. A successful ad calls
 * OpenGame, which picks a gift by weighted random choice, stores its gem count and unpauses.
 * FixedUpdate then scrolls all three reels each physics step until the timer or OnClose sets
 * isEnd. At that point it snaps each reel to one decimal digit of the count and adds the gems;
 * isPause blocks new spins meanwhile.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
    public class UIWelfarePanel : UIPanel
    {
        /// <summary>
        /// Gem count of the current spin; its hundreds, tens and units digits pick the three reel
        /// stops.
        /// </summary>
        int getGemNum;

        private bool isPause = true;
        /// <summary>
        /// Distance between adjacent digits on a reel, so digit d sits at y = 250·d.
        /// </summary>
        private float oneNumDis = 250;
        public float speed = 50;

        /// <summary>
        /// Seconds the reels spin before OpenGame's timer sets isEnd.
        /// </summary>
        private float stillTime = 2f;
        private bool isEnd;

        public const string NAME = "UIWelfarePanel";

        [SerializeField]
        public UnityEngine.RectTransform Line;
        [SerializeField]
        public UnityEngine.RectTransform Line2;
        [SerializeField]
        public UnityEngine.RectTransform Line3;
        [SerializeField]
        public UnityEngine.UI.Button BtnAd;
        [SerializeField]
        public UnityEngine.UI.Button BtnClose;

        #region MyRegion
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UIWelfarePanelData ?? new UIWelfarePanelData();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            BtnClose.onClick.AddListener(() =>
            {
                CloseSelf();
            });
            BtnAd.onClick.AddListener(() =>
            {
                // Ignores presses while the reels spin, so a second ad cannot start an overlapping
                // spin.
                if (isPause)
                {
                    AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInWelfare, success =>
                    {
                        if (success)
                        {
                            OpenGame();
                        }
                    });
                }
            });
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {
            // 转盘未停就关闭：当场停下并发放钻石
            if (!isPause)
            {
                isEnd = true;
                FixedUpdate();
            }
        }



        void OpenGame()
        {
            var list = GiftTemplate.Lis();
            int allWeight = 0;
            list.ForEach(gift =>
            {
                allWeight += gift.weight;
            });
            // Draws from 1 to the total weight inclusive; with weights 3, 5, 2 the draw is 1..10,
            // and a draw of 4 exceeds the first running total 3 but not 8, so the second gift is
            // chosen.
            int index = UnityEngine.Random.Range(1, allWeight + 1);
            string key = string.Empty;
            int tempWeight = 0;
            for (int i = 0; i < list.Count; i++)
            {
                var gift = list[i];
                tempWeight += gift.weight;
                if (index <= tempWeight)
                {
                    key = gift.key;
                    break;
                }
            }
            getGemNum = GiftTemplate.Tem(key).item_num;
            isPause = false;
            isEnd = false;
            Timer.DelayCallBack(stillTime, _ => { isEnd = true; });
        }

        private void FixedUpdate()
        {
            if (!isPause)
            {
                GoGoGo(Line);
                GoGoGo(Line2);
                GoGoGo(Line3);
                if (isEnd)
                {
                    // Set before granting, so the gems are added once per spin even when OnClose
                    // calls this method directly.
                    isPause = true;
                    // For 258 gems the reels stop at digits 2, 5, 8, i.e. y = 500, 1250, 2000.
                    StopLine(Line, getGemNum / 100);
                    StopLine(Line2, getGemNum % 100 / 10);
                    StopLine(Line3, getGemNum % 10);
                    UserDataManager.instance.Gem += getGemNum;//钻石增加

                    MagicTavernHelper.Track("getDiamond", getGemNum, 2, string.Empty);
                }
            }
        }

        void StopLine(RectTransform line, int num)
        {
            line.localPosition = new Vector3(line.localPosition.x, oneNumDis * num, line.localPosition.z);
        }
        void GoGoGo(RectTransform line)
        {
            line.localPosition += new Vector3(0, speed, 0);
            // Wraps to 0 after ten digits (y ≥ 2500), keeping each reel within one strip length.
            if (line.localPosition.y >= oneNumDis * 10)
            {
                line.localPosition = new Vector3(line.localPosition.x, 0, line.localPosition.z);
            }
        }

        private UIWelfarePanelData mPrivateData = null;
        public UIWelfarePanelData mData
        {
            // Created lazily, so reads after ClearUIComponents nulls it still get an object.
            get { return mPrivateData ?? (mPrivateData = new UIWelfarePanelData()); }
            set
            {
                // Keeps the base class's mUIData in step with the typed copy.
                mUIData = value;
                mPrivateData = value;
            }
        }

        protected override void ClearUIComponents()
        {
			Line = null;
			Line2 = null;
			Line3 = null;
			BtnAd = null;
			BtnClose = null;

            mData = null;
        }
    }
    #endregion
}
