/*
 * Shows a short text tip that rises and then closes itself. OnOpen copies mData.contentString into
 * Content and stops any animation already running on Tips. It then starts a 1.2-second UI move
 * from the origin to 40 units up. When that move completes, its callback calls CloseSelf, so the
 * tip lasts only as long as the animation.
 */
using UnityEngine;

namespace QFramework
{
	 public class UITipsPanelData : UIPanelData
	{
	    /// <summary>
	    /// Text copied into the Content label on each open.
	    /// </summary>
	    public string contentString;
	}
	
	 public class UITipsPanel : UIPanel
	{
		public const string NAME="UITipsPanel";
    #region 序列化字段
    [SerializeField] public UnityEngine.UI.Image Tips;
    [SerializeField] public UnityEngine.UI.Text Content;
    #endregion
    private UITipsPanelData mPrivateData;
    protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UITipsPanelData ?? new UITipsPanelData();
        }

        protected override void OnOpen(IUIData uiData)
        {
	        Content.text = mData.contentString;

	        // Clears an earlier animation on Tips when the panel is reopened, before the new move
	        // starts.
	        AnimSystem.StopAnim(Tips.gameObject, false);
	        AnimSystem.UguiMove(Tips.gameObject, new Vector3(0, 0, 0), new Vector3(0, 40, 0), 1.2f, 0, InterpType.Default, false, RepeatType.Once, -1, (args) =>
	        {
		       CloseSelf();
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
            
        }

        public UITipsPanelData mData
        { 
            get
            {
                return mPrivateData ?? (mPrivateData = new UITipsPanelData());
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
            Tips = null;
            Content = null;
            mData = null;
        }
        #endregion
	}
}
