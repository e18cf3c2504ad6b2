// Stand-in for the Facebook SDK's Facebook.Unity.FB (the real SDK is not available here).
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	/// <summary>Init marks the SDK initialized and calls back; app events and purchases are recorded and logged.</summary>
	public static class FB
	{
		public sealed class LoggedEvent
		{
			public string Name;
			public float? Value;
			public string Currency;
			public Dictionary<string, object> Parameters;
		}

		/// <summary>Every event sent, in order (for tests).</summary>
		public static readonly List<LoggedEvent> LoggedEvents = new List<LoggedEvent>();

		public static bool IsInitialized { get; private set; }

		static FB()
		{
			Player.OnReset += () => { IsInitialized = false; LoggedEvents.Clear(); };
		}

		public static void Init(InitDelegate onInitComplete)
		{
			IsInitialized = true;
			Debug.Log("FB.Init");
			onInitComplete?.Invoke();
		}

		public static void ActivateApp()
		{
			Record("fb_mobile_activate_app", null, null, null);
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			Record(logEvent, valueToSum, null, parameters);
		}

		public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
		{
			Record("fb_mobile_purchase", logPurchase, currency, parameters);
		}

		private static void Record(string name, float? value, string currency, Dictionary<string, object> parameters)
		{
			LoggedEvents.Add(new LoggedEvent { Name = name, Value = value, Currency = currency, Parameters = parameters });
			var text = "FB event " + name;
			if (value.HasValue) text += " value=" + value.Value + (currency != null ? " " + currency : "");
			if (parameters != null)
			{
				foreach (var kv in parameters) text += " " + kv.Key + "=" + kv.Value;
			}
			Debug.Log(text);
		}
	}
}
