/*
 * Holds the server's resource version table and compares or records per-resource versions in
 * PlayerPrefs. Start requests the table with CheckLoad false, which sends it to ResManager's
 * server queue, and LoadSuccess parses the returned bytes into list. ResManager calls
 * SaveResVersion after each download to store the table's version under the cached file name, and
 * CheckVersion compares that stored value with the table. Until the table arrives, CheckVersion
 * returns true and SaveResVersion falls back to ResVersionTemplate.Tem.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ResVersionManager : MonoBehaviour
{
    private Dictionary<string, ResVersionTemplate> list = new Dictionary<string, ResVersionTemplate>();
    private static ResVersionManager Inst = null;
    void Awake()
    {
        Inst = this;
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start()
    {
        // Relies on ResManager's Awake having set its instance; otherwise LoadRes fails and, with
        // no FailedCall given, nothing else happens.
        ResManager.LoadRes(ResManager.ResVersionName, ResManager.ResType.Bytes, LoadSuccess, null, null, false);
    }
    private void LoadSuccess(System.Object ob)
    {
        byte[] bytes = (byte[])ob;
        MemoryStream ms = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(ms);
        // The format is an Int32 count followed by that many pairs of length-prefixed BinaryReader
        // strings, key then version; a repeated key makes Add throw.
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            ResVersionTemplate tem = new ResVersionTemplate();
            tem.key = reader.ReadString();
            tem.version = reader.ReadString();
            list.Add(tem.key, tem);
        }
        reader.Close();
        ms.Close();
        ms.Dispose();
    }
    /// <summary>
    /// 检查是否需要更新
    /// </summary>
    /// <param name="savename">本地存储的资源名</param>
    /// <param name="pathname">本地存储的资源</param>
    /// <returns>是否需要更新</returns>
    public static bool CheckVersion(string savename, string pathname)
    {
        // With no table loaded, every check reports true.
        if (Inst == null || Inst.list.Count == 0)
        {
            return true;
        }
        string clientVersion = PlayerPrefs.GetString(savename);
        // Keys missing from the table fall back to Tem. A null template or version gives an empty
        // string, which matches a preference that was never saved.
        string serverVersion = Inst.list.ContainsKey(pathname) ? Inst.list[pathname].version : ResVersionTemplate.Tem(pathname)?.version ?? string.Empty;
        return (clientVersion == serverVersion);
    }
    public static void SaveResVersion(string savename, string pathName)
    {
        string serverVersion = string.Empty;
        if (Inst == null || Inst.list.Count == 0 || !Inst.list.ContainsKey(pathName))
        {
            serverVersion = ResVersionTemplate.Tem(pathName)?.version ?? string.Empty;
        }
        else
        {
            serverVersion = Inst.list[pathName].version;
        }
        // Keyed by the flattened package name, so CheckVersion must be given that same name as
        // savename.
        PlayerPrefs.SetString(savename, serverVersion);
        PlayerPrefs.Save();
    }
}
