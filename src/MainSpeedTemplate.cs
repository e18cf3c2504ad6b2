/*
 * Holds a fixed 20-row table of per-room speed upgrade costs. Dic builds the table on first use
 * into the shared static msData, Tem reads one row by exact key, and Lis returns every row whose
 * key starts with the given parts. Lis and Tem each call Dic first, so whichever runs first
 * triggers the single fill. Row keys are the strings "1001".."1020", and the five float fields are
 * the five rooms' costs in the same row.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Speed (efficiency) upgrade cost per room, keyed "1000 + level"; Lis().Count is the maximum
/// speed level.
/// </summary>
public class MainSpeedTemplate
{
	// Keys
	public string key;
	
	// Fields
	public float room01_speed_godlen;
	/// <summary>
	/// Rooms 2 to 5 follow room01 with one column per room; each column starts from its own
	/// row-1001 value (60, 200, 600, 1500) and grows by the same 1.6 factor per row.
	/// </summary>
	public float room02_speed_godlen;
	public float room03_speed_godlen;
	public float room04_speed_godlen;
	public float room05_speed_godlen;

	// ctor
	public MainSpeedTemplate()
	{
	}
	
	// static
	public static List<MainSpeedTemplate> Lis(params object[] keys)
	{
		// Prefix search on whole ":"-separated parts; Lis() returns every row in key order.
		Dic ();
		// With no keys this stays empty, so every row matches; each part adds a trailing ":", so
		// Lis("100") builds "100:" and does not match "1001:".
		string searchKey = string.Empty;
		foreach(var i in keys)
		{
			searchKey += (i.ToString() + ":");
		}
		
		List<MainSpeedTemplate> result = new List<MainSpeedTemplate>();
		foreach(var valuePair in msData)
		{
			// Appending ":" to the stored key lets a full key match too: "1001:" starts with
			// "1001:", so Lis("1001") returns that single row.
			string key = valuePair.Key.ToString() + ":";
			if(key.StartsWith(searchKey))
			{
				result.Add(valuePair.Value);
			}
		}
		// An unmatched prefix gives an empty list, not null.
		return result;
	}
	
	/// <summary>
	/// Returns the same msData instance on every call; the first call adds rows 1001..1020 in
	/// ascending order, and later calls add nothing.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, MainSpeedTemplate> Dic()
	{
		// One-time fill; the flag goes up before the adds.
		if(!msIsInit)
		{
			msIsInit = true;
			MainSpeedTemplate mainspeedtemplate = null;
			mainspeedtemplate = new MainSpeedTemplate();
			// Key "1001" is speed level 1, so the key for level L is 1000 + L.
			mainspeedtemplate.key = "1001";
			// Cost of speed level L -> L+1 = 10 x the room's level-1 visitor price x 1.6^(L-1), kept to three
			// significant digits. Row 1020 is only shown at the maximum level 20.
			mainspeedtemplate.room01_speed_godlen = 40f;
			// Row 1001 is 10 times each room's level-1 price in MainPriceTemplate (4, 6, 20, 60,
			// 150), which gives 40, 60, 200, 600 and 1500.
			mainspeedtemplate.room02_speed_godlen = 60f;
			mainspeedtemplate.room03_speed_godlen = 200f;
			mainspeedtemplate.room04_speed_godlen = 600f;
			mainspeedtemplate.room05_speed_godlen = 1500f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1002";
			// Each row is the previous one times 1.6 before rounding: 40 x 1.6 = 64 and 1500 x 1.6
			// = 2400.
			mainspeedtemplate.room01_speed_godlen = 64f;
			mainspeedtemplate.room02_speed_godlen = 96f;
			mainspeedtemplate.room03_speed_godlen = 320f;
			mainspeedtemplate.room04_speed_godlen = 960f;
			mainspeedtemplate.room05_speed_godlen = 2400f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1003";
			// Below 1000 a cost rounds to a whole coin: 40 x 1.6^2 = 102.4 becomes 102, and 60 x
			// 2.56 = 153.6 becomes 154.
			mainspeedtemplate.room01_speed_godlen = 102f;
			mainspeedtemplate.room02_speed_godlen = 154f;
			mainspeedtemplate.room03_speed_godlen = 512f;
			mainspeedtemplate.room04_speed_godlen = 1540f;
			mainspeedtemplate.room05_speed_godlen = 3840f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1004";
			// Rounding is applied to the exact product, not to the rounded previous row: 40 x
			// 1.6^3 = 163.84 gives 164, while 102 x 1.6 would give 163.
			mainspeedtemplate.room01_speed_godlen = 164f;
			mainspeedtemplate.room02_speed_godlen = 246f;
			mainspeedtemplate.room03_speed_godlen = 819f;
			mainspeedtemplate.room04_speed_godlen = 2460f;
			mainspeedtemplate.room05_speed_godlen = 6140f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1005";
			mainspeedtemplate.room01_speed_godlen = 262f;
			mainspeedtemplate.room02_speed_godlen = 393f;
			mainspeedtemplate.room03_speed_godlen = 1310f;
			mainspeedtemplate.room04_speed_godlen = 3930f;
			mainspeedtemplate.room05_speed_godlen = 9830f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1006";
			mainspeedtemplate.room01_speed_godlen = 419f;
			mainspeedtemplate.room02_speed_godlen = 629f;
			mainspeedtemplate.room03_speed_godlen = 2100f;
			mainspeedtemplate.room04_speed_godlen = 6290f;
			mainspeedtemplate.room05_speed_godlen = 15700f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1007";
			mainspeedtemplate.room01_speed_godlen = 671f;
			// From 1000 up only three significant digits are kept: 60 x 1.6^6 = 1006.6 is stored
			// as 1010, not 1007.
			mainspeedtemplate.room02_speed_godlen = 1010f;
			mainspeedtemplate.room03_speed_godlen = 3360f;
			mainspeedtemplate.room04_speed_godlen = 10100f;
			mainspeedtemplate.room05_speed_godlen = 25200f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1008";
			// Room 1 crosses 1000 here: 40 x 1.6^7 = 1073.7 is kept as 1070.
			mainspeedtemplate.room01_speed_godlen = 1070f;
			mainspeedtemplate.room02_speed_godlen = 1610f;
			mainspeedtemplate.room03_speed_godlen = 5370f;
			mainspeedtemplate.room04_speed_godlen = 16100f;
			mainspeedtemplate.room05_speed_godlen = 40300f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1009";
			mainspeedtemplate.room01_speed_godlen = 1720f;
			mainspeedtemplate.room02_speed_godlen = 2580f;
			mainspeedtemplate.room03_speed_godlen = 8590f;
			mainspeedtemplate.room04_speed_godlen = 25800f;
			mainspeedtemplate.room05_speed_godlen = 64400f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1010";
			mainspeedtemplate.room01_speed_godlen = 2750f;
			mainspeedtemplate.room02_speed_godlen = 4120f;
			mainspeedtemplate.room03_speed_godlen = 13700f;
			mainspeedtemplate.room04_speed_godlen = 41200f;
			// 1500 x 1.6^9 = 103079 is kept as 103000.
			mainspeedtemplate.room05_speed_godlen = 103000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1011";
			// 40 x 1.6^10 = 4398 rounds to 4400; every value in the table is a whole number below
			// 2^24, so it is exact as a float.
			mainspeedtemplate.room01_speed_godlen = 4400f;
			mainspeedtemplate.room02_speed_godlen = 6600f;
			mainspeedtemplate.room03_speed_godlen = 22000f;
			mainspeedtemplate.room04_speed_godlen = 66000f;
			mainspeedtemplate.room05_speed_godlen = 165000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1012";
			mainspeedtemplate.room01_speed_godlen = 7040f;
			mainspeedtemplate.room02_speed_godlen = 10600f;
			mainspeedtemplate.room03_speed_godlen = 35200f;
			mainspeedtemplate.room04_speed_godlen = 106000f;
			mainspeedtemplate.room05_speed_godlen = 264000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1013";
			mainspeedtemplate.room01_speed_godlen = 11300f;
			mainspeedtemplate.room02_speed_godlen = 16900f;
			mainspeedtemplate.room03_speed_godlen = 56300f;
			mainspeedtemplate.room04_speed_godlen = 169000f;
			mainspeedtemplate.room05_speed_godlen = 422000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1014";
			mainspeedtemplate.room01_speed_godlen = 18000f;
			mainspeedtemplate.room02_speed_godlen = 27000f;
			mainspeedtemplate.room03_speed_godlen = 90100f;
			mainspeedtemplate.room04_speed_godlen = 270000f;
			mainspeedtemplate.room05_speed_godlen = 676000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1015";
			mainspeedtemplate.room01_speed_godlen = 28800f;
			mainspeedtemplate.room02_speed_godlen = 43200f;
			mainspeedtemplate.room03_speed_godlen = 144000f;
			mainspeedtemplate.room04_speed_godlen = 432000f;
			mainspeedtemplate.room05_speed_godlen = 1080000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1016";
			mainspeedtemplate.room01_speed_godlen = 46100f;
			mainspeedtemplate.room02_speed_godlen = 69200f;
			mainspeedtemplate.room03_speed_godlen = 231000f;
			mainspeedtemplate.room04_speed_godlen = 692000f;
			mainspeedtemplate.room05_speed_godlen = 1730000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1017";
			mainspeedtemplate.room01_speed_godlen = 73800f;
			mainspeedtemplate.room02_speed_godlen = 111000f;
			mainspeedtemplate.room03_speed_godlen = 369000f;
			mainspeedtemplate.room04_speed_godlen = 1110000f;
			mainspeedtemplate.room05_speed_godlen = 2770000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1018";
			mainspeedtemplate.room01_speed_godlen = 118000f;
			mainspeedtemplate.room02_speed_godlen = 177000f;
			mainspeedtemplate.room03_speed_godlen = 590000f;
			mainspeedtemplate.room04_speed_godlen = 1770000f;
			mainspeedtemplate.room05_speed_godlen = 4430000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			mainspeedtemplate.key = "1019";
			mainspeedtemplate.room01_speed_godlen = 189000f;
			mainspeedtemplate.room02_speed_godlen = 283000f;
			mainspeedtemplate.room03_speed_godlen = 944000f;
			mainspeedtemplate.room04_speed_godlen = 2830000f;
			mainspeedtemplate.room05_speed_godlen = 7080000f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
			mainspeedtemplate = new MainSpeedTemplate();
			// Row 1020 is the last key, so Tem(1021) finds no row and returns null.
			mainspeedtemplate.key = "1020";
			mainspeedtemplate.room01_speed_godlen = 302000f;
			mainspeedtemplate.room02_speed_godlen = 453000f;
			mainspeedtemplate.room03_speed_godlen = 1510000f;
			mainspeedtemplate.room04_speed_godlen = 4530000f;
			// 1.13E+07f is 11,300,000: 1500 x 1.6^19 is about 11,333,700, cut to three significant
			// digits.
			mainspeedtemplate.room05_speed_godlen = 1.13E+07f;
			msData.Add(mainspeedtemplate.key, mainspeedtemplate);
		}
		// The dictionary is returned itself, not a copy, so a caller that adds or removes entries
		// changes what Lis and Tem see.
		return msData;
	}
	
	/// <summary>
	/// Joins parts with ":" for an exact match, so an int and its string give the same key; returns
	/// null if missing.
	/// </summary>
	public static MainSpeedTemplate Tem(params object[] keys)
	{
		// Filling first lets Tem work even when it is the first call into the class.
		Dic();
		// Tem() with no arguments throws IndexOutOfRangeException here, and a null part throws
		// NullReferenceException on ToString.
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		if(keys.Length > 1)
		{
			for(int i=1; i<keys.Length; ++i)
			{
				// Tem(1, 2) builds "1:2"; no key in this table contains a colon, so any multi-part
				// lookup returns null.
				sb.Append (":").Append (keys[i].ToString());
			}
		}
		
		MainSpeedTemplate result;
		// The match is ordinal on the built string, so "01001" or " 1001" finds nothing.
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}
	
	/// <summary>
	/// Shared by every caller of the class; Dic fills it once, and Lis and Tem only read it.
	/// </summary>
	protected static System.Collections.Generic.Dictionary<string, MainSpeedTemplate> msData = new System.Collections.Generic.Dictionary<string, MainSpeedTemplate>();
	/// <summary>
	/// Set true by the first Dic call; nothing in this class sets it back to false, so the rows are
	/// added only once per run.
	/// </summary>
	protected static bool msIsInit = false;
}
