/*
 * Lets the player pick one of four PreachTemplate offers with toggles and buy a timed visitor
 * boost with coins, gems or a rewarded ad. Both the toggles and the saved VisitorRateId feed
 * FlushPanel, which redraws the title, price, currency icon, bonus text and remaining-time bar for
 * the chosen id. A purchase writes the offer id, and the offer's time multiplied by 60, into
 * UserDataManager. Update then keeps the bar and time text in step while that stored time stays
 * above zero.
 */
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public class UILeafletSubPanel : UIElement
	{
		/// <summary>
		/// The offer id currently shown, which the Get button reads.
		/// </summary>
		int m_curDataId = 0;
		bool m_isBuffShown = false;
		[SerializeField]  public  Text  TextTitleName;
		[SerializeField]  public  Image  Slider;
		[SerializeField]  public  Text  TextTime;
		[SerializeField]  public  Text  TextValue_info1;
		[SerializeField]  public  Text  TextValue_info2;
		[SerializeField]  public  Toggle  Toggle1;
		[SerializeField]  public  Toggle  Toggle2;
		[SerializeField]  public  Toggle  Toggle3;
		[SerializeField]  public  Toggle  Toggle4;
		[SerializeField]  public  Button  BtnGet;
		[SerializeField]  public  RawImage  Money_1;
		[SerializeField]  public  RawImage  Money_2;
		[SerializeField]  public  RawImage  Money_3;
		[SerializeField]  public  Text  TextMoney;
		
		
		private void Awake()
		{
			Toggle1.RegOnValueChangedEvent((_) =>
			{
				if (Toggle1.isOn)
				{
					FlushPanel(1);
				}
			});
			
			Toggle2.RegOnValueChangedEvent((_) =>
			{
				if (Toggle2.isOn)
				{
					FlushPanel(2);
				}
			});
			
			Toggle3.RegOnValueChangedEvent((_) =>
			{
				if (Toggle3.isOn)
				{
					FlushPanel(3);
				}
			});
			
			Toggle4.RegOnValueChangedEvent((_) =>
			{
				if (Toggle4.isOn)
				{
					FlushPanel(4);
				}
			});
			
			// data.type picks the payment: 1 pays coins, 2 pays gems, and 3 waits for a successful
			// rewarded ad. Any other type does nothing.
			BtnGet.onClick.AddListener(delegate
			{
				var data = PreachTemplate.Tem(m_curDataId);
				if (data != null)
				{
					switch (data.type)
					{
						case 1:
							if (CoinManager.instance.TryUseMoney(MontyType.coin, (float)data.value))
							{
								UserDataManager.instance.VisitorRateId    = m_curDataId;    
								// Remaining and total time start equal, so the bar starts full.
								UserDataManager.instance.VisitorBuffTime  = data.time * 60;
								UserDataManager.instance.VisitorBuffAllTime = data.time * 60;
								FlushPanel();
							}
							break;
						case 2:
							if (CoinManager.instance.TryUseMoney(MontyType.gem, (float)data.value))
							{
								UserDataManager.instance.VisitorRateId         = m_curDataId;
								UserDataManager.instance.VisitorBuffTime       = data.time * 60;
								UserDataManager.instance.VisitorBuffAllTime    = data.time * 60;
								FlushPanel();
							}
							break;
						case 3:
							AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInLeaflet , (success) =>
							{
								if (success)
								{
									UserDataManager.instance.VisitorRateId       = m_curDataId;
									UserDataManager.instance.VisitorBuffTime     = data.time * 60;
									UserDataManager.instance.VisitorBuffAllTime  = data.time * 60;
									FlushPanel();
								}
							}, null, null);
							break;
					}
				}
			});
			
			// All four toggles start off, so at most the saved offer's toggle ends up on. With
			// VisitorRateId 0, none is set, and the FlushPanel call below falls back to offer 1.
			Toggle1.isOn = false;
			Toggle2.isOn = false;
			Toggle3.isOn = false;
			Toggle4.isOn = false;
			switch (UserDataManager.instance.VisitorRateId)
			{
				case 1:
					
					Toggle1.isOn = true;
					
					break;
				case 2:
					
					Toggle2.isOn = true;
					
					break;
				case 3:
					
					Toggle3.isOn = true;
					
					break;
				case 4:
					
					Toggle4.isOn = true;
					break;
			}
			FlushPanel();
		}

		private void FlushPanel()
		{
			FlushPanel(UserDataManager.instance.VisitorRateId);
		}

		private void FlushPanel(int dataId)
		{
			// Ids outside 1 to 4, such as 0 when no boost is saved, fall back to offer 1 with its
			// toggle turned on.
			if (dataId <= 0 || dataId > 4)
			{
				dataId = 1;
				Toggle1.isOn = true;
			}
			
			m_curDataId = dataId;
			PreachTemplate data = PreachTemplate.Tem(m_curDataId);
			if (data != null)
			{
				TextTitleName.text  = Localization.Get(data.name.ToString());
				// The fill is 0 when the total time is 0, which avoids dividing by zero.
				Slider.fillAmount   = UserDataManager.instance.VisitorBuffAllTime == 0 ? 0 : UserDataManager.instance.VisitorBuffTime / UserDataManager.instance.VisitorBuffAllTime;
				TextTime.text       = UserDataManager.instance.VisitorBuffTime.TransTimeSecondIntToString();
				TextMoney.text      = data.value.ToString();
				var isEnoughMoney   = false;
				Money_1.gameObject.SetActiveOptimize(false);
				Money_2.gameObject.SetActiveOptimize(false);
				Money_3.gameObject.SetActiveOptimize(false);
				switch (data.type)
				{
					case 1:
						Money_1.gameObject.SetActiveOptimize(true);
						TextMoney.gameObject.SetActiveOptimize(true);
						isEnoughMoney       = CoinManager.instance.IsEnoughToBuy(MontyType.coin, (float)data.value);
						break;
					case 2:
						Money_2.gameObject.SetActiveOptimize(true);
						TextMoney.gameObject.SetActiveOptimize(true);
						isEnoughMoney       = CoinManager.instance.IsEnoughToBuy(MontyType.gem, (float)data.value);
						break;
					// Ad offers show their own icon, hide the price, and always count as
					// affordable.
					case 3:
						Money_3.gameObject.SetActiveOptimize(true);
						TextMoney.gameObject.SetActiveOptimize(false);
						isEnoughMoney       = true;
						break;
				}
				// The Get button is visible only while VisitorRateId is 0.
				BtnGet.gameObject.SetActiveOptimize(UserDataManager.instance.VisitorRateId == 0);
				BtnGet.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, isEnoughMoney ? "btn_lvse" : "btn_huise");

				
				var baseRate = GlobalTemplate.Tem("visitor_rate").goobal_num;
				
				// This is the bonus percent over the global visitor_rate, floored: a base of 1 and
				// a custom_rate of 2 give +100%.
				TextValue_info1.text = $"+{Mathf.Floor((data.custom_rate - baseRate)/baseRate*100)}%";
				TextValue_info2.text = $"+{data.time}";
			}
		}

		protected override void OnBeforeDestroy()
		{
		}
		

		private void Update()
		{
			// VisitorBuffTime is read each frame without being changed here, so the bar and text
			// follow any change made to it.
			if (UserDataManager.instance.VisitorBuffTime > 0)
			{
				m_isBuffShown           = true;
				Slider.fillAmount       = UserDataManager.instance.VisitorBuffTime / UserDataManager.instance.VisitorBuffAllTime;
				TextTime.text           = UserDataManager.instance.VisitorBuffTime.TransTimeSecondIntToString();
			}
			else if (m_isBuffShown)
			{
				// The boost has ended: refreshed once.
				m_isBuffShown = false;
				FlushPanel();
			}
		}

		public override string ComponentName
		{
			get { return "UILeafletSubPanel"; }
		} 
		
		public void Clear()
		{
			TextTitleName   = null;
			Slider          = null;
			TextTime        = null;
			TextValue_info1 = null;
			TextValue_info2 = null;
			Toggle1         = null;
			Toggle2         = null;
			Toggle3         = null;
			Toggle4         = null;
			BtnGet          = null;
			Money_1         = null;
			Money_2         = null;
			Money_3         = null;
			TextMoney       = null;
		}
	}
}
