/*
 * Holds one row of per-level room prices, five `_godlen` and five plain, and lists rows from the
 * shared `msData` dictionary whose string key starts with given key parts.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class MainPriceTemplate
{
	public string key=null;
	public int level_min=0;
	public float room01_price_godlen=0.0f;
	public float room02_price_godlen=0.0f;
	public float room03_price_godlen=0.0f;
	public float room04_price_godlen=0.0f;
	public float room05_price_godlen=0.0f;
	public float room01_price=0.0f;
	public float room02_price=0.0f;
	public float room03_price=0.0f;
	public float room04_price=0.0f;
	public float room05_price=0.0f;
	public MainPriceTemplate()
	{
	}
    public static List<MainPriceTemplate> Lis(params object[] keys)
    {
        Dic();
        string keyStr = string.Empty;
        foreach (object k in keys)
        {
            // Each part gets a trailing ":", so keys (3, "a") give "3:a:". With no keys the prefix
            // is empty and every entry matches, and a null part throws.
            keyStr = keyStr + k.ToString() + ":";
        }
        List<MainPriceTemplate> ds = new List<MainPriceTemplate>();
        foreach (KeyValuePair<string, MainPriceTemplate> item in msData)
        {
            // Appending ":" makes the prefix match whole parts only: "3:a" matches "3:a:" but
            // "3:ab" does not.
            if ((item.Key.ToString() + ":").StartsWith(keyStr))
            {
                ds.Add(item.Value);
            }
        }
        return ds;
    }
}
