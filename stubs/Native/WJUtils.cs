// Stand-in for the phone's native bridge WJUtils (ads, sharing, URLs, files; the native layer is not available here).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Ads are always ready: a rewarded video starts at once and closes, watched, on the next frame; interstitial
/// replies are sent by Common.ShowInterstitial. Other requests are logged, and the last one kept for tests.
/// Nothing here ever reports a purchase.
/// </summary>
public static class WJUtils
{
	public static event Action onInterstitialStart;
	public static event Action onInterstitialStop;
	public static event Action<string, int> OnGetFreeRewardVideoStart;
	public static event Action<string, int> OnGetFreeRewardVideoClose;
	public static event Action<int> onAdsClick;

	private static readonly HashSet<string> s_unlocked = new HashSet<string>();
	internal static bool s_bannerVisible;

	public static string LastOpenedURL { get; private set; }
	public static string LastSharedText { get; private set; }
	public static int LastAction { get; private set; }
	public static string LastActionParam { get; private set; }

	static WJUtils()
	{
		Player.OnReset += () =>
		{
			onInterstitialStart = null;
			onInterstitialStop = null;
			OnGetFreeRewardVideoStart = null;
			OnGetFreeRewardVideoClose = null;
			onAdsClick = null;
			s_unlocked.Clear();
			s_bannerVisible = false;
			LastOpenedURL = LastSharedText = LastActionParam = null;
			LastAction = 0;
		};
	}

	public static bool IsGetFreeRewardVideoReady()
	{
		return true;
	}

	/// <summary>Plays a rewarded video for key: start now, close (watched, key unlocked) next frame.</summary>
	public static void PlayGetFreeRewardVideo(string key, bool showLoading)
	{
		Debug.Log("WJUtils: rewarded video " + key);
		OnGetFreeRewardVideoStart?.Invoke(key, 0);
		WJApplication.NextFrame(() =>
		{
			s_unlocked.Add(key);
			OnGetFreeRewardVideoClose?.Invoke(key, 1);
		});
	}

	public static bool IsGetFreeUnlocked(string key)
	{
		return key != null && s_unlocked.Contains(key);
	}

	public static bool IsInterstitialReady()
	{
		return true;
	}

	internal static void PlayInterstitial()
	{
		Debug.Log("WJUtils: interstitial");
		onInterstitialStart?.Invoke();
		WJApplication.NextFrame(() => onInterstitialStop?.Invoke());
	}

	public static void CallAction_Void(int action, string param)
	{
		LastAction = action;
		LastActionParam = param;
		Debug.Log("WJUtils: action " + action + " \"" + param + "\"");
	}

	public static bool IsAdsVisible()
	{
		return s_bannerVisible;
	}

	public static void HideAds()
	{
		s_bannerVisible = false;
		Debug.Log("WJUtils: hide ads");
	}

	public static void RemoveAds()
	{
		s_bannerVisible = false;
		Debug.Log("WJUtils: remove ads");
	}

	public static string GetCachesFolderPath(string subFolder)
	{
		var dir = Path.Combine(Application.persistentDataPath, "Caches", subFolder ?? string.Empty);
		Directory.CreateDirectory(dir);
		return dir.EndsWith("/") ? dir : dir + "/";
	}

	public static string ReadStreamingAssetsFileAllText(string relPath)
	{
		var path = Path.Combine(Application.streamingAssetsPath, relPath);
		if (!File.Exists(path))
		{
			Debug.LogError("WJUtils: no streaming asset " + relPath);
			return null;
		}
		return File.ReadAllText(path);
	}

	public static void SharePhoto(string imagePath, string text, string url)
	{
		LastSharedText = text;
		Debug.Log("WJUtils: share \"" + text + "\" image " + imagePath);
	}

	public static void OpenURL(string url, bool inApp)
	{
		LastOpenedURL = url;
		Debug.Log("WJUtils: open " + url);
	}

	public static bool IsIphoneXSeries()
	{
		return false;
	}

	public static bool IsAndroidNotchSupport()
	{
		return false;
	}

	public static bool IsNetworkAvailable()
	{
		return true;
	}

	public static void ShowMessageBox(string message)
	{
		Debug.Log("WJUtils: message box \"" + message + "\"");
	}
}
