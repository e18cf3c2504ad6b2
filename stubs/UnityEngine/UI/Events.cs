// Stand-in for UnityEngine.Events (UnityEvent, UnityAction; the Unity engine is not available here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>A call stored with the view: target object, method name and either a constant argument
	/// (kept as its literal text) or the event's own value. Copied by Instantiate (references remapped).</summary>
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		/// <summary>true: pass the event's value; false: pass `argument` (null means no argument).</summary>
		public bool dynamicArgument;
		public string argument;

		public void Invoke(object eventValue, Type eventType)
		{
			if (target == null) return;
			MethodInfo method = FindMethod(target.GetType(), methodName, dynamicArgument ? eventType : null, argument != null);
			if (method == null)
				throw new MissingMethodException(target.GetType().Name, methodName);
			ParameterInfo[] ps = method.GetParameters();
			object[] args = ps.Length == 0 ? null
				: new[] { dynamicArgument ? eventValue : ParseArgument(argument, ps[0].ParameterType) };
			try { method.Invoke(target, args); }
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static MethodInfo FindMethod(Type type, string name, Type valueType, bool hasConstant)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(flags))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (valueType != null ? ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(valueType)
						: hasConstant ? ps.Length == 1 : ps.Length == 0)
						return m;
				}
			}
			// forgiving: a method without parameters also takes the event
			return valueType != null || hasConstant ? FindMethod(type, name, null, false) : null;
		}

		/// <summary>Turns a view literal (true, 3, 0.5, "text", enum name) into a value of the parameter's type.</summary>
		public static object ParseArgument(string text, Type type)
		{
			text = text.Trim();
			if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
				text = text.Substring(1, text.Length - 2);
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type == typeof(bool)) return bool.Parse(text);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		[SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();


		public void AddPersistentCall(PersistentCall call)
		{
			if (m_PersistentCalls == null) m_PersistentCalls = new List<PersistentCall>();
			m_PersistentCalls.Add(call);
		}

		protected void InvokePersistent(object value, Type valueType)
		{
			if (m_PersistentCalls == null) return;
			foreach (PersistentCall call in m_PersistentCalls.ToArray())
				call.Invoke(value, valueType);
		}

		/// <summary>The argument type the event passes (null for UnityEvent).</summary>
		public abstract Type ValueType { get; }
	}

	/// <summary>Persistent calls run first, then the runtime listeners in the order they were added.</summary>
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<UnityAction> m_Calls;

		public void AddListener(UnityAction call) { (m_Calls ??= new List<UnityAction>()).Add(call); }
		public void RemoveAllListeners() { m_Calls?.Clear(); }
		public override Type ValueType => null;

		public void Invoke()
		{
			InvokePersistent(null, null);
			if (m_Calls == null) return;
			foreach (UnityAction call in m_Calls.ToArray())
				call();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] List<UnityAction<T0>> m_Calls;

		public void AddListener(UnityAction<T0> call) { (m_Calls ??= new List<UnityAction<T0>>()).Add(call); }
		public void RemoveAllListeners() { m_Calls?.Clear(); }
		public override Type ValueType => typeof(T0);

		public void Invoke(T0 arg0)
		{
			InvokePersistent(arg0, typeof(T0));
			if (m_Calls == null) return;
			foreach (UnityAction<T0> call in m_Calls.ToArray())
				call(arg0);
		}
	}
}
