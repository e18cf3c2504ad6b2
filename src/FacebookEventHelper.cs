/*
 * Wraps the Facebook SDK so that events are logged only when AppsFlyerEventHelper.IsLionsVersion()
 * is true and the SDK has initialized. Start either activates an already initialized SDK or starts
 * FB.Init once per process. The init callback then activates the app and reports the remote-config
 * experiment group, waiting three seconds first if RemoteConfig is not ready. Level, tutorial and
 * custom events all pass through TrackEvent, while purchases go straight to FB.LogPurchase.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FacebookEventHelper : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every instance; it is set only when FB.Init is issued, so later
	/// Start calls skip a second init while one is pending. When the SDK is already initialized,
	/// Start just activates the app and leaves the flag false.
	/// </summary>
	private static bool facebookInitCalled = false;
	
	void Start() {
		if (AppsFlyerEventHelper.IsLionsVersion()) {
			if (facebookInitCalled)
				return;

			if (FB.IsInitialized) {
				FB.ActivateApp();
			} else {
				FB.Init(InitCallback);
				facebookInitCalled = true;
			}
		}
	}

	public static void TrackAppActivateEvent() {
		if (AppsFlyerEventHelper.IsLionsVersion() && FB.IsInitialized) {
			FB.ActivateApp();
		}
	}

	private void InitCallback()
	{
		if (FB.IsInitialized) {
			Debug.Log("Success to Initialize the Facebook SDK");
			FB.ActivateApp();

			TrackFacebookExperimentGroup();

		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	public static void TrackEvent(string eventName) {
		TrackEvent(eventName, new Dictionary<string, object>());
	}

	public static void TrackEvent(string eventName, Dictionary<string, object> parameters) {
		if (AppsFlyerEventHelper.IsLionsVersion()) {
			if (!FB.IsInitialized){
				Debug.Log("Facebook SDK Has Not Initialize!");
				return;
			}
				
			// When the SDK is not yet initialized the event is skipped with a log rather than
			// queued, so events sent before InitCallback succeeds are not recorded.
			FB.LogAppEvent(eventName, null, parameters);
		}
	}

	private void TrackFacebookExperimentGroup() {
		if (RemoteConfig.IsInited()) {
			DoTrackFacebookExperimentGroup();
		} else {
			//delay wait remote config.
			StartCoroutine(DelayTrackFacebookExperimentGroup());
		}
	}

	private IEnumerator DelayTrackFacebookExperimentGroup() {
		// This is one fixed wait, not a poll: after three seconds the group is reported whether or
		// not RemoteConfig has finished.
		yield return new WaitForSeconds(3);
		DoTrackFacebookExperimentGroup();
	}

	private void DoTrackFacebookExperimentGroup() {
		if (AppsFlyerEventHelper.IsLionsVersion()) {
			string param = RemoteConfig.GetRemoteConfigFacebookExperimentGroup();
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("param",param);
			TrackEvent("experiment_group", parameters);
		}
	}

	public static void TrackLevelAchievedEvent(int level) {
		if (AppsFlyerEventHelper.IsLionsVersion()) {
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("fb_level",level.ToString());
			TrackEvent("fb_mobile_level_achieved", parameters);
		}
	}

	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName) {
		if (AppsFlyerEventHelper.IsLionsVersion()) {
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("fb_success",1);
			parameters.Add("fb_content_id",tutorialId);
			parameters.Add("fb_content_type",tutorialName);
			TrackEvent("fb_mobile_tutorial_completion", parameters);
		}
	}

	public static void TrackPurchaseEvent(float revenue, string currency, string skuId, string skuName) {
		if (AppsFlyerEventHelper.IsLionsVersion()) {
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("fb_content_id", skuId);
			parameters.Add("fb_content_type", skuName);
			FB.LogPurchase(revenue, currency, parameters);
		}
	}
}
