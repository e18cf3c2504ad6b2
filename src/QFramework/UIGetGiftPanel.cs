/*
 * Shows the result of one card draw. OnOpen looks up the card's template and the player's copy,
 * decides whether to show the new marker, lets CardManager level the card up, fills every text and
 * the icon, and then posts the events that make scene, staff, red dots and tasks redraw. The panel
 * data travels through mData, whose setter keeps the base mUIData and the private field pointing
 * at the same object.
 */
using System;
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    public class UIGetGiftPanelData : UIPanelData
    {
        /// <summary>
        /// FluidTemplate key of the drawn card (1001..1017); its chip is already recorded.
        /// </summary>
        public int cardKey;
        public int source;
    }

    /// <summary>
    /// Shows the card the prize machine drew (name, icon, one chip, "新" for a first copy),
    /// levels the card up when its chips suffice and closes on a tap anywhere.
    /// </summary>
    public class UIGetGiftPanel : UIPanel
    {
        public const string NAME = "UIGetGiftPanel";

        [SerializeField] public Button BtnClose;
        [SerializeField] public Text   TextTitle;
        [SerializeField] public Image  Icon;
        [SerializeField] public Text   TextName;
        [SerializeField] public Text   TextLv;
        [SerializeField] public Text   TextChip;
        [SerializeField] public Text   TextNew;
        [SerializeField] public Text   TextTip;
        private UIGetGiftPanelData mPrivateData = null;

        public UIGetGiftPanel()
        {
        }

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            // Falling back to an empty data object means OnOpen always has an object to read, even
            // when the panel opens without data; cardKey is then 0.
            mData = uiData as UIGetGiftPanelData ?? new UIGetGiftPanelData();
        }

        protected override void OnOpen(IUIData uiData)
        {
            // A null or foreign uiData on reopen keeps the data from the previous open rather than
            // clearing it.
            mData = uiData as UIGetGiftPanelData ?? mData;
            FluidTemplate t    = FluidTemplate.Tem(mData.cardKey.ToString());
            CardStruct    card = CardManager.instance.GetCardById(mData.cardKey);

            // 抽卡时新建的卡牌是 Level 1、Exp 1（第一枚碎片），此后 Exp 只增不减直到升级，升级后 Level ≥ 2
            bool isNew = card != null && !card.IsDefault && card.Level == 1 && card.Exp == 1;
            // isNew is taken before this call, which may change the card's level and chips, so the
            // marker reflects the state the draw itself produced.
            if (card != null)
            {
                //碎片足够则升级
                CardManager.instance.IsCollectCardAllById(mData.cardKey);
            }

            TextTitle.text = Localization.Get("1090");
            TextName.text  = Localization.Get(t.name.ToString());
            // The chip line always formats 1, one chip per shown draw.
            TextChip.text  = string.Format(Localization.Get("1091"), 1);
            TextNew.text   = Localization.Get("1092");
            TextNew.gameObject.SetActiveOptimize(isNew);
            // Level is read after the level-up call; with no card record it shows 0.
            TextLv.text    = string.Format(Localization.Get("1039"), card == null ? 0 : card.Level);
            TextTip.text   = Localization.Get("1105");
            Icon.sprite    = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Card, t.img_name);
            Icon.SetNativeSize();

            //刷新场景装饰、员工、卡牌红点和任务红点
            EventMgr.Notify(EventEnum.FlushCard);
            EventMgr.Notify(EventStringDefine.FlushPeoples);
            EventMgr.Notify((int)MyEventType.FlushCardRed, true);
            TaskManager.instance.CheckRed();
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            BtnClose.onClick.AddListener(delegate { CloseSelf(); });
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

        public UIGetGiftPanelData mData
        {
            get
            {
                // Creates data lazily, so a read after ClearUIComponents yields a blank default
                // instead of null.
                return mPrivateData ?? (mPrivateData = new UIGetGiftPanelData());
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
            TextTitle = null;
            Icon = null;
            TextName = null;
            TextLv = null;
            TextChip = null;
            TextNew = null;
            TextTip = null;
            mData = null;
        }
    }
}
