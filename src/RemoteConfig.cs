/*
 * Looks up configuration strings. Values saved in PlayerPrefs under the rmtcfg_ prefix win;
 * otherwise defaults come from a bundled plist that is read once. GetRemoteConfigValue is the
 * single lookup path. The int and float helpers parse its result and return 0 when no value
 * exists, and IsInited reads a PlayerPrefs flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using PlistCS;

public class RemoteConfig
{
    private static readonly string localConfigFile = "store/remoteconfig.plist";
    private static readonly string prefPrefix = "rmtcfg_";
    /// <summary>
    /// Shares the rmtcfg_ prefix, so GetRemoteConfigValue("inited") reads this same preference.
    /// </summary>
    private static readonly string remoteConfigInitKey = "rmtcfg_inited";

    private static Dictionary<string, string> defaultValueDict;

    public static bool IsInited()
    {
        return PlayerPrefs.GetInt(remoteConfigInitKey, 0) == 1 ;
    }


    private static void ReadLocalConfigInfo()
    {
        // Loads at most once per run; later calls reuse the cached dictionary.
        if (defaultValueDict != null) return;

        defaultValueDict = new Dictionary<string, string>();
        string data = WJUtils.ReadStreamingAssetsFileAllText(localConfigFile);

        // The root must be an array of dictionaries with string ConfigId and DefaultValue; a
        // duplicate ConfigId makes Add throw.
        var rootEle = (List<System.Object>)Plist.readPlist(System.Text.Encoding.UTF8.GetBytes(data));

        foreach (System.Object ele in rootEle)
        {
            Dictionary<string, System.Object> eleDict = (Dictionary<string, System.Object>)ele;
            string configId = (string)eleDict["ConfigId"];
            string defaultValue = (string)eleDict["DefaultValue"];
            defaultValueDict.Add(configId, defaultValue);
        }
    }

    public static string GetRemoteConfigValue(string key)
    {
        if (defaultValueDict == null) ReadLocalConfigInfo();

        string fullKey = prefPrefix + key;
        string value = PlayerPrefs.GetString(fullKey, string.Empty);
        // An empty stored value counts as unset, so lookup falls through to the bundled default.
        if (value != string.Empty)
        {
            Debug.Log("RemoteConfig Unity - Remote Value Found : [" + key + ", " + value + "]");
            return value;
        }
        if (defaultValueDict.ContainsKey(key))
        {
            Debug.Log("RemoteConfig Unity - Local Value Found : [" + key + ", " + defaultValueDict[key] + "]");
            return defaultValueDict[key];
        }

        Debug.Log("RemoteConfig Unity - Value Not Found : " + key);
        return null;
    }

    public static int GetRemoteConfigIntValue(string key)
    {

        Debug.Log("RemoteConfig Unity - Get Remote Config Int Value : " + key);
        string value = GetRemoteConfigValue(key);
        if (value == null) return 0;
        // int.Parse throws on non-integer text, including a default such as "1.5".
        return int.Parse(value);
    }

    public static float GetRemoteConfigFloatValue(string key)
    {

        Debug.Log("RemoteConfig Unity - Get Remote Config Float Value + " + key);
        string value = GetRemoteConfigValue(key);
        if (value == null) return 0.0f;
        // Invariant culture makes "0.5" parse the same on devices whose locale uses a comma as the
        // decimal separator.
        return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
    }


	public static string GetRemoteConfigFacebookExperimentGroup()
	{
		return GetRemoteConfigValue("experiment_group");
	}
}
