// Stand-in for the phone's native bridge Common (banner, interstitial, sound effects; the native layer is not available here).
using UnityEngine;

public static class Common
{
	public enum AdsPosition
	{
		Top,
		Bottom,
	}

	/// <summary>The last sound effect asked for (for tests).</summary>
	public static string LastSoundEffect { get; private set; }

	static Common()
	{
		Player.OnReset += () => LastSoundEffect = null;
	}

	public static void PlaySoundEffect(string key)
	{
		LastSoundEffect = key;
		Debug.Log("Common: sound " + key);
	}

	public static void ShowBanner(AdsPosition position)
	{
		WJUtils.s_bannerVisible = true;
		Debug.Log("Common: banner at " + position);
	}

	/// <summary>Raises onInterstitialStart now and onInterstitialStop on the next frame.</summary>
	public static void ShowInterstitial()
	{
		WJUtils.PlayInterstitial();
	}
}
