/*
 * Keeps a static catalogue of in-app purchase SKUs and turns purchase and receipt-check results
 * into delegate calls and saved ownership flags. Init creates one persistent IapManager object.
 * Its Awake fixes the cached remote plist path, and SyncIapInfo then fills skuInfoDict from the
 * bundled plist. Native code reports back through Iap_Native_Callback as separator-joined strings.
 * A sync message merges the downloaded plist into the same dictionary, and a purchase message sets
 * curSkuId before OnPurchaseResult runs. restoreAction, set by InAppPurchase or InAppRestore,
 * decides whether results go to the purchase delegate or the restore delegate. Non-consumable
 * successes are stored in PlayerPrefs for IsSkuPuchased.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using PlistCS;
using PlistObject = System.Object;

public class IapManager : MonoBehaviour
{

    // ============== Static variables
    public delegate void PurchaseFinishDelegate(string sku, IapResult result);
    /// <summary>
    /// This delegate is one-shot: OnPurchaseResult clears it after the first call, so callers must
    /// assign it again before each purchase.
    /// </summary>
    public static PurchaseFinishDelegate purchaseFinishDelegate = null;
    /// <summary>
    /// This delegate is not cleared here, so it receives every result reported while restoreAction
    /// is true.
    /// </summary>
    public static PurchaseFinishDelegate restoreFinishDelegate = null;

    /// <summary>
    /// Init sets this once and reuses it on later calls instead of creating a second object.
    /// </summary>
    public static IapManager instance = null;
    /// <summary>
    /// Keyed by productID. ReadLocalIapInfo rebuilds it from scratch, and ReadRemoteIapInfo updates
    /// or extends the same entries.
    /// </summary>
    public static Dictionary<string, SkuInfo> skuInfoDict = new Dictionary<string, SkuInfo>();
    /// <summary>
    /// The SKU of the transaction being reported. Iap_Native_Callback writes it and
    /// OnPurchaseResult reads it, so results refer to whichever SKU was last stored here.
    /// </summary>
    public static string curSkuId = null;
    public static string curTransactionId = null;


    /// <summary>
    /// When true, OnPurchaseResult reports to restoreFinishDelegate; when false, it reports to
    /// purchaseFinishDelegate.
    /// </summary>
    public static bool restoreAction = false;   // iOS only.

    /// <summary>
    /// Relative to StreamingAssets for the bundled copy; Awake builds the cached remote path from
    /// the same relative part.
    /// </summary>
    private static readonly string localIapFile = "store/productInfo.plist";
    private static string remoteIapFile = string.Empty;
    private static readonly string iapKeyPrefix = "iap_";
    /// <summary>
    /// OnReceiptValidataionResult maps these exact failure messages to RepeatedPurchase and
    /// IOSSandboxSuccess; any other failure text becomes InvalidReceipt.
    /// </summary>
    private static readonly string emptyReceiptErrorMsg = "Error code = in_app_arr_empty";
    private static readonly string iosSandboxReceiptErrorMsg = "Error code = 21007";
    /// <summary>
    /// Token between fields in native callback strings, e.g. "12110##@##0##@##sku" splits into
    /// action, response code and SKU.
    /// </summary>
    private static string[] IAP_ACTION_MESSAGE_SEPARATOR = new string[] { "##@##" };


    // ======================== Plugin Action: Native -> Unity3d
    public enum IapCallbackAction
    {
        SyncFinished = 12100,
        PurchaseFinished = 12110,
        RestoreFinished = 12900
    }

    // ======================== SKU Attribute
    public enum SkuType
    {
        Consumable = 100,
        NonConsumable = 200,
        Subscription = 300
    }

    // ======================== Purchase Result
    public enum IapResult
    {
        /// <summary>
        /// Iap_Native_Callback forwards only the native codes 0, 100 and 400; RepeatedPurchase,
        /// IOSSandboxSuccess and InvalidReceipt come from OnReceiptValidataionResult.
        /// </summary>
        Success = 0,
        RepeatedPurchase = 1,
        IOSSandboxSuccess = 2,
        UserCancelled = 100,
        InvalidReceipt = 200,
        InvalidSku = 300,
        Other = 400
    }

    /// <summary>
    /// One catalogue entry. Values from the local plist act as defaults that ReadRemoteIapInfo
    /// overwrites with store data.
    /// </summary>
    public class SkuInfo
    {
        public string identifier;                // 商品ID
        /// <summary>
        /// Set true on load from the bundled plist, then set false for any SKU the remote plist
        /// leaves out.
        /// </summary>
        public bool valid = false;               // 商品是否有效
        public SkuType skuType;                  // 商品类型
        public string numericPrice = null;      // 商品价格（数值类型） e.g.  "1.99"
        public string currency = null;           // 商品价格的货币单位 e.g.  "￥"
        public string fullPrice = null;          // 商品的完整价格信息 e.g.  "¥10.00"
        public string name = null;               // 商品名
        public string description = null;        // 商品描述
    }

    /// <summary>
    /// Runs when Init adds the component, so remoteIapFile is set before any sync callback can read
    /// it.
    /// </summary>
    public void Awake()
    {
        remoteIapFile = WJUtils.GetCachesFolderPath(string.Empty) + "store/productInfo.plist";
    }

    public static void Init()
    {
        if (instance == null)
        {
            // DontDestroyOnLoad below keeps this receiver, and the native callbacks it handles,
            // alive across scene loads.
            instance = new GameObject("__IAP_MANAGER__").AddComponent<IapManager>();
            DontDestroyOnLoad(instance.gameObject);
        }
        Debug.Log("IapManager Init - Instance Creation Finished.");

        Debug.Log("IapManager Init - AppsFlyerTracker Callbacsk Finished.");

        // Loads only the bundled catalogue; remote prices arrive later through the SyncFinished
        // callback.
        SyncIapInfo();
        Debug.Log("IapManager Init - All Finished.");
    }

    // ======================== Callback from Plugin
    public void Iap_Native_Callback(string param)
    {
        // StringSplitOptions.None keeps empty fields, so field positions stay fixed even when a
        // value is blank.
        string[] paramSegs = param.Split(IAP_ACTION_MESSAGE_SEPARATOR, StringSplitOptions.None);
        if (paramSegs.Length < 2)
        {
            return;
        }
        Debug.Log("IAP_NATIVE_CALLBACK : PARAM : " + param);

        int action = int.Parse(paramSegs[0]);
        if (action == (int)IapCallbackAction.SyncFinished)
        {
            /*
                No Additional Params.
            */
            ReadRemoteIapInfo();
        }
        else if (action == (int)IapCallbackAction.PurchaseFinished)
        {
            /*
                Param 1 : response code ( integer )
                Param 2 : curSkuId ( string )
            */

            int responseCode = int.Parse(paramSegs[1]);
            curSkuId = paramSegs[2];
            // Response codes other than 0, 100 and 400 reach no delegate.
            if (responseCode == (int)IapResult.Success)
            {
                OnPurchaseResult(IapResult.Success);
            }
            else
            {
                if (responseCode == (int)IapResult.UserCancelled ||
                    responseCode == (int)IapResult.Other)
                {
                    OnPurchaseResult((IapResult)responseCode);
                }
            }
        }
        else if (action == (int)IapCallbackAction.RestoreFinished)
        {
            /*
                Param 1 : response code
            */
            int responseCode = int.Parse(paramSegs[1]);
            curSkuId = paramSegs[2];
        }
    }

    // ======================== Unity Interface

    // -------------- Sync Local & Remote SKU Info file
    public static void SyncIapInfo()
    {
        // Reading the local file clears skuInfoDict, so remote prices merged earlier are gone
        // until the next sync message.
        ReadLocalIapInfo();
    }

    private static void ReadLocalIapInfo()
    {
        skuInfoDict.Clear();

        // Expects a plist whose root is an array of dictionaries holding productID, productType
        // and productPrice as strings; the casts throw otherwise.
        string data = WJUtils.ReadStreamingAssetsFileAllText(localIapFile);

        var rootEle = (List<PlistObject>)Plist.readPlist(Encoding.UTF8.GetBytes(data));

        foreach (PlistObject ele in rootEle)
        {
            Dictionary<string, PlistObject> eleDict = (Dictionary<string, PlistObject>)ele;

            SkuInfo info = new SkuInfo();
            info.identifier = (string)eleDict["productID"];
            info.valid = true;
            info.name = string.Empty;
            info.description = string.Empty;
            /*
                Note here.

                productType
                        1 : Consumable 
                        2 : NonConsumable
                        3 : Subscription
            */
            var productType = (string)eleDict["productType"];
            // Any productType other than "1" or "3", including "2" and unknown values, becomes
            // NonConsumable.
            if (productType == "1") info.skuType = SkuType.Consumable;
            else if (productType == "3") info.skuType = SkuType.Subscription;
            else info.skuType = SkuType.NonConsumable;
            // 之后从控制台中取的产品数值时，按照 local 产品信息提供保底价格，以保证游戏的运营策略。
            info.fullPrice = (string)eleDict["productPrice"];
            // Currency comes only from the leading symbol: "￥6.00" gives CNY, and anything else
            // gives USD.
            if (info.fullPrice.StartsWith("￥")) info.currency = "CNY";
            else info.currency = "USD";

            // Parse Price & Currency
            int numericStartIndex = 0;
            // Counts leading non-digit characters. For "$0.99" the count is 1, so numericPrice is
            // "0.99"; a price with no digits yields an empty numericPrice.
            foreach (char c in info.fullPrice)
            {
                if (c >= '0' && c <= '9') break;
                ++numericStartIndex;
            }
            info.numericPrice = info.fullPrice.Substring(numericStartIndex);

            // Add throws on a duplicate productID, which stops the load and leaves the remaining
            // entries unread.
            skuInfoDict.Add(info.identifier, info);
        }
    }
    /// <summary>
    /// Merges the plist downloaded by the native side into the catalogue. It relies on
    /// ReadLocalIapInfo having run first, so the local SKUs exist and can be revalidated.
    /// </summary>
    private static void ReadRemoteIapInfo()
    {
        // A missing file leaves every local entry valid with its bundled price.
        if (!File.Exists(remoteIapFile))
        {
            Debug.LogError("Native Side Failed to Sync Iap Info from Server.");
            return;
        }

        /*
            Set All Valids to False. ReSet to True if Remote Server Returned valid.
        */
        foreach (KeyValuePair<string, SkuInfo> skuKV in skuInfoDict)
        {
            // The reset comes first so that SKUs absent from the remote list end up invalid while
            // keeping their local prices.
            skuKV.Value.valid = false;
        }

        var rootEle = (List<PlistObject>)Plist.readPlist(remoteIapFile);

        foreach (PlistObject ele in rootEle)
        {
            Dictionary<string, PlistObject> skuDict = (Dictionary<string, PlistObject>)ele;
            string sku = (string)skuDict["productID"];
            if (skuInfoDict.ContainsKey(sku))
            {
                skuInfoDict[sku].valid = true;
                skuInfoDict[sku].numericPrice = skuDict["productPriceNumber"].ToString();
                skuInfoDict[sku].currency = (string)skuDict["productCurrencyCode"];
                skuInfoDict[sku].fullPrice = (string)skuDict["productPrice"];
                // Name and description are optional; when they are absent, the local empty strings
                // stay.
                if (skuDict.ContainsKey("productName"))
                    skuInfoDict[sku].name = (string)skuDict["productName"];
                if (skuDict.ContainsKey("productDescription"))
                    skuInfoDict[sku].description = (string)skuDict["productDescription"];
            }
            else
            {
                Debug.LogError("SKU Found in Server but not in Local productInfo.plist");
                // Server-only SKUs keep skuType at its default of 0, which matches no SkuType
                // member, so OnPurchaseResult never records them as non-consumable.
                SkuInfo info = new SkuInfo();
                info.identifier = sku;
                info.valid = true;
                info.numericPrice = skuDict["productPriceNumber"].ToString();
                info.currency = (string)skuDict["productCurrencyCode"];
                info.fullPrice = (string)skuDict["productPrice"];
                if (skuDict.ContainsKey("productName")) info.name = (string)skuDict["productName"];
                if (skuDict.ContainsKey("productDescription")) info.description = (string)skuDict["productDescription"];

                skuInfoDict.Add(sku, info);
            }
        }
    }

    /// <summary>
    /// Returns null for an unknown SKU, so callers must check the result before reading its fields.
    /// </summary>
    public static SkuInfo GetSkuInfo(string sku)
    {
        if (skuInfoDict.ContainsKey(sku))
        {
            return skuInfoDict[sku];
        }
        else
        {
            Debug.LogError("Sku " + sku + "is Not Found! Please Check Your productInfo.plist file!");
            return null;
        }
    }

    // -------------- Purchase
    public static void InAppPurchase(string sku)
    {
        // Marks the next results as a purchase, so OnPurchaseResult reports them to
        // purchaseFinishDelegate.
        restoreAction = false;
    }

    public static void InAppRestore()
    {
        // Routes later results to restoreFinishDelegate until InAppPurchase resets the flag.
        restoreAction = true;
    }


    /// <summary>
    /// Maps a server receipt check onto an IapResult and delivers it before FinishTransaction runs.
    /// </summary>
    public static void OnReceiptValidataionResult(bool result, string param)
    {
        Debug.Log("Receipt Validation Callback. Current SKU : " + curSkuId + ", Result : " + result + ", Msg : " + param);
        // Any true result counts as Success whatever param says. On false, the message text picks
        // the outcome by exact, case-sensitive match.
        if (result)
        {
            OnPurchaseResult(IapResult.Success);
            Debug.Log("Receipt Validation Success : " + param);
        }
        else if (param.Equals(emptyReceiptErrorMsg))
        {
            Debug.Log("Receipt Validation Failed : Empty Receipt - RepeatedPurchase.");
            OnPurchaseResult(IapResult.RepeatedPurchase);
        }
        else if (param.Equals(iosSandboxReceiptErrorMsg))
        {
            Debug.Log("Receipt Validation Faile : iOS Sandbox Purchase.");
            OnPurchaseResult(IapResult.IOSSandboxSuccess);
        }
        else
        {
            Debug.Log("Receipt Validation Failed. Invalid Receipt.");
            OnPurchaseResult(IapResult.InvalidReceipt);
        }
        FinishTransaction();
    }

    /// <summary>
    /// Notifies the matching delegate first and records ownership after, so a delegate that calls
    /// IsSkuPuchased during a first purchase still sees false.
    /// </summary>
    private static void OnPurchaseResult(IapResult result)
    {
        if (!restoreAction && purchaseFinishDelegate != null) { purchaseFinishDelegate(curSkuId, result); purchaseFinishDelegate = null; }
        if (restoreAction && restoreFinishDelegate != null) restoreFinishDelegate(curSkuId, result);

        // Requires curSkuId to be a key in skuInfoDict. RepeatedPurchase also counts as owned, so
        // a re-bought non-consumable still gets recorded.
        if ((result == IapResult.Success || result == IapResult.RepeatedPurchase)
            && skuInfoDict[curSkuId].skuType == SkuType.NonConsumable)
        {
            Debug.Log("Record Non-Consumable Purchase Status.");
            string key = iapKeyPrefix + curSkuId;
            PlayerPrefs.SetInt(key, 1);
        }

    }

    // -------------- Finish Transaction
    public static void FinishTransaction()
    {
    }

    // -------------- Check Owning
    public static bool IsSkuPuchased(string sku)
    {
        // In this class only OnPurchaseResult writes this key, and only for NonConsumable SKUs
        // with Success or RepeatedPurchase.
        string key = iapKeyPrefix + sku;
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

}
