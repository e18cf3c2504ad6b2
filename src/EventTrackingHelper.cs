/*
 * Sends each analytics call to both AppsFlyerEventHelper and FacebookEventHelper, except
 * purchases, which go to Facebook alone.
 */
using System.Collections.Generic;

public class EventTrackingHelper {
	public static void TrackEvent(string eventName) {
		AppsFlyerEventHelper.TrackLionsEvent(eventName);
		FacebookEventHelper.TrackEvent(eventName);
	}

	public static void TrackEvent(string eventName, Dictionary<string, string> parameters) {
		AppsFlyerEventHelper.TrackLionsEvent(eventName, parameters);

		// The Facebook side takes object values, so the string pairs are copied into a new
		// dictionary; parameters must be non-null or the foreach throws.
		Dictionary<string, object> fbPara = new Dictionary<string, object>();
		foreach(KeyValuePair<string, string> para in parameters) {
			fbPara.Add(para.Key, para.Value);
		}
		FacebookEventHelper.TrackEvent(eventName, fbPara);
	}

	public static void TrackLevelAchievedEvent(int level) {
		AppsFlyerEventHelper.TrackLevelAchievedEvent(level);
		FacebookEventHelper.TrackLevelAchievedEvent(level);
	}

	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName) {
		AppsFlyerEventHelper.TrackTutorialCompleteEvent(tutorialId, tutorialName);
		FacebookEventHelper.TrackTutorialCompleteEvent(tutorialId, tutorialName);
	}

	/// <summary>
	/// Revenue is reported to Facebook only; no AppsFlyer call is made here.
	/// </summary>
	public static void TrackPurchaseEvent(float revenue, string currency, string skuId, string skuName) {
		FacebookEventHelper.TrackPurchaseEvent(revenue, currency, skuId, skuName);
	}
}
