/*
 * Shows and drives the upgrade screen for one room: its name, income, three level tracks (price,
 * carrier count, speed), their coin costs and whether each can be bought. OnOpen takes the room id
 * from the panel data, and FlushPanel rebuilds the labels, button states and sprites from the
 * room's RoomData, the template tables and the coin balance. Each upgrade click spends coins,
 * raises one level and calls FlushPanel again. The Next and Last buttons pass data for the
 * neighbouring room to Open, and FlushDots marks which room is shown. A held price button,
 * reported through LongPress, starts a timed loop that keeps clicking it with shrinking gaps.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	// Generate Id:c07d43a3-0af6-48e9-ba56-fd54f6ade91d
	public class UIGrowUpPanel : UIPanel
	{
		
		/// <summary>
		/// Room id kept as a string and parsed with int.Parse wherever a number is needed;
		/// RoomDatas is indexed at id minus one, so "1" maps to index 0.
		/// </summary>
		private string m_curRoomId;
		/// <summary>
		/// Cached by FlushPanel and read by the carrier click handler, so it reflects the state at
		/// the last refresh; it is false whenever the carrier track is locked by price level.
		/// </summary>
		private bool m_isCanUp_carrier;//是否可以上涨载波器台数
		/// <summary>
		/// Seconds the press must last before auto-repeat starts; Update ignores the press while
		/// this is zero or less.
		/// </summary>
		public float Ping;
		/// <summary>
		/// Set while a press is waiting out the Ping delay; Update clears it when the repeat loop
		/// starts, so the loop starts once per press.
		/// </summary>
		private bool IsStart = false;
		/// <summary>
		/// Keeps the repeat loop going; cleared on release and when FlushPanel finds the price
		/// track at its cap.
		/// </summary>
		private bool IsPressOn = false;
		/// <summary>
		/// Time.time when the press began; zero means no pending press.
		/// </summary>
		private float LastTime = 0;
		/// <summary>
		/// Delay before the next repeated click; reset to beginIntervalTime on each long press and
		/// lowered by 0.01 per timer callback while above minIntervalTime.
		/// </summary>
		private float IntervalTime = 0.2f;
		private float beginIntervalTime = 0.2f;
		private float minIntervalTime = 0.01f;
		public const string NAME = "UIGrowUpPanel";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Image Icon;
		[SerializeField]
		public UnityEngine.UI.Text TextTopName;
		[SerializeField]
		public UnityEngine.UI.Button BtnInfo;
		[SerializeField]
		public UnityEngine.UI.Text TextTopDes;
		[SerializeField]
		public UnityEngine.UI.Image LevelSlider;
		[SerializeField]
		public UnityEngine.UI.Text TextLv;
		[SerializeField]
		public UnityEngine.UI.Text TextLvMax;
		[SerializeField]
		public UnityEngine.UI.Text TextInfo1;
		[SerializeField]
		public UnityEngine.UI.Text TextInfo2;
		[SerializeField]
		public UnityEngine.UI.Text TextInfo3;
		[SerializeField]
		public UnityEngine.UI.Text Price_TextDes;
		[SerializeField]
		public UnityEngine.UI.Button Price_BtnUp;
		[SerializeField]
		public UnityEngine.UI.Text Price_TextNeedCoin;
		[SerializeField]
		public UnityEngine.UI.Text Carrier_TextDes;
		[SerializeField]
		public UnityEngine.UI.Button Carrier_BtnUp;
		[SerializeField]
		public UnityEngine.UI.Text Carrier_TextNeedCoin;
		[SerializeField]
		public UnityEngine.UI.Button Speed_BtnUp;
		[SerializeField]
		public UnityEngine.UI.Text Speed_TextNeedCoin;
		[SerializeField]
		public UnityEngine.UI.Button BtnNext;
		[SerializeField]
		public UnityEngine.UI.Button BtnLast;
		[SerializeField]
		public UnityEngine.UI.Text TextName;
		[SerializeField]
		public UnityEngine.RectTransform Dots;
		private UIGrowUpPanelData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UIGrowUpPanelData ?? new UIGrowUpPanelData();
	
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
			// m_curRoomId must be set here before FlushPanel and FlushDots, which both read it.
			mData = uiData as UIGrowUpPanelData ?? new UIGrowUpPanelData();
			m_curRoomId = mData.RoomId;
			FlushPanel();

			FlushDots();
			
		}

		/// <summary>
		/// Recomputes the view from the current RoomData and coin balance; the price, carrier and
		/// speed click handlers each call it afterwards, so any new upgrade state has to be shown
		/// from here.
		/// </summary>
		void FlushPanel()
		{
			MissionTemplate missionTem = MissionTemplate.Tem(m_curRoomId);
			RoomData roomData = UserDataManager.instance.RoomDatas[int.Parse(m_curRoomId)-1];

			// tierTemplate and nextTierTemplate bracket the current price tier; the slider shows
			// progress between their levels, e.g. levels 10 and 20 at level 15 give 0.5.
			CarrierLevelTemplate tierTemplate = CarrierLevelTemplate.Tem(UserDataManager.instance.GetCurKey_CarrierLevelTemplate(roomData.main_price_lv));
			CarrierLevelTemplate nextTierTemplate = CarrierLevelTemplate.Tem(UserDataManager.instance.GetCurKey_CarrierLevelTemplate(roomData.main_price_lv) + 1);

			TextName.text = Localization.Get(missionTem.mission_name.ToString());
			
			TextTopName.text = Localization.Get(missionTem.mission_name.ToString());
			TextTopDes.text = Localization.Get(missionTem.mission_des.ToString());
			
			Price_TextDes.text = string.Format(Localization.Get("1098"),Localization.Get(missionTem.mission_name.ToString()));
			
			// Total income for the room, shortened for display by UnitConversion.
			TextInfo1.text = string.Format(Localization.Get("1045"), UnitConversion.ConvertString(CardManager.instance.GetTotalIncome(int.Parse(m_curRoomId)).ToString()));
			TextInfo2.text = string.Format(Localization.Get("1046"), roomData.main_carrierNum_lv);
			TextInfo3.text = string.Format(Localization.Get("1047"), roomData.main_speed_lv);


			TextLv.text = string.Format("LV.{0}", roomData.main_price_lv);
			TextLvMax.text = string.Format("LV.{0}", nextTierTemplate.level);
			LevelSlider.fillAmount = (roomData.main_price_lv - tierTemplate.level) * 1f / (nextTierTemplate.level - tierTemplate.level);
			//解锁主机等级

			int jiesuoLv = MainCarrierTemplate.Tem(1000 + roomData.main_carrierNum_lv).pricelevel;

			// jiesuoLv is the price level needed before the next carrier upgrade, read at
			// MainCarrierTemplate key 1000 + carrier level (carrier level 2 reads 1002); below it
			// the carrier track is locked whatever the balance.
			bool isLockUpCarrier = roomData.main_price_lv < jiesuoLv;
			//判断 是否满足下次升级价格

			bool isCanUp_price = CoinManager.instance.IsEnoughToBuy(MontyType.coin, new BigDecimal(GetNeedCoinNum_price(roomData.main_price_lv)));

			//并且是否满足解锁需求
			m_isCanUp_carrier = isLockUpCarrier ? false : CoinManager.instance.IsEnoughToBuy(MontyType.coin, new BigDecimal(GetNeedCoinNum_carrier(roomData.main_carrierNum_lv)));
			// Each can-buy flag parses the cost string into a BigDecimal and asks CoinManager; the
			// price and speed flags only set button sprites, while the carrier flag also gates its
			// click.
			bool isCanUp_speed = CoinManager.instance.IsEnoughToBuy(MontyType.coin, new BigDecimal(GetNeedCoinNum_speed(roomData.main_speed_lv)));
			
			
			bool isMaxLv_price = roomData.main_price_lv >= 500;//考虑到溢出问题，把大于多少级时都判为满级
			// Room "1" caps the carrier level at 6; other rooms cap it at the number of
			// MainCarrierTemplate entries.
			bool isMaxLv_carrier = roomData.main_carrierNum_lv >= (m_curRoomId == "1" ? 6 : MainCarrierTemplate.Lis().Count);
			bool isMaxLv_speed = roomData.main_speed_lv >= MainSpeedTemplate.Lis().Count;
			
			// A capped track hides its button rather than greying it.
			Price_BtnUp.gameObject.SetActiveOptimize(!isMaxLv_price);
			Carrier_BtnUp.gameObject.SetActiveOptimize(!isMaxLv_carrier);
			Speed_BtnUp.gameObject.SetActiveOptimize(!isMaxLv_speed);
			
			if (isMaxLv_price)
			{
				// Ends the price auto-repeat at the cap, since each repeated click runs this
				// method.
				IsPressOn = false;
			}
			
			//决定按钮颜色
			Price_BtnUp.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, isCanUp_price ? "btn_lvse" : "btn_huise");
			// Each button sprite follows its own can-buy flag.
			Carrier_BtnUp.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, m_isCanUp_carrier? "btn_lvse" : "btn_huise");
			Speed_BtnUp.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, isCanUp_speed ? "btn_lvse" : "btn_huise");

			// Cost labels use the same helpers as the purchase handlers, so the shown and charged
			// amounts come from the same template values.
			Price_TextNeedCoin.text = UnitConversion.StringDisplay(GetNeedCoinNum_price(roomData.main_price_lv));
			Carrier_TextNeedCoin.text = UnitConversion.StringDisplay(GetNeedCoinNum_carrier(roomData.main_carrierNum_lv));
			Speed_TextNeedCoin.text = UnitConversion.StringDisplay(GetNeedCoinNum_speed(roomData.main_speed_lv));
			
			// The room icon depends on both the price level and the room id.
			Icon.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Card, UserDataManager.instance.GetRoomIcon_CarrierLevelTemplate(roomData.main_price_lv, int.Parse( m_curRoomId )));
			Icon.SetNativeSize();
			
			if (isLockUpCarrier)
			{
				// Locked text shows the current and required price levels, in red.
				Carrier_TextDes.text = string.Format(Localization.Get("1100"), roomData.main_price_lv,jiesuoLv);
				Carrier_TextDes.color = Color.red;
			}
			else
			{
				Carrier_TextDes.text = Localization.Get("1099");
				Carrier_TextDes.color = Color.black;
			}
		}

		/// <summary>
		/// Reads the price-upgrade cost at template key 1000 + level (level 7 reads "1007") from
		/// the current room's column; a room id outside "1" to "5" leaves coin at 0 and returns
		/// "0".
		/// </summary>
		string GetNeedCoinNum_price(int price_lv)
		{
			var template = MainPriceTemplate.Tem((1000 + price_lv).ToString());
			float coin = 0;
			switch (m_curRoomId)
			{
				case "1":
					coin = template.room01_price_godlen;
					break;
				case "2":
					coin = template.room02_price_godlen;
					break;
				case "3":
					coin = template.room03_price_godlen;
					break;
				case "4":
					coin = template.room04_price_godlen;
					break;
				case "5":
					coin = template.room05_price_godlen;
					break;
			}
			// The custom format "0." plus 339 '#' digits prints the float in fixed-point form
			// without exponent notation, so BigDecimal and UnitConversion get plain digits; unused
			// decimals and the point are dropped, so 1500 becomes "1500".
			return coin.ToString("0." + new string('#', 339));
		}

		/// <summary>
		/// Same lookup and formatting as GetNeedCoinNum_price, against MainCarrierTemplate.
		/// </summary>
		string GetNeedCoinNum_carrier(int carrier_lv)
		{
			var template = MainCarrierTemplate.Tem((1000 + carrier_lv).ToString());
			float coin = 0;
			switch (m_curRoomId)
			{
				case "1":
					coin = template.room01_carriernum_godlen;
					break;
				case "2":
					coin = template.room02_carriernum_godlen;
					break;
				case "3":
					coin = template.room03_carriernum_godlen;
					break;
				case "4":
					coin = template.room04_carriernum_godlen;
					break;
				case "5":
					coin = template.room05_carriernum_godlen;
					break;
			}
			return coin.ToString("0." + new string('#', 339));
		}
		
		/// <summary>
		/// Same lookup and formatting as GetNeedCoinNum_price, against MainSpeedTemplate.
		/// </summary>
		string GetNeedCoinNum_speed(int speed_lv)
		{
			var template = MainSpeedTemplate.Tem((1000 + speed_lv).ToString());
			float coin = 0;
			switch (m_curRoomId)
			{
				case "1":
					coin = template.room01_speed_godlen;
					break;
				case "2":
					coin = template.room02_speed_godlen;
					break;
				case "3":
					coin = template.room03_speed_godlen;
					break;
				case "4":
					coin = template.room04_speed_godlen;
					break;
				case "5":
					coin = template.room05_speed_godlen;
					break;
			}
			return coin.ToString("0." + new string('#', 339));
		}
		protected override void RegisterUIEvent ()
		{
			base.RegisterUIEvent();
			
			BtnClose.onClick.AddListener(()=>
			{
				CloseSelf();
			});
			
			//Panel2——主机价格升级
			Price_BtnUp.onClick.AddListener(() =>
			{
				RoomData roomData = UserDataManager.instance.RoomDatas[int.Parse(m_curRoomId) - 1];
				
				// There is no separate can-buy check here: TryUseMoney's result decides, and
				// FlushPanel runs either way to refresh costs and sprites.
				bool isSuccess = CoinManager.instance.TryUseMoney(MontyType.coin, new BigDecimal(GetNeedCoinNum_price(roomData.main_price_lv)));
				if (isSuccess)
				{
					roomData.main_price_lv++;
					// Records this room as current and notifies with false; the carrier handler
					// sends the same event with true.
					UserDataManager.instance.CurRoomId = int.Parse(m_curRoomId);
					EventMgr.Notify(EventId.NotifyFlushMachine,false);
					TaskManager.instance.CheckRed();
				}
				FlushPanel();
			});
			
			//Panel3——载波器数量升级
			Carrier_BtnUp.onClick.AddListener(() =>
			{
				RoomData roomData = UserDataManager.instance.RoomDatas[int.Parse(m_curRoomId)-1];
				
				// Uses the flag cached by the last FlushPanel, so a locked carrier track is not
				// charged even when coins suffice.
				if(m_isCanUp_carrier)
				{
					bool isSuccess = CoinManager.instance.TryUseMoney(MontyType.coin, new BigDecimal(GetNeedCoinNum_carrier(roomData.main_carrierNum_lv)));
					if (isSuccess)
					{
						roomData.main_carrierNum_lv++;
						UserDataManager.instance.CurRoomId = int.Parse(m_curRoomId);
						EventMgr.Notify(EventId.NotifyFlushMachine,true);
						TaskManager.instance.CheckRed();
					}
				}
				FlushPanel();
			});
			
			
			//Panel4——游戏速度升级
			Speed_BtnUp.onClick.AddListener(() =>
			{
				RoomData roomData = UserDataManager.instance.RoomDatas[int.Parse(m_curRoomId)-1];
				// Speed upgrades only raise the level and recheck tasks; unlike the other two
				// tracks they neither set CurRoomId nor send NotifyFlushMachine.
				bool isSuccess = CoinManager.instance.TryUseMoney(MontyType.coin, new BigDecimal(GetNeedCoinNum_speed(roomData.main_speed_lv)));
				if (isSuccess)
				{
					roomData.main_speed_lv++;
					TaskManager.instance.CheckRed();
				}
				FlushPanel();
				
					
				
			});
			
			
			BtnNext.onClick.AddListener(() =>
			{
				// Moves on only while RoomDatas holds a room with the next id; at the last room
				// only the dots are refreshed.
				if ((int.Parse(m_curRoomId)+1) <= UserDataManager.instance.RoomDatas.Count)
				{
					UIGrowUpPanelData data = new UIGrowUpPanelData();
					data.RoomId = (int.Parse(m_curRoomId) + 1).ToString();
					Open(data);
				}
				FlushDots();
			});
			
			BtnLast.onClick.AddListener(() =>
			{
				// Stops at room 1.
				if ((int.Parse(m_curRoomId)-1) >= 1)
				{
					UIGrowUpPanelData data = new UIGrowUpPanelData();
					data.RoomId = (int.Parse(m_curRoomId) - 1).ToString();
					Open(data);
				}
				
				FlushDots();
			});
			
			BtnInfo.onClick.AddListener(() =>
			{
				UIMgr.OpenPanel<UIGrowUpInfoPanel>(new UIGrowUpInfoPanelData()
				{
					curRoomId = int.Parse(m_curRoomId)
				});
			});
		}

		/// <summary>
		/// 刷新小圆点
		/// </summary>
		void FlushDots()
		{
			// Child i of Dots stands for room i + 1: it is shown only if that room exists, and its
			// first child only for the current room; with three rooms on room 2, dots 1 to 3 show
			// and only dot 2's marker is on.
			for (int i = 0; i < Dots.childCount; i++)
			{
				Transform dot = Dots.GetChild(i);
				int roomId = i + 1;
				dot.gameObject.SetActiveOptimize(roomId <= UserDataManager.instance.RoomDatas.Count);
				dot.GetChild(0).gameObject.SetActiveOptimize(roomId == int.Parse(m_curRoomId));
			}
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

		private void Update()
		{
			// Polls the pending press: once it has lasted longer than Ping seconds, the repeat
			// loop starts and IsStart and LastTime are reset so it cannot start again until the
			// next press.
			if (IsStart && Ping > 0 && LastTime > 0 && Time.time - LastTime > Ping)
			{
				Debug.Log("长按触发");
				IsStart = false;
				LastTime = 0;
					
				IsPressOn = true;
				IntervalTime = beginIntervalTime;
				StillInvokePriceBtn();
			}
		}
		
		/// <summary>
		/// Called with true on press and false on release; release clears IsPressOn, which ends the
		/// repeat loop at its next timer callback.
		/// </summary>
		public void LongPress(bool bStart)
		{
			IsStart = bStart;
			if (IsStart)
			{
				LastTime = Time.time;
			}
			else
			{
				LastTime = 0;
				IsPressOn = false;
			}
		}

		/// <summary>
		/// Clicks the price button, then schedules itself after IntervalTime; each callback lowers
		/// the gap by 0.01 after rescheduling, so the clicks speed up the longer the press lasts.
		/// </summary>
		void StillInvokePriceBtn()
		{
			Debug.Log("eee");
			Price_BtnUp.onClick.Invoke();
			Timer.DelayCallBack(IntervalTime, _ =>
			{
				// The chain stops once the press is released, the price cap is reached or the
				// panel object is inactive.
				if (IsPressOn&& gameObject.activeSelf)
				{
					StillInvokePriceBtn();
				}

				if (IntervalTime > minIntervalTime)
				{
					IntervalTime -= 0.01f;
				}
			});
		}
		
		/// <summary>
		/// The setter writes both the base mUIData and the private copy; the getter makes an empty
		/// data object on demand, so reading after ClearUIComponents nulls it still returns an
		/// instance.
		/// </summary>
		public UIGrowUpPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIGrowUpPanelData());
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
			
			Icon = null;
			
			TextTopName = null;
			
			BtnInfo = null;
			
			TextTopDes = null;
			
			LevelSlider = null;
			
			TextLv = null;
			
			TextLvMax = null;
			
			TextInfo1 = null;
			
			TextInfo2 = null;
			
			TextInfo3 = null;
			
			Price_TextDes = null;
			
			Price_BtnUp = null;
			
			Price_TextNeedCoin = null;
			
			Carrier_TextDes = null;
			
			Carrier_BtnUp = null;
			
			Carrier_TextNeedCoin = null;
			
			Speed_BtnUp = null;
			
			Speed_TextNeedCoin = null;
			
			BtnNext = null;
			
			BtnLast = null;
			
			TextName = null;
			
			Dots = null;
			
			mData = null;
		}
	}
}
