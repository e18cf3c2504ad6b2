using UnityEngine;

/// <summary>
/// 多语言文字：从 StringTemplate 取当前语言（"ch" 中文 / "en" 英文）的文字，英文为空时用中文。
/// 选择的语言保存在 PlayerPrefs。
/// </summary>
public static class Localization
{
	private const string LanguageKey = "Language";

	public static string Get(string key)
	{
		StringTemplate t = StringTemplate.Tem(key);
		if (t == null)
		{
			Debug.LogWarning("Localization: no text for key " + key);
			return key;
		}
		if (PlayerPrefs.GetString(LanguageKey, "ch") == "en" && !string.IsNullOrEmpty(t.english))
		{
			return t.english;
		}
		return t.chinese;
	}

	/// <summary>
	/// 切换语言（"ch" 或 "en"），保存选择并刷新所有 LocalizationText。
	/// </summary>
	public static void SwitchLanguage(string lang)
	{
		PlayerPrefs.SetString(LanguageKey, lang);
		PlayerPrefs.Save();
		LocalizationText.RefreshAll();
	}
}
