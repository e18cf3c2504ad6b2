/*
 * A fixed table of localized text entries keyed by name, one string field per language, built on
 * first use by Dic. In every entry only the Chinese and English fields carry text; the other
 * languages are string.Empty rather than null. Tem looks entries up by exact key and Lis by
 * colon-terminated prefix.
 */
using System;
using System.Collections.Generic;
using System.Text;
public class StringsTemplate
{
	/// <summary>
	/// Entry name, one of nextday, thirdday or fourthday in this table.
	/// </summary>
	public string key;
	public string text_zh;
	public string text_en;
	public string text_jp;
	public string text_kr;
	public string text_fr;
	public string text_de;
	public string text_ru;
	public string text_es;
	public string text_pt;
	public string text_ar;
	public string text_cht;
	protected static Dictionary<string, StringsTemplate> msData = new Dictionary<string, StringsTemplate>();
	protected static bool msIsInit = false;
	/// <summary>
	/// Appends a colon to every argument and to each key before comparing, so Lis("nextday")
	/// matches only "nextday". Calling it with no arguments returns all three entries.
	/// </summary>
	public static List<StringsTemplate> Lis(params object[] keys)
	{
		StringsTemplate.Dic();
		string text = string.Empty;
		object[] array = keys;
		for (int i = 0; i < array.Length; i++)
		{
			text = text + array[i].ToString() + ":";
		}
		List<StringsTemplate> list = new List<StringsTemplate>();
		using (Dictionary<string, StringsTemplate>.Enumerator enumerator = StringsTemplate.msData.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, StringsTemplate> current = enumerator.Current;
				if ((current.Key.ToString() + ":").StartsWith(text))
				{
					list.Add(current.Value);
				}
			}
		}
		return list;
	}
	public static Dictionary<string, StringsTemplate> Dic()
	{
		// Guarded by msIsInit so the three Add calls run once; a second run would throw on the
		// duplicate keys.
		if (!StringsTemplate.msIsInit)
		{
			StringsTemplate.msIsInit = true;
			StringsTemplate stringsTemplate = new StringsTemplate();
			stringsTemplate.key = "nextday";
			// This entry holds three variants separated by |||, and the second and third are the
			// same texts as the thirdday and fourthday entries.
			stringsTemplate.text_zh = "新的一天，新的挑战！😄你还在等待什么？😄 |||朋友😄，来游戏中获得乐趣吧！😄|||繁忙的一天结束了😄，来游戏放松一下吧！😄";
			stringsTemplate.text_en = "A brand new day with brand new challenges!😄 What are you waiting for?😄|||Hey mate!😄 Come have some fun now!😄|||What a busy day!😄 Come on play and relax now!😄";
			stringsTemplate.text_jp = string.Empty;
			stringsTemplate.text_kr = string.Empty;
			stringsTemplate.text_fr = string.Empty;
			stringsTemplate.text_de = string.Empty;
			stringsTemplate.text_ru = string.Empty;
			stringsTemplate.text_es = string.Empty;
			stringsTemplate.text_pt = string.Empty;
			stringsTemplate.text_ar = string.Empty;
			stringsTemplate.text_cht = string.Empty;
			StringsTemplate.msData.Add(stringsTemplate.key, stringsTemplate);
			stringsTemplate = new StringsTemplate();
			stringsTemplate.key = "thirdday";
			stringsTemplate.text_zh = "朋友😄，来游戏中获得乐趣吧！😄";
			stringsTemplate.text_en = "Hey mate!😄 Come have some fun now!😄";
			stringsTemplate.text_jp = string.Empty;
			stringsTemplate.text_kr = string.Empty;
			stringsTemplate.text_fr = string.Empty;
			stringsTemplate.text_de = string.Empty;
			stringsTemplate.text_ru = string.Empty;
			stringsTemplate.text_es = string.Empty;
			stringsTemplate.text_pt = string.Empty;
			stringsTemplate.text_ar = string.Empty;
			stringsTemplate.text_cht = string.Empty;
			StringsTemplate.msData.Add(stringsTemplate.key, stringsTemplate);
			stringsTemplate = new StringsTemplate();
			stringsTemplate.key = "fourthday";
			stringsTemplate.text_zh = "繁忙的一天结束了😄，来游戏放松一下吧！😄";
			stringsTemplate.text_en = "What a busy day!😄 Come on play and relax now!😄";
			stringsTemplate.text_jp = string.Empty;
			stringsTemplate.text_kr = string.Empty;
			stringsTemplate.text_fr = string.Empty;
			stringsTemplate.text_de = string.Empty;
			stringsTemplate.text_ru = string.Empty;
			stringsTemplate.text_es = string.Empty;
			stringsTemplate.text_pt = string.Empty;
			stringsTemplate.text_ar = string.Empty;
			stringsTemplate.text_cht = string.Empty;
			StringsTemplate.msData.Add(stringsTemplate.key, stringsTemplate);
		}
		return StringsTemplate.msData;
	}
	public static StringsTemplate Tem(params object[] keys)
	{
		StringsTemplate.Dic();
		// Multiple arguments become one key joined by colons; for example, Tem("a", 1) looks up
		// "a:1", which is absent here and yields null. Calling with no arguments throws because
		// keys[0] is read.
		StringBuilder stringBuilder = new StringBuilder(keys[0].ToString(), 512);
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				stringBuilder.Append(":").Append(keys[i].ToString());
			}
		}
		StringsTemplate result;
		if (StringsTemplate.msData.TryGetValue(stringBuilder.ToString(), out result))
		{
			return result;
		}
		return null;
	}
}
