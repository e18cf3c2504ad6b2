/*
 * Holds a fixed table of eight rows keyed "1" to "8", each pairing an item_type and item_num with
 * a weight. Dic fills the shared static dictionary on its first call and returns it. Tem and Lis
 * both call Dic first, so either works without setup. Tem joins its arguments with ":" and does an
 * exact lookup, while Lis collects rows whose keys begin with the given colon-separated segments.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class GiftTemplate
{
	// Keys
	public string key;
	
	// Fields
	public int item_type;
	/// <summary>
	/// Rises from 40 in row 1 to 999 in row 8, and every row sets item_type 3.
	/// </summary>
	public int item_num;
	/// <summary>
	/// The weights of the eight rows sum to 174 (20+30+40+50+20+10+3+1).
	/// </summary>
	public int weight;

	// ctor
	public GiftTemplate()
	{
	}
	
	// static
	public static List<GiftTemplate> Lis(params object[] keys)
	{
		Dic ();
		string searchKey = string.Empty;
		foreach(var i in keys)
		{
			// Each segment gets a trailing ":", so Lis(1) builds "1:". That matches the stored
			// "1", compared as "1:", but would not match a key such as "10".
			searchKey += (i.ToString() + ":");
		}
		
		List<GiftTemplate> result = new List<GiftTemplate>();
		foreach(var valuePair in msData)
		{
			string key = valuePair.Key.ToString() + ":";
			if(key.StartsWith(searchKey))
			{
				result.Add(valuePair.Value);
			}
		}
		return result;
	}

	public static System.Collections.Generic.Dictionary<string, GiftTemplate> Dic()
	{
		// The flag is set before the rows are added, so a later call skips this block and returns
		// the same filled dictionary.
		if(!msIsInit)
		{
			msIsInit = true;
			GiftTemplate gifttemplate = null;
			gifttemplate = new GiftTemplate();
			gifttemplate.key = "1";
			gifttemplate.item_type = 3;
			gifttemplate.item_num = 40;
			gifttemplate.weight = 20;
			msData.Add(gifttemplate.key, gifttemplate);
			gifttemplate = new GiftTemplate();
			gifttemplate.key = "2";
			gifttemplate.item_type = 3;
			gifttemplate.item_num = 50;
			gifttemplate.weight = 30;
			msData.Add(gifttemplate.key, gifttemplate);
			gifttemplate = new GiftTemplate();
			gifttemplate.key = "3";
			gifttemplate.item_type = 3;
			gifttemplate.item_num = 60;
			gifttemplate.weight = 40;
			msData.Add(gifttemplate.key, gifttemplate);
			gifttemplate = new GiftTemplate();
			gifttemplate.key = "4";
			gifttemplate.item_type = 3;
			gifttemplate.item_num = 80;
			gifttemplate.weight = 50;
			msData.Add(gifttemplate.key, gifttemplate);
			gifttemplate = new GiftTemplate();
			gifttemplate.key = "5";
			gifttemplate.item_type = 3;
			gifttemplate.item_num = 100;
			gifttemplate.weight = 20;
			msData.Add(gifttemplate.key, gifttemplate);
			gifttemplate = new GiftTemplate();
			gifttemplate.key = "6";
			gifttemplate.item_type = 3;
			gifttemplate.item_num = 200;
			gifttemplate.weight = 10;
			msData.Add(gifttemplate.key, gifttemplate);
			gifttemplate = new GiftTemplate();
			gifttemplate.key = "7";
			gifttemplate.item_type = 3;
			gifttemplate.item_num = 500;
			gifttemplate.weight = 3;
			msData.Add(gifttemplate.key, gifttemplate);
			gifttemplate = new GiftTemplate();
			gifttemplate.key = "8";
			gifttemplate.item_type = 3;
			gifttemplate.item_num = 999;
			gifttemplate.weight = 1;
			msData.Add(gifttemplate.key, gifttemplate);
		}
		return msData;
	}
	
	public static GiftTemplate Tem(params object[] keys)
	{
		Dic();
		// With no arguments, keys[0] throws IndexOutOfRangeException. Tem(3) looks up "3" and
		// returns the row with item_num 60, and an unknown key gives null.
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		if(keys.Length > 1)
		{
			for(int i=1; i<keys.Length; ++i)
			{
				sb.Append (":").Append (keys[i].ToString());
			}
		}
		
		GiftTemplate result;
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static System.Collections.Generic.Dictionary<string, GiftTemplate> msData = new System.Collections.Generic.Dictionary<string, GiftTemplate>();
	protected static bool msIsInit = false;
}
