// Stand-in for the QFramework UI kit's UIElement (a named sub-view of a panel); the real kit is not available here.
using UnityEngine;

namespace QFramework
{
	public abstract class UIElement : MonoBehaviour
	{
		public virtual string ComponentName
		{
			get { return GetType().Name; }
		}

		protected virtual void OnBeforeDestroy()
		{
		}

		private void OnDestroy()
		{
			OnBeforeDestroy();
		}
	}
}
