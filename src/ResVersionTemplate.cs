/*
 * A lazily built, fixed table of resource version entries keyed by string; every lookup calls Dic
 * first so the entries exist. Tem finds one entry by exact key, and Lis finds all entries under a
 * key prefix.
 */
using System;
using System.Collections.Generic;
using System.Text;
public class ResVersionTemplate
{
	public string key;
	public string version;
	protected static Dictionary<string, ResVersionTemplate> msData = new Dictionary<string, ResVersionTemplate>();
	protected static bool msIsInit = false;
	/// <summary>
	/// Both the prefix and each key get a trailing colon, so Lis("a") yields "a:" and misses "aa:",
	/// while Lis("aa") matches "aa". With no arguments the prefix is empty and every entry is
	/// returned, in dictionary order.
	/// </summary>
	public static List<ResVersionTemplate> Lis(params object[] keys)
	{
		ResVersionTemplate.Dic();
		string text = string.Empty;
		object[] array = keys;
		for (int i = 0; i < array.Length; i++)
		{
			text = text + array[i].ToString() + ":";
		}
		List<ResVersionTemplate> list = new List<ResVersionTemplate>();
		using (Dictionary<string, ResVersionTemplate>.Enumerator enumerator = ResVersionTemplate.msData.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, ResVersionTemplate> current = enumerator.Current;
				if ((current.Key.ToString() + ":").StartsWith(text))
				{
					list.Add(current.Value);
				}
			}
		}
		return list;
	}
	public static Dictionary<string, ResVersionTemplate> Dic()
	{
		if (!ResVersionTemplate.msIsInit)
		{
			ResVersionTemplate.msIsInit = true;
			ResVersionTemplate resVersionTemplate = new ResVersionTemplate();
			resVersionTemplate.key = "aa";
			resVersionTemplate.version = "1.0.1";
			ResVersionTemplate.msData.Add(resVersionTemplate.key, resVersionTemplate);
			resVersionTemplate = new ResVersionTemplate();
			resVersionTemplate.key = "bb";
			resVersionTemplate.version = "1.0.1";
			ResVersionTemplate.msData.Add(resVersionTemplate.key, resVersionTemplate);
		}
		return ResVersionTemplate.msData;
	}
	public static ResVersionTemplate Tem(params object[] keys)
	{
		ResVersionTemplate.Dic();
		// Arguments are joined with colons, so Tem("aa") looks up "aa". At least one argument is
		// required, and an unknown key returns null.
		StringBuilder stringBuilder = new StringBuilder(keys[0].ToString(), 512);
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				stringBuilder.Append(":").Append(keys[i].ToString());
			}
		}
		ResVersionTemplate result;
		if (ResVersionTemplate.msData.TryGetValue(stringBuilder.ToString(), out result))
		{
			return result;
		}
		return null;
	}
}
