// Stand-in for the AppsFlyer SDK's AppsFlyerSDK.AppsFlyer (the real SDK is not available here).
using System.Collections.Generic;
using UnityEngine;

namespace AppsFlyerSDK
{
	/// <summary>Records and logs the in-app events the game sends.</summary>
	public static class AppsFlyer
	{
		public sealed class SentEvent
		{
			public string Name;
			public Dictionary<string, string> Values;
		}

		/// <summary>Every event sent, in order (for tests).</summary>
		public static readonly List<SentEvent> SentEvents = new List<SentEvent>();

		static AppsFlyer()
		{
			Player.OnReset += () => SentEvents.Clear();
		}

		public static void sendEvent(string eventName, Dictionary<string, string> eventValues)
		{
			SentEvents.Add(new SentEvent { Name = eventName, Values = eventValues });
			var text = "AppsFlyer event " + eventName;
			if (eventValues != null)
			{
				foreach (var kv in eventValues) text += " " + kv.Key + "=" + kv.Value;
			}
			Debug.Log(text);
		}
	}
}
