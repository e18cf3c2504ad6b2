/*
 * Lets the player hire an offline manager with gems and then level it up, and shows the manager's
 * level and the maximum offline time. needGem works out the price on each read from
 * SecretaryLevelTemplate, using the hire flag and level in UserDataManager; the level cap comes
 * from GlobalTemplate. OnOpen writes the price and button label and calls FlushBtn, which decides
 * whether buying is possible. A successful purchase updates user data and calls Open(null), so the
 * panel is redrawn for the new level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public class UIOfflineManagerData : UIPanelData
    {
	}

	public class UIOfflineManager : UIPanel
    {
        public const string NAME = "UIOfflineManager";

        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnClose;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextTime;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnBuy;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextNeedGem;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextLv;

        private UIOfflineManagerData mPrivateData = null;

        public UIOfflineManager()
        {

        }

        /// <summary>
        /// Set by FlushBtn and read by the buy handler, so it reflects the gem count as of the last
        /// FlushBtn.
        /// </summary>
        bool isEnoughToBuy;

        /// <summary>
        /// Price of the next step: row "0" before hiring, and row level+1 after. For example, level
        /// 2 reads row "3". The price is 0 once the level reaches maxLevel.
        /// </summary>
        float needGem
        {
            get
            {
                //当已经雇佣的时候是获得升级价格
                //如果等级大于等于最大等级，显示为0
                if (UserDataManager.instance.IsHireManager)
                {
                    if (UserDataManager.instance.HireManagerLv >= maxLevel)
                        return 0;
                    else
                        return SecretaryLevelTemplate.Tem((UserDataManager.instance.HireManagerLv + 1).ToString()).carriernum_gem;
                }
                else
                    return SecretaryLevelTemplate.Tem("0").carriernum_gem;
            }
        }

        float maxLevel
        {
            get
            {
                return GlobalTemplate.Tem("upgrade_max_level").goobal_num;
            }
        }

        //是否满级
        bool isMaxLv
        {
            // Checks only the level and ignores the hire flag.
            get { return UserDataManager.instance.HireManagerLv >= maxLevel; }
        }

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UIOfflineManagerData ?? new UIOfflineManagerData();
        }

        void FlushBtn()
        {
            // At max level the price is 0, which counts as affordable. The sprite choice and the
            // buy handler therefore also check isMaxLv.
            isEnoughToBuy = (UserDataManager.instance.Gem >= needGem);

            //购买按键颜色
            BtnBuy.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, (isEnoughToBuy && !isMaxLv) ? "btn_chengse_chang" : "btn_huise");

            //显示等级
            TextLv.text = UserDataManager.instance.HireManagerLv > 0 ? string.Format("LV.{0}", UserDataManager.instance.HireManagerLv) : string.Empty;

            //显示最大离线时长
            TextTime.text = string.Format(Localization.Get("1085"),
                UserDataManager.instance.OffLineTimeMins / 60, UserDataManager.instance.OffLineTimeMins % 60
                );
        }

        protected override void OnOpen(IUIData uiData)
        {
            //设置价格
            TextNeedGem.text = isMaxLv ? "MAX" : needGem.ToString();

            BtnBuy.gameObject.SetActive(true);

            //设置文本
            BtnBuy.transform.Find("Text").GetComponent<LocalizationText>().text =
                Localization.Get(UserDataManager.instance.IsHireManager ? "1051" : "1082");

            FlushBtn();
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            
            BtnBuy.onClick.AddListener(() =>
            {
                // needGem is read before IsHireManager and HireManagerLv change below, so the
                // amount charged and tracked is the price of the step being bought. Moving those
                // updates earlier would charge the next step's price.
                if (isEnoughToBuy && !isMaxLv)
                {
	                if (Voice.GetVoice()) Common.PlaySoundEffect("Common:sound_cultivate");
                    //扣除相应货币
                    UserDataManager.instance.Gem -= (int)needGem;

                    //事件追踪
                    RenveVanHelper.Track("useDiamond", needGem,
                        (int)EDiamondReason.BuyManager);
                    UserDataManager.instance.IsHireManager = true;
                    //经纪人升级
                    UserDataManager.instance.HireManagerLv++;

                    //刷新界面
                    Open(null);
                }

            });
            BtnClose.onClick.AddListener(() =>
            {
                //关闭当前面板
                CloseSelf();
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
        }

        public UIOfflineManagerData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UIOfflineManagerData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        protected override void ClearUIComponents()
        {
            BtnClose = null;
            TextTime = null;
            BtnBuy = null;
            TextNeedGem = null;
            TextLv = null;

            mData = null;
        }
    }
}
