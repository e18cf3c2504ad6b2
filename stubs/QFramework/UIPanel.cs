// Stand-in for the QFramework UI kit's panel base types (IUIData, UIPanelData, QMsg, UILevel, UIPanel); the real kit is not available here.
using UnityEngine;

namespace QFramework
{
	public interface IUIData
	{
	}

	public class UIPanelData : IUIData
	{
	}

	/// <summary>A message for ProcessMsg; nothing in the game sends one.</summary>
	public class QMsg
	{
	}

	/// <summary>The UI root's layers, back to front (one child of the root each).</summary>
	public enum UILevel
	{
		Bg,
		Common,
		Forward,
		Toast,
	}

	/// <summary>
	/// A panel opened by UIMgr: OnInit, RegisterUIEvent, OnOpen, OnShow on open; Open(data) re-runs OnOpen and OnShow;
	/// CloseSelf runs OnClose and destroys the panel; ClearUIComponents runs when it is destroyed.
	/// </summary>
	public abstract class UIPanel : MonoBehaviour
	{
		[System.NonSerialized] protected IUIData mUIData;

		[System.NonSerialized] private bool m_closing;

		protected virtual void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected virtual void RegisterUIEvent()
		{
		}

		protected virtual void OnInit(IUIData uiData = null)
		{
		}

		protected virtual void OnOpen(IUIData uiData = null)
		{
		}

		protected virtual void OnShow()
		{
		}

		protected virtual void OnHide()
		{
		}

		protected virtual void OnClose()
		{
		}

		protected virtual void ClearUIComponents()
		{
		}

		public void Open(IUIData uiData = null)
		{
			mUIData = uiData;
			OnOpen(uiData);
			OnShow();
		}

		public void CloseSelf()
		{
			if (m_closing) return;
			m_closing = true;
			UIMgr.Forget(this);
			OnClose();
			Destroy(gameObject);
		}

		internal void RunFirstOpen(IUIData uiData)
		{
			mUIData = uiData;
			OnInit(uiData);
			RegisterUIEvent();
			OnOpen(uiData);
			OnShow();
		}

		private void OnDestroy()
		{
			UIMgr.Forget(this);
			ClearUIComponents();
		}
	}
}
