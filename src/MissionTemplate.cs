using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Rooms "1".."5" (reception, wash, beauty, leisure, SPA): name and description text ids and
/// the coin price of buying the room.
/// </summary>
public class MissionTemplate
{
	// Keys
	public string key;
	
	// Fields
	public int mission_name;
	public int mission_des;
	public float golden;

	// ctor
	public MissionTemplate()
	{
	}
	
	// static
	public static List<MissionTemplate> Lis(params object[] keys)
	{
		// Prefix search on whole ":"-separated parts; Lis() returns every row in key order.
		Dic ();
		string searchKey = string.Empty;
		foreach(var i in keys)
		{
			searchKey += (i.ToString() + ":");
		}
		
		List<MissionTemplate> result = new List<MissionTemplate>();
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
	
	public static System.Collections.Generic.Dictionary<string, MissionTemplate> Dic()
	{
		// One-time fill; the flag goes up before the adds.
		if(!msIsInit)
		{
			msIsInit = true;
			MissionTemplate missiontemplate = null;
			missiontemplate = new MissionTemplate();
			missiontemplate.key = "1";
			missiontemplate.mission_name = 1006;
			missiontemplate.mission_des = 1007;
			// Room 1 is owned from the start, so its price is never paid.
			missiontemplate.golden = 0f;
			msData.Add(missiontemplate.key, missiontemplate);
			missiontemplate = new MissionTemplate();
			missiontemplate.key = "2";
			missiontemplate.mission_name = 1008;
			missiontemplate.mission_des = 1009;
			missiontemplate.golden = 500f;
			msData.Add(missiontemplate.key, missiontemplate);
			missiontemplate = new MissionTemplate();
			missiontemplate.key = "3";
			missiontemplate.mission_name = 1010;
			missiontemplate.mission_des = 1011;
			missiontemplate.golden = 2000f;
			msData.Add(missiontemplate.key, missiontemplate);
			missiontemplate = new MissionTemplate();
			missiontemplate.key = "4";
			missiontemplate.mission_name = 1012;
			missiontemplate.mission_des = 1013;
			missiontemplate.golden = 20000f;
			msData.Add(missiontemplate.key, missiontemplate);
			missiontemplate = new MissionTemplate();
			missiontemplate.key = "5";
			missiontemplate.mission_name = 1014;
			missiontemplate.mission_des = 1015;
			missiontemplate.golden = 200000f;
			msData.Add(missiontemplate.key, missiontemplate);
		}
		return msData;
	}
	
	/// <summary>
	/// Joins parts with ":" for an exact match, so an int and its string give the same key; returns
	/// null if missing.
	/// </summary>
	public static MissionTemplate Tem(params object[] keys)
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
		
		MissionTemplate result;
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}
	
	protected static System.Collections.Generic.Dictionary<string, MissionTemplate> msData = new System.Collections.Generic.Dictionary<string, MissionTemplate>();
	protected static bool msIsInit = false;
}
