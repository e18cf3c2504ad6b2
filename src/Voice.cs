/*
 * Keeps the sound-effect and music switches in PlayerPrefs as 1 or 0, and writes them to disk on
 * each change.
 */
using UnityEngine;

/// <summary>
/// 音效 / 音乐开关，保存在 PlayerPrefs，默认开。
/// 原生层没有背景音乐接口，所以 SetMusic 只保存开关。
/// </summary>
public static class Voice
{
	private const string VoiceKey = "Voice_Sound";
	private const string MusicKey = "Voice_Music";

	public static bool GetVoice()
	{
		// An unset key defaults to 1, which reads as on; any stored value other than 1 reads as
		// off.
		return PlayerPrefs.GetInt(VoiceKey, 1) == 1;
	}

	public static bool GetMusic()
	{
		return PlayerPrefs.GetInt(MusicKey, 1) == 1;
	}

	public static void SetVoice(bool on)
	{
		PlayerPrefs.SetInt(VoiceKey, on ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <param name="apply">立即生效（调用方总是传 true）</param>
	public static void SetMusic(bool on, bool apply)
	{
		PlayerPrefs.SetInt(MusicKey, on ? 1 : 0);
		PlayerPrefs.Save();
	}
}
