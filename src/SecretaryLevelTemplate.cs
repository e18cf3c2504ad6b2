/*
 * Holds a fixed table of 31 gem prices keyed "0" to "30", built in code on first use. Dic fills
 * the shared static dictionary once and returns it. Lis and Tem both call Dic first, so either can
 * be the first access. After that, Tem reads one row by exact key and Lis collects every row whose
 * key starts with the given parts. Keys are strings, so callers may pass ints or strings alike.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Gem prices of the shop manager (秘书): hire, then each level up to upgrade_max_level (30).
/// </summary>
public class SecretaryLevelTemplate
{
	// Keys
	public string key;
	
	// Fields
	public float carriernum_gem;

	// ctor
	public SecretaryLevelTemplate()
	{
	}
	
	// static
	public static List<SecretaryLevelTemplate> Lis(params object[] keys)
	{
		// Prefix search on whole ":"-separated parts; Lis() returns every row in key order.
		Dic ();
		// searchKey ends with ":" after every part, e.g. Lis(1) gives "1:"; with no keys it stays
		// empty and matches every row.
		string searchKey = string.Empty;
		// ToString is applied to each part, so Lis(3) and Lis("3") build the same prefix.
		foreach(var i in keys)
		{
			searchKey += (i.ToString() + ":");
		}
		
		// A new list is built on each call, but the rows in it are the shared instances held in
		// msData.
		List<SecretaryLevelTemplate> result = new List<SecretaryLevelTemplate>();
		foreach(var valuePair in msData)
		{
			// Appending ":" to the row key as well means whole parts are compared: "10:" does not
			// start with "1:", so Lis(1) returns row 1 only, not rows 10 to 19.
			string key = valuePair.Key.ToString() + ":";
			if(key.StartsWith(searchKey))
			{
				result.Add(valuePair.Value);
			}
		}
		return result;
	}
	
	public static System.Collections.Generic.Dictionary<string, SecretaryLevelTemplate> Dic()
	{
		// One-time fill; the flag goes up before the adds.
		if(!msIsInit)
		{
			msIsInit = true;
			// Each row is a new instance added under its key; a repeated key here would make
			// Dictionary.Add throw.
			SecretaryLevelTemplate secretaryleveltemplate = null;
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "0";
			// Row 0 is the hire price; row n the price of reaching level n (50 + 10n gems). Row 1 is never
			// read, since hiring itself gives level 1.
			secretaryleveltemplate.carriernum_gem = 50f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "1";
			secretaryleveltemplate.carriernum_gem = 60f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "2";
			secretaryleveltemplate.carriernum_gem = 70f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "3";
			secretaryleveltemplate.carriernum_gem = 80f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "4";
			secretaryleveltemplate.carriernum_gem = 90f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "5";
			secretaryleveltemplate.carriernum_gem = 100f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "6";
			secretaryleveltemplate.carriernum_gem = 110f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "7";
			secretaryleveltemplate.carriernum_gem = 120f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "8";
			secretaryleveltemplate.carriernum_gem = 130f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "9";
			secretaryleveltemplate.carriernum_gem = 140f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "10";
			secretaryleveltemplate.carriernum_gem = 150f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "11";
			secretaryleveltemplate.carriernum_gem = 160f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "12";
			secretaryleveltemplate.carriernum_gem = 170f;
			// Row 12 holds 170, i.e. 50 + 10 × 12, which follows the step of 10 per row.
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "13";
			secretaryleveltemplate.carriernum_gem = 180f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "14";
			secretaryleveltemplate.carriernum_gem = 190f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "15";
			secretaryleveltemplate.carriernum_gem = 200f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "16";
			secretaryleveltemplate.carriernum_gem = 210f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "17";
			secretaryleveltemplate.carriernum_gem = 220f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "18";
			secretaryleveltemplate.carriernum_gem = 230f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "19";
			secretaryleveltemplate.carriernum_gem = 240f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "20";
			secretaryleveltemplate.carriernum_gem = 250f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "21";
			secretaryleveltemplate.carriernum_gem = 260f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "22";
			secretaryleveltemplate.carriernum_gem = 270f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "23";
			secretaryleveltemplate.carriernum_gem = 280f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "24";
			secretaryleveltemplate.carriernum_gem = 290f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "25";
			secretaryleveltemplate.carriernum_gem = 300f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "26";
			secretaryleveltemplate.carriernum_gem = 310f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "27";
			secretaryleveltemplate.carriernum_gem = 320f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "28";
			secretaryleveltemplate.carriernum_gem = 330f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "29";
			secretaryleveltemplate.carriernum_gem = 340f;
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
			secretaryleveltemplate = new SecretaryLevelTemplate();
			secretaryleveltemplate.key = "30";
			secretaryleveltemplate.carriernum_gem = 350f;
			// Row 30 is the last; higher keys are absent, so Tem(31) returns null.
			msData.Add(secretaryleveltemplate.key, secretaryleveltemplate);
		}
		// Returns the live shared dictionary, so anything a caller adds or changes in it is seen
		// by every later Tem and Lis.
		return msData;
	}
	
	/// <summary>
	/// Joins parts with ":" for an exact match, so an int and its string give the same key; returns
	/// null if missing.
	/// </summary>
	public static SecretaryLevelTemplate Tem(params object[] keys)
	{
		Dic();
		// keys[0] is read without a length check, so Tem needs at least one key.
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		// Parts after the first are joined with ":", e.g. Tem(2, 5) looks up "2:5"; this table
		// only has single-part keys.
		if(keys.Length > 1)
		{
			for(int i=1; i<keys.Length; ++i)
			{
				sb.Append (":").Append (keys[i].ToString());
			}
		}
		
		SecretaryLevelTemplate result;
		// TryGetValue keeps a missing key from throwing.
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}
	
	/// <summary>
	/// Static storage shared by the class and its subclasses; it stays empty until the first call
	/// to Dic, Lis or Tem.
	/// </summary>
	protected static System.Collections.Generic.Dictionary<string, SecretaryLevelTemplate> msData = new System.Collections.Generic.Dictionary<string, SecretaryLevelTemplate>();
	/// <summary>
	/// Once set, this flag stays true, so the table is filled at most once.
	/// </summary>
	protected static bool msIsInit = false;
}
