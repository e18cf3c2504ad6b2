/*
 * Plays the egg-machine scene and then hands over to the gift panel. OnInit restarts the Animator
 * on the object tagged "egg" at its Idle state. OnOpen starts a timer named "eggClose" whose
 * callback closes this panel, draws a card through CardManager's lottery, and opens UIGetGiftPanel
 * with that card key and this panel's source.
 */
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public class UIEggPanel : UIPanel
	{
		public const string NAME = "UIEggPanel";
		
		[SerializeField]  public  Button  Bg;
		
		public Animator EggAnimator;
		private                  UIEggPanelData mPrivateData = null;
		public UIEggPanel()
		{
		}

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
  
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIEggPanelData ?? new UIEggPanelData();
			EggAnimator = GameObject.FindWithTag("egg").GetComponent<Animator>();
			EggAnimator.Play("Idle", 0, 0f);
		}

		protected override void OnOpen(IUIData uiData)
		{
			if (Voice.GetVoice()) Common.PlaySoundEffect("Common:sound_eggmachine");
			Timer.AddTimer(2, false, 1, "eggClose", (_)=>
			{
				CloseSelf();
				string cardId = CardManager.instance.GetCustomerCardWithLottery();
				UIGetGiftPanelData data = new UIGetGiftPanelData();
				data.cardKey = int.Parse(cardId);
				data.source = mData.source;
				UIMgr.OpenPanel<UIGetGiftPanel>(UILevel.Forward, data);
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
			// This removes the timer started in OnOpen, looked up by the same name.
			Timer.DestroyTimer( "eggClose" );
		}

		public UIEggPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UIEggPanelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			Bg = null;
			mData = null;
		}
	}
}
