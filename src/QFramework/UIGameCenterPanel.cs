/*
 * Hosts the room-purchase, leaflet and statistics sub-panels as serialized references. Each
 * sub-panel fills itself in its own Awake, so this panel only wires the close button and holds its
 * data. DivClone closes this panel by type after a room is bought.
 */
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public class UIGameCenterPanel : UIPanel
	{
		public const string NAME = "UIGameCenterPanel";
		
		[SerializeField]  public  Button  BtnClose;
		[SerializeField]  public  UIAddRoomSubPanel  Content1;
		[SerializeField]  public  UILeafletSubPanel  Content2;
		[SerializeField]  public  UIStatisticsSubPanel  Content3;
		private                  UIGameCenterPanelData mPrivateData = null;
		public UIGameCenterPanel()
		{
		}

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
  
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIGameCenterPanelData ?? new UIGameCenterPanelData();
		}

		protected override void OnOpen(IUIData uiData)
		{
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();
			BtnClose.onClick.AddListener(()=> {CloseSelf();});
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

		/// <summary>
		/// The getter lazily creates empty data; the setter also stores the value in the base
		/// mUIData, and ClearUIComponents passes null here.
		/// </summary>
		public UIGameCenterPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIGameCenterPanelData());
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
			Content1 = null;
			Content2 = null;
			Content3 = null;
			mData = null;
		}
	}
}
