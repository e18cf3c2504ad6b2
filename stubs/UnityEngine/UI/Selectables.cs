// Stand-in for UnityEngine.UI Selectable, Button, Toggle and ToggleGroup (the Unity engine is not available here).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Button and Toggle react only to clicks; unlike Unity's Selectable, there is no interactable
	/// flag, colour transition or navigation.
	/// </summary>
	public class Selectable : UIBehaviour { }

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive()) m_OnClick.Invoke();
		}
	}

	/// <summary>In a group: turning one on turns the others off, and the last one on cannot be turned off
	/// unless the group allows it. Each change fires onValueChanged.</summary>
	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] bool m_IsOn;
		[SerializeField] ToggleGroup m_Group;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				if (!value && m_Group != null && !m_Group.AnyOtherOn(this)) return;
				m_IsOn = value;
				if (value && m_Group != null) m_Group.TurnOthersOff(this);
				onValueChanged.Invoke(value);
			}
		}

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if (m_Group != null) m_Group.m_Toggles.Remove(this);
				m_Group = value;
				if (value == null) return;
				if (!value.m_Toggles.Contains(this)) value.m_Toggles.Add(this);
				if (m_IsOn) value.TurnOthersOff(this);
			}
		}

		internal void SwitchOff()
		{
			m_IsOn = false;
			onValueChanged.Invoke(false);
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsActive()) return;
			// In a group a click only turns the toggle on, while Unity flips it and lets the group
			// refuse turning off.
			if (m_Group != null) isOn = true;
			else isOn = !isOn;
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		[SerializeField] internal List<Toggle> m_Toggles = new List<Toggle>();

		internal bool AnyOtherOn(Toggle toggle)
		{
			foreach (Toggle t in m_Toggles)
				if (t != null && t != toggle && t.isOn) return true;
			return false;
		}

		internal void TurnOthersOff(Toggle toggle)
		{
			foreach (Toggle t in m_Toggles.ToArray())
				if (t != null && t != toggle && t.isOn)
					t.SwitchOff();
		}
	}
}
