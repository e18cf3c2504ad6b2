/*
 * Keeps nine fixed rows keyed "1001" to "1009", each with a level from 1 to 9, five per-room float
 * values and a pricelevel. Dic fills the static dictionary on its first call and returns that same
 * shared instance. Tem and Lis call Dic first, so they work without prior setup. Each key is 1000
 * plus its row's level, so Tem(1000 + 4) turns the int 1004 into "1004" and returns the level 4
 * row. A key outside 1001 to 1009 gives null.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class MainCarrierTemplate
{
	// Keys
	public string key;
	
	// Fields
	public int level;
	/// <summary>
	/// From level 3 to level 6, room01 equals the other rooms' value one level lower; for example,
	/// level 4 has 2500000 here, as level 3 has for room02 to room05. Levels 7 to 9 set it to 0.
	/// </summary>
	public float room01_carriernum_godlen;
	/// <summary>
	/// Room02 to room05 share one value on every row except level 1, where room02 is 0 and the rest
	/// are 175. Room02 never falls from one level to the next.
	/// </summary>
	public float room02_carriernum_godlen;
	public float room03_carriernum_godlen;
	public float room04_carriernum_godlen;
	public float room05_carriernum_godlen;
	/// <summary>
	/// Rises from 0 at level 1 to 2500 at level 9 and never falls between consecutive levels.
	/// </summary>
	public int pricelevel;

	// ctor
	public MainCarrierTemplate()
	{
	}
	
	// static
	public static List<MainCarrierTemplate> Lis(params object[] keys)
	{
		Dic ();
		string searchKey = string.Empty;
		foreach(var i in keys)
		{
			// Lis(100) builds "100:", and "1001:" does not start with it, so the result is empty.
			// Prefixes only match whole colon-separated segments, so Lis(1001) returns just one
			// row.
			searchKey += (i.ToString() + ":");
		}
		
		List<MainCarrierTemplate> result = new List<MainCarrierTemplate>();
		foreach(var valuePair in msData)
		{
			// The stored keys are digits only, so the ":" added here is what lets "1001:" equal a
			// one-segment search key.
			string key = valuePair.Key.ToString() + ":";
			if(key.StartsWith(searchKey))
			{
				result.Add(valuePair.Value);
			}
		}
		return result;
	}

	public static System.Collections.Generic.Dictionary<string, MainCarrierTemplate> Dic()
	{
		if(!msIsInit)
		{
			// The flag is set first so that later calls skip this block. Add throws
			// ArgumentException on a duplicate key, so a new row needs a key not already used.
			msIsInit = true;
			MainCarrierTemplate maincarriertemplate = null;
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1001";
			maincarriertemplate.level = 1;
			maincarriertemplate.room01_carriernum_godlen = 0f;
			maincarriertemplate.room02_carriernum_godlen = 0f;
			maincarriertemplate.room03_carriernum_godlen = 175f;
			maincarriertemplate.room04_carriernum_godlen = 175f;
			maincarriertemplate.room05_carriernum_godlen = 175f;
			maincarriertemplate.pricelevel = 0;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1002";
			maincarriertemplate.level = 2;
			maincarriertemplate.room01_carriernum_godlen = 500f;
			maincarriertemplate.room02_carriernum_godlen = 2500f;
			maincarriertemplate.room03_carriernum_godlen = 2500f;
			maincarriertemplate.room04_carriernum_godlen = 2500f;
			maincarriertemplate.room05_carriernum_godlen = 2500f;
			maincarriertemplate.pricelevel = 50;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1003";
			maincarriertemplate.level = 3;
			maincarriertemplate.room01_carriernum_godlen = 2500f;
			maincarriertemplate.room02_carriernum_godlen = 2500000f;
			maincarriertemplate.room03_carriernum_godlen = 2500000f;
			maincarriertemplate.room04_carriernum_godlen = 2500000f;
			maincarriertemplate.room05_carriernum_godlen = 2500000f;
			maincarriertemplate.pricelevel = 300;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1004";
			maincarriertemplate.level = 4;
			maincarriertemplate.room01_carriernum_godlen = 2500000f;
			maincarriertemplate.room02_carriernum_godlen = 5000000f;
			maincarriertemplate.room03_carriernum_godlen = 5000000f;
			maincarriertemplate.room04_carriernum_godlen = 5000000f;
			maincarriertemplate.room05_carriernum_godlen = 5000000f;
			maincarriertemplate.pricelevel = 500;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1005";
			maincarriertemplate.level = 5;
			maincarriertemplate.room01_carriernum_godlen = 5000000f;
			maincarriertemplate.room02_carriernum_godlen = 7500000f;
			maincarriertemplate.room03_carriernum_godlen = 7500000f;
			maincarriertemplate.room04_carriernum_godlen = 7500000f;
			maincarriertemplate.room05_carriernum_godlen = 7500000f;
			maincarriertemplate.pricelevel = 800;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1006";
			maincarriertemplate.level = 6;
			maincarriertemplate.room01_carriernum_godlen = 7500000f;
			// 1E+07f is 10,000,000. The largest value, 1.75E+07f, is 17,500,000, which lies above
			// 2^24 where float values step by 2. Being even, it is still stored exactly, as is
			// every value in this table.
			maincarriertemplate.room02_carriernum_godlen = 1E+07f;
			maincarriertemplate.room03_carriernum_godlen = 1E+07f;
			maincarriertemplate.room04_carriernum_godlen = 1E+07f;
			maincarriertemplate.room05_carriernum_godlen = 1E+07f;
			maincarriertemplate.pricelevel = 1000;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1007";
			maincarriertemplate.level = 7;
			// Room01 drops to 0 here after reaching 7500000 at level 6, and levels 8 and 9 keep it
			// at 0.
			maincarriertemplate.room01_carriernum_godlen = 0f;
			maincarriertemplate.room02_carriernum_godlen = 1.25E+07f;
			maincarriertemplate.room03_carriernum_godlen = 1.25E+07f;
			maincarriertemplate.room04_carriernum_godlen = 1.25E+07f;
			maincarriertemplate.room05_carriernum_godlen = 1.25E+07f;
			maincarriertemplate.pricelevel = 1500;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1008";
			maincarriertemplate.level = 8;
			maincarriertemplate.room01_carriernum_godlen = 0f;
			maincarriertemplate.room02_carriernum_godlen = 1.5E+07f;
			maincarriertemplate.room03_carriernum_godlen = 1.5E+07f;
			maincarriertemplate.room04_carriernum_godlen = 1.5E+07f;
			maincarriertemplate.room05_carriernum_godlen = 1.5E+07f;
			maincarriertemplate.pricelevel = 2000;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
			maincarriertemplate = new MainCarrierTemplate();
			maincarriertemplate.key = "1009";
			maincarriertemplate.level = 9;
			maincarriertemplate.room01_carriernum_godlen = 0f;
			maincarriertemplate.room02_carriernum_godlen = 1.75E+07f;
			maincarriertemplate.room03_carriernum_godlen = 1.75E+07f;
			maincarriertemplate.room04_carriernum_godlen = 1.75E+07f;
			maincarriertemplate.room05_carriernum_godlen = 1.75E+07f;
			maincarriertemplate.pricelevel = 2500;
			msData.Add(maincarriertemplate.key, maincarriertemplate);
		}
		return msData;
	}
	
	public static MainCarrierTemplate Tem(params object[] keys)
	{
		Dic();
		// Tem("1005") and Tem(1005) find the same row. Passing two arguments, such as Tem(1, 5),
		// builds "1:5", which matches no key, so it returns null.
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		if(keys.Length > 1)
		{
			for(int i=1; i<keys.Length; ++i)
			{
				sb.Append (":").Append (keys[i].ToString());
			}
		}
		
		MainCarrierTemplate result;
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static System.Collections.Generic.Dictionary<string, MainCarrierTemplate> msData = new System.Collections.Generic.Dictionary<string, MainCarrierTemplate>();
	protected static bool msIsInit = false;
}
