/*
 * Holds a fixed table of five rows, each a key and a model name string, keyed "1001" to "5001".
 * Dic fills the shared dictionary once. Tem does an exact colon-joined key lookup and returns null
 * on a miss. Lis returns rows whose colon-separated key segments begin with its arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class CarrierTemplate
{
    public String key;
    public String model;

    /// <summary>
    /// Matching is by whole segment, so Lis("1") finds nothing here because "1001:" does not start
    /// with "1:"; Lis("1001") returns that one row.
    /// </summary>
    public static List<CarrierTemplate> Lis(params object[] keys)
    {
        Dic();
        String keyTmp = String.Empty;
        foreach (Object key in keys)
        {
            keyTmp += key + ":";
        }
        List<CarrierTemplate> lisObj = new List<CarrierTemplate>();
        foreach (KeyValuePair<String, CarrierTemplate> element in msData)
        {
            if ((element.Key + ":").StartsWith(keyTmp))
            {
                lisObj.Add(element.Value);
            }
        }
        return lisObj;
    }

    protected static Dictionary<String, CarrierTemplate> msData =
        new Dictionary<String, CarrierTemplate>();
    protected static Boolean msIsInit = false;

    public static Dictionary<String, CarrierTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            CarrierTemplate tmpObj;
            tmpObj = new CarrierTemplate();
            tmpObj.key = "1001";
            tmpObj.model = "idle03_frontdesk";
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierTemplate();
            tmpObj.key = "2001";
            tmpObj.model = "idle03_bathtub";
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierTemplate();
            tmpObj.key = "3001";
            tmpObj.model = "idle03_dresser";
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierTemplate();
            tmpObj.key = "4001";
            tmpObj.model = "idle03_bed";
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierTemplate();
            tmpObj.key = "5001";
            tmpObj.model = "idle03_swimmingpool";
            msData.Add(tmpObj.key, tmpObj);
        }
        return msData;
    }

    /// <summary>
    /// Tem(1001) and Tem("1001") both find the frontdesk row because the key is compared as text;
    /// calling it with no arguments throws IndexOutOfRangeException.
    /// </summary>
    public static CarrierTemplate Tem(params object[] keys)
    {
        Dic();
        StringBuilder strBuild = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                strBuild.Append(":").Append(keys[i].ToString());
            }
        }
        CarrierTemplate tmpObj;
        if (msData.TryGetValue(strBuild.ToString(), out tmpObj))
        {
            return tmpObj;
        }
        return null;
    }
}
