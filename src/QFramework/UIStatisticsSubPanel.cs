/*
 * Fills a statistics view with six fixed rows in TopList and one BottomList row for each room
 * numbered 2 to 5, shown only for rooms the player owns. Each shown row gets the room's icon,
 * localized name, price level and total income from CardManager. It also gets that income
 * multiplied by the carrier level, and a line formatted with the carrier level.
 */
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public class UIStatisticsSubPanel : UIElement
	{
		/// <summary>
		/// Localization keys for rooms 2 to 5, indexed by roomId - 2.
		/// </summary>
		private string[] names = new[] { "1008", "1010", "1012", "1014" };
		[SerializeField] private Sprite[] icons;
		[SerializeField]  public  RectTransform  TopList;
		[SerializeField]  public  RectTransform  BottomList;
		
		
		private void Awake()
		{
			TopList.GetChild(0).Find("Value").GetComponent<Text>().text = string.Format(Localization.Get("1036"),11);
			TopList.GetChild(1).Find("Value").GetComponent<Text>().text = string.Empty ;
			TopList.GetChild(2).Find("Value").GetComponent<Text>().text = string.Format(Localization.Get("1038"),11);
			TopList.GetChild(3).Find("Value").GetComponent<Text>().text = string.Format(Localization.Get("1036"),11);
			TopList.GetChild(4).Find("Value").GetComponent<Text>().text = string.Format(Localization.Get("1038"),11);
			TopList.GetChild(5).Find("Value").GetComponent<Text>().text = string.Empty;

			// Rows of rooms not yet bought are hidden.
			for (int i = 2; i <= 5; i++)
			{
				// Room i counts as owned when the room count is at least i. With 3 rooms, the rows
				// for rooms 2 and 3 show and the rows for rooms 4 and 5 stay hidden.
				var isOwned = i <= UserDataManager.instance.RoomDatas.Count;
				BottomList.GetChild(i-2).gameObject.SetActiveOptimize(isOwned);
				if (isOwned)
				{
					InitBottomData(BottomList.GetChild(i-2),i);
				}
			}
		}

		private void InitBottomData(Transform child,int roomId)
		{
			// Icons and names are indexed from room 2, but RoomDatas is indexed from room 1. So
			// roomId 3 uses icons[1], names[1] and RoomDatas[2].
			child.Find("IconBg/Icon").GetComponent<Image>().sprite = icons[roomId-2];
			child.Find("TextName").GetComponent<Text>().text = Localization.Get(names[roomId - 2]);
			child.Find("LevelBg/Lv").GetComponent<Text>().text = $"Lv.{UserDataManager.instance.RoomDatas[roomId - 1].main_price_lv}";
			child.Find("Bad").gameObject.SetActiveOptimize(false);
			child.Find("Good").gameObject.SetActiveOptimize(false);
			child.Find("List").GetChild(0).Find("Value").GetComponent<Text>().text = UnitConversion.ConvertString(CardManager.instance.GetTotalIncome(roomId).ToString());
			child.Find("List").GetChild(1).Find("Value").GetComponent<Text>().text = UnitConversion.ConvertString((CardManager.instance.GetTotalIncome(roomId) * UserDataManager.instance.RoomDatas[roomId-1].main_carrierNum_lv).ToString());
			child.Find("List").GetChild(2).Find("Value").GetComponent<Text>().text = string.Format(Localization.Get("1036"),UserDataManager.instance.RoomDatas[roomId-1].main_carrierNum_lv);;
		}
		
		
		
		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName
		{
			get { return "UIStatisticsSubPanel"; }
		}
		
		
		public void Clear()
		{
			TopList = null;
			BottomList = null;
			
		}
	}
}
