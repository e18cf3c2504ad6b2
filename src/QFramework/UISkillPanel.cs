/*
 * Shows one of four skill offers chosen by mData.SkillType and grants the reward, then closes. On
 * open it computes the coin amount and fills the name, description and info texts from string-id
 * tables. Only the ad button is shown. The reward comes after a rewarded ad reports success, or
 * directly through BtnOk. GetReward branches on the same SkillType that picked the texts, then
 * closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	 public class UISkillPanelData : UIPanelData
	{
		/// <summary>
		/// Used when the opener passes no data or passes data that leaves the type unset.
		/// </summary>
		public SkillEnum SkillType = SkillEnum.getCoin;
	}

	 public class UISkillPanel : UIPanel
	 {
		 public const string NAME = "UISkillPanel";
		 #region 序列化字段

		 [SerializeField] public RawImage Mask;
		 [SerializeField] public Text Text_Name;
		 [SerializeField] public Text Text_Des;
		 [SerializeField] public Button BtnClose;
		 [SerializeField] public Button BtnOkAD;
		 [SerializeField] public Button BtnOk;
		 [SerializeField] public Text TextCoinNum;
		 [SerializeField] public Text TextInfo;

		 #endregion
		 private UISkillPanelData mPrivateData;
		 protected override void ProcessMsg(int eventId, QMsg msg)
		 {
		 }

		 protected override void OnInit(IUIData uiData)
		 {
			 mData = uiData as UISkillPanelData ?? new UISkillPanelData();
		 }

		BigDecimal getCoinNum;
		/// <summary>
		/// The three tables are parallel. SkillType's numeric value, minus one, picks the same
		/// position in each, so that value must be 1 to 4.
		/// </summary>
		int[] nameStringIDs = { 1063, 1064, 1065, 1066 };
		int[] desStringIDs = { 1068, 1069, 1070, 1071 };
		int[] infoStringIDs = { 1094, 1096, 1097, 1095 };

		protected override void OnOpen(IUIData uiData)
		 {
			// Coin reward = income per second × investor_value global number / 1000 × (1 + buff6
			// value / 100), passed to BigDecimal through its string form. For example, income 50,
			// global 20000 and buff 10 give 50 × 20000 / 1000 × 1.1 = 1100. The amount is
			// recomputed on every open.
			getCoinNum = new BigDecimal((BaseSingleton<CardManager>.instance.GetIncomeSec() *
				 GlobalTemplate.Tem("investor_value").goobal_num / 1000d *
				 (1 + BaseSingleton<CardManager>.instance.GetCardBuffValue(CardBuff.buff6) / 100f)).ToString());
			
			
			Text_Name.text = Localization.Get(nameStringIDs[(int)mData.SkillType -1].ToString());
			Text_Des.text = Localization.Get(desStringIDs[(int)mData.SkillType - 1].ToString());
			TextInfo.text = Localization.Get(infoStringIDs[(int)mData.SkillType - 1].ToString());
			
			// On open, the ad button is shown and the plain OK button is hidden.
			BtnOk.gameObject.SetActiveOptimize(false);
			BtnOkAD.gameObject.SetActiveOptimize(true);
		 }


		 protected override void RegisterUIEvent()
		 {
			 base.RegisterUIEvent();
			 BtnOk.onClick.AddListener(()=>{
				 GetReward();
			 });
			 BtnOkAD.onClick.AddListener(()=> {
				 // The skill type is cast straight to ERewardVideoType by its numeric value.
				 // GetReward runs only when the callback reports success.
				 AdsManager.ShowRewardAds((ERewardVideoType)mData.SkillType, (success) =>
					  {
						  if (success)
						  {
							  GetReward();
						  }
					  }
				 );
			 });
			 BtnClose.onClick.AddListener(()=> {
				 {
					// Closing without claiming notifies UI_ShowRemotePush with the skill type
					// before the panel closes.
					EventMgr.Notify((int)MessageName.UI_ShowRemotePush, (int)mData.SkillType); 
				 }
				 CloseSelf();
			 });
		 }

		/// <summary>
		/// getCoin adds the amount computed in OnOpen and fires ShowMoney with type 1, which plays
		/// the coin effect in UITopSubPanel. It also adds a skill button. The other three types
		/// call their UserDataManager skill methods. An unmatched type grants nothing, but the
		/// panel still closes.
		/// </summary>
		void GetReward() {
			switch (mData.SkillType) {
				case SkillEnum.getCoin:
					BaseSingleton<CoinManager>.instance.AddCoin(getCoinNum);
					EventMgr.Notify(EventId.ShowMoney, 1, 0);
					EventMgr.Notify(EventId.UISkillButtonAdd, (int)SkillID.skill_4_perSec, 0f);
					break;
				case SkillEnum.speedBuff_smallBell:
					BaseSingleton<UserDataManager>.instance.UserSkill_cola();
					break;
				case SkillEnum.gainBuff_cate:
					BaseSingleton<UserDataManager>.instance.UserSkill_paper();
					break;
				case SkillEnum.addCustomer:
					BaseSingleton<UserDataManager>.instance.UserSkill_AddPeople();
					break;
			}
			CloseSelf();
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

		 public UISkillPanelData mData
		 { 
			 get
			 {
				 return mPrivateData ?? (mPrivateData = new UISkillPanelData());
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
			 Mask = null; 
			 Text_Name = null; 
			 Text_Des = null; 
			 BtnClose = null; 
			 BtnOkAD = null; 
			 BtnOk = null; 
			 TextCoinNum = null; 
			 TextInfo = null; 
			 mData = null;
		 }
		 #endregion
	 }
}
