using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 会随语言切换刷新的 Text：填了 key 时显示 Localization.Get(key)，没填时只当普通 Text 用。
/// </summary>
public class LocalizationText : Text
{
	[SerializeField] public string key;

	private static readonly List<LocalizationText> s_texts = new List<LocalizationText>();

	private void Awake()
	{
		s_texts.Add(this);
		Localize();
	}

	private void OnDestroy()
	{
		s_texts.Remove(this);
	}

	private void Localize()
	{
		if (!string.IsNullOrEmpty(key))
		{
			text = Localization.Get(key);
		}
	}

	/// <summary>
	/// 按当前语言重设场景中所有带 key 的 LocalizationText。
	/// </summary>
	internal static void RefreshAll()
	{
		s_texts.RemoveAll(t => t == null);
		foreach (LocalizationText t in s_texts.ToArray())
		{
			t.Localize();
		}
	}
}
