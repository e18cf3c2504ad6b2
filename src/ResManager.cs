/*
 * Fetches resources by name, caches server downloads under persistentDataPath/Res, and hands each
 * result to caller callbacks as an AssetBundle, text or a byte array. LoadRes picks the file
 * extension, then loads from the cache when CheckLoad is set and the file exists; otherwise it
 * queues a server download. Server downloads run one at a time: IsLoading marks the busy slot and
 * ServerloadList holds waiting items, which LoadNextRes starts after each finish or final failure.
 * Each successful download is written to disk, and ResVersionManager.SaveResVersion stores its
 * version. Awake sets the static Inst, which must exist before LoadRes is called.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using QFramework;
using UnityEngine;
public class ResManager : MonoBehaviour
{
    /// <summary>
    /// OnDestroy clears this; while it is null, LoadRes fails immediately.
    /// </summary>
    private static ResManager Inst = null;
    public enum ResType
    {
        Assetbundle,
        Text,
        Bytes
    }
    private const bool OpenVersionVerify = false;//是否开启版本cheak
    private const bool IsOpenResLoad = false;//测试，强制调用服务器资源

    public const string ResVersionName = "ResVsersion";//资源版本号的路径
    /// <summary>
    /// Counts retries after the first attempt, so a failing item is tried three times in total.
    /// </summary>
    private const int ReloadNum = 2;//资源下载错误后的重试次数
    private const string downPath = "";
    private static bool IsInit = false;//是否初始化
    /// <summary>
    /// True while a server download is running; cache loads bypass it.
    /// </summary>
    private bool IsLoading = false;//下载加载器是否已经被使用
    private Queue<ResItem> ServerloadList = new Queue<ResItem>();//加载资源队列
    /// <summary>
    /// 资源加载器初始化
    /// </summary>
    public static void Init()
    {

    }
    void Awake()
    {
        Inst = this;
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="name">加载资源名</param>
    /// <param name="type">资源类型</param>
    /// <param name="SuccessCall">成功回调</param>
    /// <param name="LoadingCall">加载中回调（加载中会调用该回调）</param>
    /// <param name="FailedCall">加载失败回调</param>
    /// <param name="CheckLoad">如果为true 则直接调用加载，如果false则检查是否需要更新版本</param>
    public static void LoadRes(string name, ResType type, System.Action<System.Object> SuccessCall = null, System.Action LoadingCall = null, System.Action FailedCall = null, bool CheckLoad = true)
    {
        // Checked before the cache, so even resources already on disk fail while offline.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("<color=red>未连接网络</color>");
            if (FailedCall != null) FailedCall();
            return;
        }
        if (Inst == null)
        {
            Debug.Log("<color=red>资源下载器未初始化</color>");
            if (FailedCall != null) FailedCall();
            return;
        }
        string expandedName = ".assetbundle";
        switch (type)
        {
            case ResType.Assetbundle:
                expandedName = ".assetbundle";
                break;
            case ResType.Text:
                expandedName = ".txt";
                break;
            case ResType.Bytes:
                expandedName = ".bytes";
                break;
            default:
                expandedName = ".assetbundle";
                break;
        }
        ResItem resItem = new ResItem();
        resItem.name = name;
        resItem.expandedName = expandedName;
        resItem.type = type;
        resItem.SuccessCall = SuccessCall;
        resItem.FailedCall = FailedCall;
        resItem.LoadingCall = LoadingCall;
        // The cache lookup uses the flattened name, e.g. "ui/main" checks Res/ui_main.assetbundle.
        // A server download keeps the original name with its slashes.
        if (CheckLoad && IsLoaded(PackageName(resItem.name), resItem.expandedName))
        {//如果以下载，直接加载

            //直接加载
            resItem.name = PackageName(resItem.name);
            // Cache loads start their own coroutine at once and never wait in the server queue.
            Inst.StartCoroutine(Inst.DoLoadRes(resItem, false));
        }
        else//未下载直接从服务器加载
        {
            Inst.LoadExternalRes(resItem);//加载最新资源
        }
    }
    /// <summary>
    /// 从服务器加载资源
    /// </summary>
    private void LoadExternalRes(ResItem item)
    {
        // LoadingCall fires only when the item has to wait behind another download.
        if (IsLoading)//以有资源加载，将资源加入队列
        {
            if (item.LoadingCall != null) item.LoadingCall();
            ServerloadList.Enqueue(item);
            return;
        }
        IsLoading = true;
        StartCoroutine(DoLoadRes(item));
    }
    private IEnumerator DoLoadRes(ResItem loaditem, bool ServerLoad = true)
    {
        string path = string.Empty;
        if (ServerLoad)
        {
            path = downPath + loaditem.name + loaditem.expandedName;
        }
        else
        {
            path = "file://" + GetResPath(loaditem.name, loaditem.expandedName);
        }
        WWW www = new WWW(path);

        yield return www;
        if (!string.IsNullOrEmpty(www.error) || !www.isDone)//未正常下载，重新下载
        {
            // The new coroutine yields on its request before reading loadNum, so the increment
            // after StartCoroutine lands in time. With ReloadNum 2, attempts at loadNum 0 and 1
            // retry, and the attempt at 2 calls FailedCall. IsLoading stays true throughout, so
            // queued items wait.
            if (loaditem.loadNum < ReloadNum)
            {
                StartCoroutine(DoLoadRes(loaditem, ServerLoad));
                loaditem.loadNum++;
            }
            else
            {
                if (loaditem.FailedCall != null) loaditem.FailedCall();//进入错误处理
                // Only server downloads hold the queue slot, so only they release it.
                if (ServerLoad) LoadNextRes();
            }
        }
        else//下载正常 保存资源
        {
            if (ServerLoad)
            {
                string rootPath = GetResPath();
                if (!Directory.Exists(rootPath))
                {
                    Directory.CreateDirectory(rootPath);
                }
                // Saved under the flattened name so that nested paths become single files in Res;
                // the version is stored under that same name.
                string packageName = PackageName(loaditem.name);
                FileStream fs = new FileStream(GetResPath(packageName, loaditem.expandedName), FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(www.bytes);
                bw.Close();
                fs.Close();
                ResVersionManager.SaveResVersion(packageName, loaditem.name);
                // The next queued download starts before this item's SuccessCall runs.
                LoadNextRes();
            }
            if (loaditem.SuccessCall != null)
            {
                switch (loaditem.type)
                {
                    case ResType.Assetbundle:
                        loaditem.SuccessCall(www.assetBundle);
                        break;
                    case ResType.Text:
                        loaditem.SuccessCall(www.text);
                        break;
                    case ResType.Bytes:
                        loaditem.SuccessCall(www.bytes);
                        break;
                    default:
                        loaditem.SuccessCall(www.assetBundle);
                        break;
                }
            }
        }
        // Runs on every path, including retries, after any SuccessCall has read the data.
        www.Dispose();
        www = null;
    }
    private void LoadNextRes()
    {
        // Stays true when another item is dequeued, so no new request slips in between.
        IsLoading = ServerloadList.Count > 0;
        if (ServerloadList.Count > 0)
        {
            ResItem item = ServerloadList.Dequeue();
            StartCoroutine(DoLoadRes(item));
        }
    }
    public static bool IsLoaded(string name, string expandedName = ".assetbundle")
    {
        return File.Exists(GetResPath(name, expandedName));
    }
    /// <summary>
    /// 获取资源本地路径
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private static string GetResPath(string name, string expandedName = ".assetbundle")
    {
        return GetResPath() + "/" + name + expandedName;
    }
    /// <summary>
    /// 获取资源根目录
    /// </summary>
    /// <returns></returns>
    private static string GetResPath()
    {
        return Application.persistentDataPath + "/Res";
    }
    /// <summary>
    /// 打包名(将  /变为_)
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string PackageName(string name)
    {
        return name.Replace('/', '_');
    }
    void OnDestroy()
    {
        Inst = null;
    }
}
/// <summary>
/// One pending load. The same instance is reused across retries, so loadNum accumulates.
/// </summary>
internal class ResItem
{
    public string name = string.Empty;//资源名
    public string expandedName = string.Empty;//扩展名
    public ResManager.ResType type;
    public System.Action<System.Object> SuccessCall;//成功回调
    public System.Action LoadingCall;//加载中回调
    public System.Action FailedCall;//失败回调
    public int loadNum = 0;//重载次数
}
