/*
 * Stores named float settings in a static dictionary from a string key to a GlobalTemplate, whose
 * goobal_num holds the value. Dic loads eighteen fixed entries the first time it runs and returns
 * msData. Tem and Lis call Dic before reading, so callers need no setup order. Tem("visitor_rate")
 * returns the entry holding 0.1f, and a name with no entry gives null. Lookups use the
 * dictionary's default case-sensitive comparer, so "Draw_once" only matches with its capital D.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class GlobalTemplate
{
	// Keys
	public string key;
	
	// Fields
	public float goobal_num;

	// ctor
	public GlobalTemplate()
	{
	}
	
	// static
	public static List<GlobalTemplate> Lis(params object[] keys)
	{
		Dic ();
		string searchKey = string.Empty;
		foreach(var i in keys)
		{
			// Because every segment ends in ":", Lis("cola_cd") builds "cola_cd:" and matches only
			// the "cola_cd" entry, since "cola_cd_first:" does not start with it. With no
			// arguments the search key is empty and every entry is returned.
			searchKey += (i.ToString() + ":");
		}
		
		List<GlobalTemplate> result = new List<GlobalTemplate>();
		foreach(var valuePair in msData)
		{
			// Appending ":" to the stored key too lets an exact name count as a prefix match.
			string key = valuePair.Key.ToString() + ":";
			if(key.StartsWith(searchKey))
			{
				result.Add(valuePair.Value);
			}
		}
		return result;
	}

	public static System.Collections.Generic.Dictionary<string, GlobalTemplate> Dic()
	{
		if(!msIsInit)
		{
			// Setting the flag first makes later calls skip this block. Add throws
			// ArgumentException on a repeated key, so each name below has to stay unique.
			msIsInit = true;
			GlobalTemplate globaltemplate = null;
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "lannes_time_max";
			// 720000 is a whole number below 2^24, so float stores it exactly, as it does every
			// value here except 0.1.
			globaltemplate.goobal_num = 720000f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "investor_value";
			globaltemplate.goobal_num = 300000f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "lannes_time_min";
			globaltemplate.goobal_num = 10f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "Draw_once";
			globaltemplate.goobal_num = 100f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "Draw_ten_times";
			globaltemplate.goobal_num = 900f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "game001_cd";
			globaltemplate.goobal_num = 600f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "investor_cd_first";
			globaltemplate.goobal_num = 10f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "cola_cd_first";
			globaltemplate.goobal_num = 25f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "investor_cd";
			globaltemplate.goobal_num = 30f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "cola_cd";
			globaltemplate.goobal_num = 60f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "publicity_cd";
			globaltemplate.goobal_num = 120f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "drainage_cd";
			globaltemplate.goobal_num = 120f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "star_reward";
			globaltemplate.goobal_num = 100f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "visitor_rate";
			// 0.1f is the nearest float to 0.1, not 0.1 itself, so comparing it for equality with
			// the double 0.1 gives false.
			globaltemplate.goobal_num = 0.1f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "classify_max";
			globaltemplate.goobal_num = 30f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "upgrade_max_level";
			globaltemplate.goobal_num = 30f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "grade_wait";
			globaltemplate.goobal_num = 3f;
			msData.Add(globaltemplate.key, globaltemplate);
			globaltemplate = new GlobalTemplate();
			globaltemplate.key = "addPeopleWithSkill";
			globaltemplate.goobal_num = 10f;
			msData.Add(globaltemplate.key, globaltemplate);
		}
		return msData;
	}
	
	public static GlobalTemplate Tem(params object[] keys)
	{
		Dic();
		// Several arguments are joined with ":" and no trailing colon, so Tem("a", "b") looks up
		// "a:b". No name here contains ":", so only single-name calls can match. An empty argument
		// list throws IndexOutOfRangeException at keys[0].
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		if(keys.Length > 1)
		{
			for(int i=1; i<keys.Length; ++i)
			{
				sb.Append (":").Append (keys[i].ToString());
			}
		}
		
		GlobalTemplate result;
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static System.Collections.Generic.Dictionary<string, GlobalTemplate> msData = new System.Collections.Generic.Dictionary<string, GlobalTemplate>();
	protected static bool msIsInit = false;
}
