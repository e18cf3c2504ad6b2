using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Visitor boosts (宣传单, 电视, 电脑, 手机): type 1 coin, 2 gem, 3 rewarded ad; value is the price,
/// time the length in minutes and custom_rate the visitors per second while it runs.
/// </summary>
public class PreachTemplate
{
	// Keys
	public string key;
	
	// Fields
	public int name;
	public int type;
	public int value;
	public int time;
	public float custom_rate;

	// ctor
	public PreachTemplate()
	{
	}
	
	// static
	public static List<PreachTemplate> Lis(params object[] keys)
	{
		// Prefix search on whole ":"-separated parts; Lis() returns every row in key order.
		Dic ();
		string searchKey = string.Empty;
		foreach(var i in keys)
		{
			searchKey += (i.ToString() + ":");
		}
		
		List<PreachTemplate> result = new List<PreachTemplate>();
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
	
	public static System.Collections.Generic.Dictionary<string, PreachTemplate> Dic()
	{
		// One-time fill; the flag goes up before the adds.
		if(!msIsInit)
		{
			msIsInit = true;
			PreachTemplate preachtemplate = null;
			preachtemplate = new PreachTemplate();
			preachtemplate.key = "1";
			preachtemplate.name = 1020;
			preachtemplate.type = 1;
			preachtemplate.value = 50;
			preachtemplate.time = 10;
			preachtemplate.custom_rate = 0.15f;
			msData.Add(preachtemplate.key, preachtemplate);
			preachtemplate = new PreachTemplate();
			preachtemplate.key = "2";
			preachtemplate.name = 1021;
			// The guide's campaign (steps 12-14, Toggle2) is a rewarded ad, so a new player can always
			// run it.
			preachtemplate.type = 3;
			preachtemplate.value = 0;
			preachtemplate.time = 5;
			preachtemplate.custom_rate = 0.2f;
			msData.Add(preachtemplate.key, preachtemplate);
			preachtemplate = new PreachTemplate();
			preachtemplate.key = "3";
			preachtemplate.name = 1022;
			preachtemplate.type = 1;
			preachtemplate.value = 5000;
			preachtemplate.time = 30;
			preachtemplate.custom_rate = 0.25f;
			msData.Add(preachtemplate.key, preachtemplate);
			preachtemplate = new PreachTemplate();
			preachtemplate.key = "4";
			preachtemplate.name = 1023;
			preachtemplate.type = 2;
			preachtemplate.value = 30;
			preachtemplate.time = 60;
			preachtemplate.custom_rate = 0.3f;
			msData.Add(preachtemplate.key, preachtemplate);
		}
		return msData;
	}
	
	/// <summary>
	/// Joins parts with ":" for an exact match, so an int and its string give the same key; returns
	/// null if missing.
	/// </summary>
	public static PreachTemplate Tem(params object[] keys)
	{
		Dic();
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		if(keys.Length > 1)
		{
			for(int i=1; i<keys.Length; ++i)
			{
				sb.Append (":").Append (keys[i].ToString());
			}
		}
		
		PreachTemplate result;
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}
	
	protected static System.Collections.Generic.Dictionary<string, PreachTemplate> msData = new System.Collections.Generic.Dictionary<string, PreachTemplate>();
	protected static bool msIsInit = false;
}
