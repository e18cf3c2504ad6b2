/*
 * Fills one row of a room-purchase list from a MissionTemplate and, on click, spends coins to
 * append the next RoomData to the player's rooms. The template key, parsed as an integer, is the
 * room number. Comparing it with the count of owned rooms decides which button shows and whether
 * the buy button looks enabled.
 */
using Starry;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace QFramework
{
	public class DivClone : UIElement
	{
		private string m_key = string.Empty;
		[SerializeField]  public  Image  Icon;
		[SerializeField]  public  Text  TextName;
		[SerializeField]  public  Text  TextDes;
		[SerializeField]  public  Button  BtnUpMax;
		[SerializeField]  public  Button  BtnUp;
		[SerializeField]  public  Text  TextNeedCoin;
		
		private void Awake()
		{
		}

		internal void InitData(MissionTemplate missionTemplate,Sprite iconSprite)
		{
			m_key           = missionTemplate.key;
			TextName.text   = Localization.Get(missionTemplate.mission_name.ToString());
			TextDes.text    = Localization.Get(missionTemplate.mission_des.ToString());
			// The custom format "0." followed by 339 '#' prints the price as plain fixed-point
			// digits, with no exponent and no trailing dot for whole values; UnitConversion and
			// BigDecimal then read that text.
			TextNeedCoin.text = UnitConversion.StringDisplay(missionTemplate.golden.ToString("0." + new string('#', 339)));
			Icon.sprite     = iconSprite;
			Icon.SetNativeSize();
			// Example with 2 rooms owned: key "2" is unlocked and shows BtnUpMax, while keys "3"
			// and up show BtnUp, and only key "3" can be bought.
			var isUnLock    = int.Parse(m_key) <= UserDataManager.instance.RoomDatas.Count;
			BtnUpMax.gameObject.SetActiveOptimize(isUnLock);
			BtnUp.gameObject.SetActiveOptimize(!isUnLock);
			var canBuy = UserDataManager.instance.RoomDatas.Count+1 == int.Parse(m_key) && CoinManager.instance.IsEnoughToBuy(MontyType.coin, new BigDecimal(missionTemplate.golden.ToString("0." + new string('#', 339))));
			BtnUp.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game,canBuy?"btn_lvse":"btn_huise");
			// Clearing first keeps repeated InitData calls on the same row from stacking purchase
			// handlers.
			BtnUp.onClick.RemoveAllListeners();
			BtnUp.onClick.AddListener(delegate
			{
				// The next-room check and the coin spend are redone at click time, because the
				// room count and coins may have changed since InitData ran.
				if (UserDataManager.instance.RoomDatas.Count+1 == int.Parse(m_key) && CoinManager.instance.TryUseMoney(MontyType.coin ,new BigDecimal(missionTemplate.golden.ToString("0." + new string('#', 339))))) //使用金币解锁新房间
				{
					RoomData data = new RoomData();
					data.id               = (UserDataManager.instance.RoomDatas.Count + 1).ToString();
					data.main_carrierNum_lv = 1;
					data.main_price_lv    = 1;
					data.main_speed_lv    = 1;
					UserDataManager.instance.RoomDatas.Add(data);
					// CurRoomId is set to the new count, which is the number used as the new
					// room's id.
					UserDataManager.instance.CurRoomId = UserDataManager.instance.RoomDatas.Count;
					EventMgr.Notify(Starry.NotifyCode.RoomLevelUp, true);
					UIMgr.ClosePanel<UIGameCenterPanel>();
					TaskManager.instance.CheckRed();
				}

			});
		}

		protected override void OnBeforeDestroy()
		{
		}
		
		public override string ComponentName
		{
			get { return "DivClone"; }
		} 
		
		public void Clear()
		{
			Icon         = null;
			TextName     = null;
			TextDes      = null;
			BtnUpMax     = null;
			BtnUp        = null;
			TextNeedCoin = null;
		}
	}
}
