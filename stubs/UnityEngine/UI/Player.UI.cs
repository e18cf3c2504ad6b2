// Stand-in engine entry (not a Unity API): the host's UI clicks, presses and releases. Like a real pointer,
// an event goes to the nearest object, from the given one up its parents, that has an enabled handler.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static partial class Player
	{
		/// <summary>A tap on a UI object: pointer down, up, then click (Button.onClick, Toggle on or flipped,
		/// EventTrigger PointerClick). False when the object is inactive or nothing handled the click.</summary>
		public static bool Click(GameObject go) { return Deliver(go, "Click", true, true, true); }

		/// <summary>Pointer down on a UI object (EventTrigger PointerDown, OnPointerDown).</summary>
		public static bool Press(GameObject go) { return Deliver(go, "Press", true, false, false); }

		/// <summary>Pointer up on a UI object (EventTrigger PointerUp, OnPointerUp).</summary>
		public static bool Release(GameObject go) { return Deliver(go, "Release", false, true, false); }

		static bool Deliver(GameObject go, string what, bool down, bool up, bool click)
		{
			if (go == null || !go.activeInHierarchy)
			{
				Debug.LogWarning($"{what}: {(go == null ? "no object" : go.name + " is not active")}");
				return false;
			}
			var data = new PointerEventData(EventSystem.current) { pointerPress = go };
			EventSystem.s_Delivering++;
			Input.SetUIPointer(true);
			try
			{
				bool handled = false;
				if (down) handled |= Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
				if (up) handled |= Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
				if (click) handled |= Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
				return handled;
			}
			finally
			{
				Input.SetUIPointer(false);
				EventSystem.s_Delivering--;
			}
		}

		static bool Send<T>(GameObject go, Action<T> call)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				bool found = false;
				foreach (T handler in t.gameObject.GetComponents<T>())
				{
					if (handler is Behaviour b && !b.isActiveAndEnabled) continue;
					found = true;
					try { call(handler); }
					catch (Exception e) { Debug.LogException(e); }
				}
				if (found) return true;
			}
			return false;
		}
	}
}
