/*
 * A fixed in-memory table of store products, each carrying an icon name, an in-app purchase id and
 * a coin amount, filled on first use by Dic. Tem returns the product for an exact colon-joined key
 * or null, and Lis returns every product whose key falls under a colon-terminated prefix.
 */
using System;
using System.Collections.Generic;
using System.Text;
public class StoreTemplate
{
	public string key;
	public string Icon;
	public string IapId;
	/// <summary>
	/// Coins granted with the product; the NoAds entry uses 0.
	/// </summary>
	public int GetCoin;
	protected static Dictionary<string, StoreTemplate> msData = new Dictionary<string, StoreTemplate>();
	protected static bool msIsInit = false;
	/// <summary>
	/// None of the six keys contains a colon, so Lis with one argument returns at most the one
	/// exact match. For example, Lis("Game") matches "Game" but not "GetAll", and no arguments
	/// returns all six.
	/// </summary>
	public static List<StoreTemplate> Lis(params object[] keys)
	{
		StoreTemplate.Dic();
		string text = string.Empty;
		object[] array = keys;
		for (int i = 0; i < array.Length; i++)
		{
			text = text + array[i].ToString() + ":";
		}
		List<StoreTemplate> list = new List<StoreTemplate>();
		using (Dictionary<string, StoreTemplate>.Enumerator enumerator = StoreTemplate.msData.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, StoreTemplate> current = enumerator.Current;
				if ((current.Key.ToString() + ":").StartsWith(text))
				{
					list.Add(current.Value);
				}
			}
		}
		return list;
	}
	public static Dictionary<string, StoreTemplate> Dic()
	{
		// The flag is set before the entries are added and is never cleared, so the table is built
		// once; adding the entries again would throw on the duplicate keys.
		if (!StoreTemplate.msIsInit)
		{
			StoreTemplate.msIsInit = true;
			StoreTemplate storeTemplate = new StoreTemplate();
			storeTemplate.key = "GetAll";
			storeTemplate.Icon = "Store_Get All";
			storeTemplate.IapId = "lb20160302ppprpgetall";
			storeTemplate.GetCoin = 500;
			StoreTemplate.msData.Add(storeTemplate.key, storeTemplate);
			storeTemplate = new StoreTemplate();
			storeTemplate.key = "Game";
			storeTemplate.Icon = "Store_Get All Games";
			storeTemplate.IapId = "lb20160302ppprpgetgames";
			storeTemplate.GetCoin = 250;
			StoreTemplate.msData.Add(storeTemplate.key, storeTemplate);
			storeTemplate = new StoreTemplate();
			storeTemplate.key = "Item";
			storeTemplate.Icon = "Store_Get All Items";
			storeTemplate.IapId = "lb20160302ppprpgetitems";
			storeTemplate.GetCoin = 150;
			StoreTemplate.msData.Add(storeTemplate.key, storeTemplate);
			storeTemplate = new StoreTemplate();
			storeTemplate.key = "NoAds";
			storeTemplate.Icon = "Store_ads";
			storeTemplate.IapId = "lb20160302ppprpremoveads";
			storeTemplate.GetCoin = 0;
			StoreTemplate.msData.Add(storeTemplate.key, storeTemplate);
			storeTemplate = new StoreTemplate();
			storeTemplate.key = "Dress";
			storeTemplate.Icon = "Store_Get All Decorates";
			storeTemplate.IapId = "lb20160302ppprpgetcostumes";
			storeTemplate.GetCoin = 150;
			StoreTemplate.msData.Add(storeTemplate.key, storeTemplate);
			storeTemplate = new StoreTemplate();
			storeTemplate.key = "Pony";
			storeTemplate.Icon = "Store_Get All Pony";
			storeTemplate.IapId = "lb20160302ppprpgetpony";
			storeTemplate.GetCoin = 250;
			StoreTemplate.msData.Add(storeTemplate.key, storeTemplate);
		}
		return StoreTemplate.msData;
	}
	public static StoreTemplate Tem(params object[] keys)
	{
		StoreTemplate.Dic();
		// keys[0] must exist. Tem("Pony") returns the 250-coin entry, and the lookup is
		// case-sensitive, so Tem("pony") returns null.
		StringBuilder stringBuilder = new StringBuilder(keys[0].ToString(), 512);
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				stringBuilder.Append(":").Append(keys[i].ToString());
			}
		}
		StoreTemplate result;
		if (StoreTemplate.msData.TryGetValue(stringBuilder.ToString(), out result))
		{
			return result;
		}
		return null;
	}
}
