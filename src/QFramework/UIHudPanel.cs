/*
 * Floating overlay that shows progress bars and "+amount" numbers over world objects when events
 * arrive. RegisterUIEvent subscribes three handlers on EventMgr and OnClose removes them, so the
 * two lists must stay paired. Both show methods reuse an idle first child of their parent before
 * copying a template, then place the item by mapping the target's world position through the main
 * camera into UI-camera space. Started progress bars are kept in m_scheduleHuds so the clear event
 * can end them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace QFramework
{
	// Generate Id:01fc2119-7e91-4040-90c6-189e1b217021
	public class UIHudPanel : UIPanel
	{

		public const string NAME = "UIHudPanel";

		[SerializeField]
		public UnityEngine.UI.Text Hud_number;
		[SerializeField]
		public UnityEngine.RectTransform ParentNumber;
		[SerializeField]
		public UnityEngine.UI.Image Hud_schedule;
		[SerializeField]
		public UnityEngine.RectTransform Parent;
		[SerializeField]
		public UnityEngine.RectTransform Parent_pig;

		private UIHudPanelData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UIHudPanelData ?? new UIHudPanelData();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			EventMgr.Register<Transform, float>(EventId.NotifyForHudSchedule, ShowHudSchedule); //出Hud进度条
			EventMgr.Register<Transform, float>(EventId.NotifyForHudNumber, ShowHudNumber); //出Hud数值
			EventMgr.Register(EventId.NotifyClearMachineHud, OnClearMachineHud);
		}

		/// <summary>
		/// Holds the HudSchedule from each ShowHudSchedule call; OnClearMachineHud calls End on
		/// each entry.
		/// </summary>
		private List<HudSchedule> m_scheduleHuds = new List<HudSchedule>();
		void OnClearMachineHud()
		{
			m_scheduleHuds.ForEach((child) =>
			{
				child.End();
			});
		}
		
		private void ShowHudSchedule(Transform trs, float time)
		{
			GameObject hudObj = null;
			RectTransform parentTrs = Parent;
			// Only child 0 is checked for reuse; moving each shown item to the last sibling index
			// lets another idle item come to index 0.
			if (parentTrs.childCount > 0 && !parentTrs.GetChild(0).gameObject.activeSelf)
			{
				hudObj = parentTrs.GetChild(0).gameObject;
				hudObj.SetActiveOptimize(true);
			}
			else
			{
				hudObj = GameObject.Instantiate(Hud_schedule.gameObject);
				hudObj.transform.SetParent(parentTrs);
			}
			hudObj.transform.SetSiblingIndex(parentTrs.childCount - 1);
			if (hudObj != null)
			{
				hudObj.SetActiveOptimize(true);
				hudObj.transform.SetParent(parentTrs);
				// World position goes to screen space through Camera.main, then back to world
				// space in UIMgr.Camera, so the bar sits over the target on screen.
				hudObj.transform.position=UIMgr.Camera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(trs.position));
				hudObj.transform.localScale = Vector3.one*0.8f;
				HudSchedule schedule=hudObj.GetComponent<HudSchedule>();
				if(schedule!=null)schedule.Begin(time,trs);
				m_scheduleHuds.Add(schedule);
			}
		}
		
		private void ShowHudNumber(Transform trs, float addGain)
		{
			GameObject hudObj = null;
			// Numbers appear one world unit above the target unless it is named "HudScheduleTrs";
			// the same offset goes to HudNumber.Init.
			Vector3 HudOffGain=new Vector3(0, trs.name=="HudScheduleTrs" ? 0: 1, 0);
			RectTransform parentTrs = ParentNumber;
			if (parentTrs.childCount > 0 && !parentTrs.GetChild(0).gameObject.activeSelf)
			{
				hudObj = parentTrs.GetChild(0).gameObject;
				hudObj.SetActiveOptimize(true);
			}
			else
			{
				hudObj = GameObject.Instantiate(Hud_number.gameObject);
				hudObj.transform.SetParent(parentTrs);
			}
			hudObj.transform.SetSiblingIndex(parentTrs.childCount - 1);
			if (hudObj != null)
			{
				hudObj.SetActiveOptimize(true);
				hudObj.transform.SetParent(parentTrs);
				hudObj.transform.position=UIMgr.Camera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(trs.position+HudOffGain));
				hudObj.transform.localScale = Vector3.one*1f;
				// Shows a plus sign followed by the gain as formatted by UnitConversion.
				hudObj.GetComponent<Text>().text = "+"+ UnitConversion.StringDisplay(addGain.ToString());
				HudNumber mediumScaleNumber = hudObj.GetComponent<HudNumber>();
				if(mediumScaleNumber!=null)mediumScaleNumber.Init(trs,HudOffGain);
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
			EventMgr.Unregister<Transform, float>(EventId.NotifyForHudSchedule, ShowHudSchedule); //出Hud进度条
			EventMgr.Unregister<Transform, float>(EventId.NotifyForHudNumber, ShowHudNumber); //出Hud数值
			EventMgr.Unregister(EventId.NotifyClearMachineHud, OnClearMachineHud);
		}

		private void Update()
		{
			
		}
		
		public UIHudPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIHudPanelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{	
			Hud_number = null;
			
			ParentNumber = null;
			
			Hud_schedule = null;
			
			Parent = null;
			
			Parent_pig = null;
			
			mData = null;
		}
	}
}
