/*
 * Top bar that shows coin and gem totals and plays pickup effects. OnInit adjusts the layout for
 * notched screens. RegisterUIEvent subscribes to MoneyChangedEvent and ShowMoney, OnOpen fills in
 * the totals, and OnClose unsubscribes the same two handlers. Other panels raise ShowMoney with
 * type 1 for coins, or type 2 for gems along with an amount shown as +N.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public class UITopSubPanelData : UIPanelData
	{
	}
	
	 public class UITopSubPanel : UIPanel
	{
	    public const string NAME="UITopSubPanel";
    #region 序列化字段
    [SerializeField] public UnityEngine.UI.Text TotalGem;
    [SerializeField] public UnityEngine.UI.Button BtnShop;
    [SerializeField] public UnityEngine.UI.Text TotalCoin;
    [SerializeField] public Transform Fx_money2_1;
    [SerializeField] public Transform Fx_diamond_1;
    [SerializeField] public Text AddGem;
    #endregion
    private UITopSubPanelData mPrivateData;
    protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UITopSubPanelData ?? new UITopSubPanelData();
            
            BtnShop.gameObject.SetActiveOptimize(true);
            // On iPhone X series or notched Android screens, Offset moves down 150 units and TopBg
            // is shown; otherwise Offset sits at 0 and TopBg is hidden.
            bool isIphoneX = WJUtils.IsIphoneXSeries() || WJUtils.IsAndroidNotchSupport();
            var offset = transform.Find("Offset");
            offset.LocalPositionY(isIphoneX ? -150 : 0);
            transform.Find("TopBg").gameObject.SetActiveOptimize(isIphoneX);
        }
		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();
			BtnShop.onClick.AddListener(() =>
			{
			});
			// Both handlers are registered here and removed in OnClose.
			EventMgr.Register(EventId.MoneyChangedEvent, OnCoinChanged);
			EventMgr.Register<int, int>(EventId.ShowMoney, OnShowMoneyVFX);
		}

		/// <summary>
		/// Types other than 1 and 2 do nothing.
		/// </summary>
		void OnShowMoneyVFX(int moneyType, int moneyNum) {
			if (moneyType == 1) {
				// Turning the effect off and on again restarts its enable-time behaviour, so
				// repeated pickups play it again.
				Fx_money2_1.gameObject.SetActiveOptimize(false);
				Fx_money2_1.gameObject.SetActiveOptimize(true);
			}
			if (moneyType == 2) {
				Fx_diamond_1.gameObject.SetActiveOptimize(false);
				Fx_diamond_1.gameObject.SetActiveOptimize(true);
				// Shows the gem gain, for example an amount of 500 becomes "+500".
				AddGem.text = "+" + moneyNum;
			}
		}
        /// <summary>
        /// 金币切换
        /// </summary>
        private void OnCoinChanged()
        {
            FlushCoinDisplay();
        }

        private void FlushCoinDisplay()
        {
            // Coins go through UnitConversion.StringDisplay for display; gems are shown as a plain
            // integer.
            TotalCoin.text = UnitConversion.StringDisplay(BaseSingleton<UserDataManager>.instance.TotalCoin.GetValue());
            TotalGem.text = BaseSingleton<UserDataManager>.instance.Gem.ToString();
        }

        protected override void OnOpen(IUIData uiData)
        {
            FlushCoinDisplay();
        }
        
        protected override void OnShow()
        {
            
        }
        
        protected override void OnHide()
        {
            
        }
        
        protected override void OnClose()
        {
            // Removes the handlers added in RegisterUIEvent, using the same generic form for
            // ShowMoney.
            EventMgr.Unregister(EventId.MoneyChangedEvent, OnCoinChanged);
            EventMgr.Unregister<int, int>(EventId.ShowMoney, OnShowMoneyVFX);
        }

        public UITopSubPanelData mData
        { 
            get
            {
                return mPrivateData ?? (mPrivateData = new UITopSubPanelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        #region 自动生成

        protected override void ClearUIComponents()
        {
            TotalGem = null;
            BtnShop = null;
            TotalCoin = null;
            Fx_money2_1 = null;
            Fx_diamond_1 = null;
            AddGem = null;
            mData = null;
        }
        #endregion
	}
}
