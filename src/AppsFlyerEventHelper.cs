/*
 * Forwards analytics events to AppsFlyer.sendEvent. Every helper builds a string-to-string
 * parameter map and funnels it through the two-argument TrackLionsEvent. The level and tutorial
 * helpers fill fixed af_ keys, and the one-argument overload sends an empty map.
 */
using System.Collections.Generic;
using AppsFlyerSDK;

/// <summary>
/// 把打点转发给 AppsFlyer。
/// </summary>
public static class AppsFlyerEventHelper
{
	/// <summary>
	/// 本版本接入了打点 SDK，Facebook 事件也会发送。
	/// </summary>
	public static bool IsLionsVersion()
	{
		// Constant true, so any caller gating Facebook events on it always takes the sending path.
		return true;
	}

	public static void TrackLionsEvent(string eventName)
	{
		TrackLionsEvent(eventName, new Dictionary<string, string>());
	}

	public static void TrackLionsEvent(string eventName, Dictionary<string, string> eventValues)
	{
		AppsFlyer.sendEvent(eventName, eventValues);
	}

	public static void TrackLevelAchievedEvent(int level)
	{
		TrackLionsEvent("af_level_achieved", new Dictionary<string, string> { { "af_level", level.ToString() } });
	}

	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName)
	{
		TrackLionsEvent("af_tutorial_completion", new Dictionary<string, string>
		{
			{ "af_success", "true" },
			{ "af_tutorial_id", tutorialId },
			{ "af_content", tutorialName },
		});
	}
}
