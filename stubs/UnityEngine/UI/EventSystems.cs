// Stand-in for UnityEngine.EventSystems (EventSystem, event data, EventTrigger, pointer handler interfaces;
// the Unity engine is not available here). Pointer events come from Player.Click/Press/Release.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

	public class BaseEventData
	{
		/// <summary>
		/// The event system passed in is not kept in this stub; Unity's BaseEventData stores it.
		/// </summary>
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		/// <summary>The object the pointer event was delivered to.</summary>
		public GameObject pointerPress;
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public class AxisEventData : BaseEventData
	{
		public AxisEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	/// <summary>One shared instance on a hidden object. The pointer is over UI while the host delivers a UI
	/// click, press or release.</summary>
	public class EventSystem : UIBehaviour
	{
		static EventSystem s_Current;
		internal static int s_Delivering;

		public static EventSystem current
		{
			// With no instance set, this stub creates one on a hidden object, whereas Unity
			// returns null when no EventSystem exists.
			get
			{
				if (s_Current == null)
					s_Current = GameObject.CreateTemplate("EventSystem").AddComponent<EventSystem>();
				return s_Current;
			}
			set { s_Current = value; }
		}

		public bool IsPointerOverGameObject() { return s_Delivering > 0; }
		/// <summary>
		/// pointerId is ignored in this stub, so this gives the same answer as the overload without
		/// it; Unity checks the given pointer.
		/// </summary>
		public bool IsPointerOverGameObject(int pointerId) { return s_Delivering > 0; }
	}

	public enum EventTriggerType
	{
		PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected,
		Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel,
	}

	/// <summary>Runs the callbacks of its `triggers` entries whose eventID matches the event.</summary>
	public class EventTrigger : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
	{
		[Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }

		[Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		[SerializeField] List<Entry> m_Delegates;

		public List<Entry> triggers { get { return m_Delegates ??= new List<Entry>(); } set { m_Delegates = value; } }

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			if (m_Delegates == null) return;
			foreach (Entry entry in m_Delegates.ToArray())
				if (entry.eventID == id && entry.callback != null)
					entry.callback.Invoke(eventData);
		}

		/// <summary>
		/// Only OnPointerDown, OnPointerUp and OnPointerClick arrive through interfaces this class
		/// implements; this and the other On methods run only when called directly, whereas Unity's
		/// EventTrigger implements a handler interface for each of them.
		/// </summary>
		public virtual void OnPointerEnter(PointerEventData eventData) { Execute(EventTriggerType.PointerEnter, eventData); }
		public virtual void OnPointerExit(PointerEventData eventData) { Execute(EventTriggerType.PointerExit, eventData); }
		public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
		public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
		public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
		public virtual void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
		public virtual void OnDrop(PointerEventData eventData) { Execute(EventTriggerType.Drop, eventData); }
		public virtual void OnScroll(PointerEventData eventData) { Execute(EventTriggerType.Scroll, eventData); }
		public virtual void OnUpdateSelected(BaseEventData eventData) { Execute(EventTriggerType.UpdateSelected, eventData); }
		public virtual void OnSelect(BaseEventData eventData) { Execute(EventTriggerType.Select, eventData); }
		public virtual void OnDeselect(BaseEventData eventData) { Execute(EventTriggerType.Deselect, eventData); }
		public virtual void OnMove(AxisEventData eventData) { Execute(EventTriggerType.Move, eventData); }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { Execute(EventTriggerType.InitializePotentialDrag, eventData); }
		public virtual void OnBeginDrag(PointerEventData eventData) { Execute(EventTriggerType.BeginDrag, eventData); }
		public virtual void OnEndDrag(PointerEventData eventData) { Execute(EventTriggerType.EndDrag, eventData); }
		public virtual void OnSubmit(BaseEventData eventData) { Execute(EventTriggerType.Submit, eventData); }
		public virtual void OnCancel(BaseEventData eventData) { Execute(EventTriggerType.Cancel, eventData); }
	}
}
