/*
 * Defines a fixed table of twenty-one rows keyed "1" to "21", each with a panel name, a button
 * path, a trigger type, a follow-on key, a text id and camera settings. Dic fills the static
 * dictionary once and returns msData. Tem looks up one row by its key, and Lis gathers rows by
 * colon-separated key prefix. Each nonzero nextGoOn equals another row's key, and Tem turns the
 * int 7 into "7" through ToString, so the value can be passed straight to Tem. No row has key "0",
 * so Tem(0) returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class GuideTemplate
{
	// Keys
	public string key;
	
	// Fields
	public string panelUrl;
	/// <summary>
	/// Holds a slash-separated path such as "Bottom/Div/Price_BtnUp", or is empty on rows that set
	/// a desStringId instead.
	/// </summary>
	public string btnUrl;
	/// <summary>
	/// Rows 1, 3, 4 and 5 set 1, 2, 3 and 4 in turn, and all other rows set 0.
	/// </summary>
	public int triggerType;
	/// <summary>
	/// Rows 1 and 5 through 20 each give their own key plus one, and rows 2, 3, 4 and 21 give 0.
	/// </summary>
	public int nextGoOn;
	/// <summary>
	/// Runs 8001 to 8010 in order across rows 1 to 5, 9, 10, 15, 16 and 20. Every row with a
	/// nonempty panelUrl has 0 here, and so does row 21.
	/// </summary>
	public int desStringId;
	public bool toHome;
	/// <summary>
	/// Either empty or three comma-separated numbers held as text, for example
	/// "0.6647748,-2.341163,0". Only rows 3, 4, 15 and 21 set one.
	/// </summary>
	public string camereMove;
	/// <summary>
	/// Row 5 sets 2, rows 3 and 4 set 1, and all others set 0.
	/// </summary>
	public int followCamera;

	// ctor
	public GuideTemplate()
	{
	}
	
	// static
	public static List<GuideTemplate> Lis(params object[] keys)
	{
		Dic ();
		string searchKey = string.Empty;
		foreach(var i in keys)
		{
			// Lis("1") builds "1:", so among keys 1 to 21 it matches only "1": "10:" through "19:"
			// do not start with "1:". The colon keeps a bare prefix from pulling in the two-digit
			// keys.
			searchKey += (i.ToString() + ":");
		}
		
		List<GuideTemplate> result = new List<GuideTemplate>();
		foreach(var valuePair in msData)
		{
			// Adding ":" to the stored key as well makes an exact key count as a prefix match, so
			// Lis("21") finds row 21.
			string key = valuePair.Key.ToString() + ":";
			if(key.StartsWith(searchKey))
			{
				result.Add(valuePair.Value);
			}
		}
		return result;
	}

	public static System.Collections.Generic.Dictionary<string, GuideTemplate> Dic()
	{
		if(!msIsInit)
		{
			// Setting the flag first means later calls skip this block and return the same
			// dictionary. Callers share that instance, so an Add or Remove made on the returned
			// value changes every later Tem and Lis result.
			msIsInit = true;
			GuideTemplate guidetemplate = null;
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "1";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 1;
			guidetemplate.nextGoOn = 2;
			guidetemplate.desStringId = 8001;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "2";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 0;
			guidetemplate.desStringId = 8002;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "3";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 2;
			guidetemplate.nextGoOn = 0;
			guidetemplate.desStringId = 8003;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = "-2.572387,-6.18529,0";
			guidetemplate.followCamera = 1;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "4";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 3;
			guidetemplate.nextGoOn = 0;
			guidetemplate.desStringId = 8004;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = "0.6647748,-2.341163,0";
			guidetemplate.followCamera = 1;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "5";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 4;
			guidetemplate.nextGoOn = 6;
			guidetemplate.desStringId = 8005;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 2;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "6";
			// Rows 6 and 17 carry the same panelUrl and btnUrl pair, and both set toHome to true.
			// They differ only in key and nextGoOn.
			guidetemplate.panelUrl = "UIMainPanel";
			guidetemplate.btnUrl = "BtnGrowUp";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 7;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "7";
			guidetemplate.panelUrl = "UIGrowUpPanel";
			// This path contains "Div", while row 18's path contains "Div (1)", so the two rows
			// name different nodes under "Bottom".
			guidetemplate.btnUrl = "Bottom/Div/Price_BtnUp";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 8;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "8";
			guidetemplate.panelUrl = "UIGrowUpPanel";
			guidetemplate.btnUrl = "BtnClose";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 9;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "9";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 10;
			guidetemplate.desStringId = 8006;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "10";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 11;
			guidetemplate.desStringId = 8007;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "11";
			guidetemplate.panelUrl = "UIMainPanel";
			guidetemplate.btnUrl = "BtnManager";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 12;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "12";
			guidetemplate.panelUrl = "UIGameCenterPanel";
			guidetemplate.btnUrl = "ToggleGroup/Toggle2/Background";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 13;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "13";
			guidetemplate.panelUrl = "UIGameCenterPanel";
			guidetemplate.btnUrl = "ToggleGroup/Contents/Content2/Center/ToggleGroup/Toggle2/Image";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 14;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "14";
			guidetemplate.panelUrl = "UIGameCenterPanel";
			guidetemplate.btnUrl = "ToggleGroup/Contents/Content2/BtnGet";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 15;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "15";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 16;
			guidetemplate.desStringId = 8008;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = "-1.04,-2.48,0";
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "16";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 17;
			guidetemplate.desStringId = 8009;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "17";
			guidetemplate.panelUrl = "UIMainPanel";
			guidetemplate.btnUrl = "BtnGrowUp";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 18;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "18";
			guidetemplate.panelUrl = "UIGrowUpPanel";
			guidetemplate.btnUrl = "Bottom/Div (1)/Carrier_BtnUp";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 19;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "19";
			guidetemplate.panelUrl = "UIGrowUpPanel";
			guidetemplate.btnUrl = "BtnClose";
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 20;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = false;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "20";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 21;
			guidetemplate.desStringId = 8010;
			guidetemplate.toHome = true;
			guidetemplate.camereMove = string.Empty;
			guidetemplate.followCamera = 0;
			msData.Add(guidetemplate.key, guidetemplate);
			guidetemplate = new GuideTemplate();
			guidetemplate.key = "21";
			guidetemplate.panelUrl = string.Empty;
			guidetemplate.btnUrl = string.Empty;
			guidetemplate.triggerType = 0;
			guidetemplate.nextGoOn = 0;
			guidetemplate.desStringId = 0;
			guidetemplate.toHome = true;
			// This value has a space after each comma, while the other coordinate strings in the
			// table have none.
			guidetemplate.camereMove = "-7.840736, 4.98168, 0";
			guidetemplate.followCamera = 0;
			// Last row added. Its nextGoOn of 0 matches no key, as on rows 2, 3 and 4.
			msData.Add(guidetemplate.key, guidetemplate);
		}
		return msData;
	}
	
	public static GuideTemplate Tem(params object[] keys)
	{
		Dic();
		// An int such as nextGoOn works here because ToString gives the key text. A single
		// argument needs no separator, and an empty call throws IndexOutOfRangeException at
		// keys[0].
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		if(keys.Length > 1)
		{
			for(int i=1; i<keys.Length; ++i)
			{
				sb.Append (":").Append (keys[i].ToString());
			}
		}
		
		GuideTemplate result;
		// TryGetValue leaves result null on a miss, and the null return below makes that explicit.
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static System.Collections.Generic.Dictionary<string, GuideTemplate> msData = new System.Collections.Generic.Dictionary<string, GuideTemplate>();
	protected static bool msIsInit = false;
}
