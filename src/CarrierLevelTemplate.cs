/*
 * Holds a fixed, in-code table of twenty rows, each with a level value and five icon/modle pairs,
 * keyed by the strings "1" to "20". Dic fills the shared static dictionary on its first call and
 * returns it. Lis and Tem each call Dic first, so either can be the first entry point without
 * separate setup. Tem joins its arguments with colons for an exact key lookup. Lis matches whole
 * colon-separated key segments and returns every row whose key begins with them.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Instances are plain data rows built only inside Dic, and callers get shared references from
/// msData, so changing a field on a returned row changes it for every later lookup.
/// </summary>
public class CarrierLevelTemplate
{
    /// <summary>
    /// Dictionary key for the row; Dic sets it to the row number as text, so Tem(3) and Tem("3")
    /// both find the row whose level is 50.
    /// </summary>
    public String key;
    /// <summary>
    /// Ascends with the key across the table, from 1 at key "1" to 2500 at key "20"; no method here
    /// searches by it, so finding the row for a given level is left to the caller.
    /// </summary>
    public int level;
    /// <summary>
    /// The five room slots share one pattern: an icon name string paired with an integer modle
    /// code, both set per row in Dic.
    /// </summary>
    public String room01_icon;
    public int room01_modle;
    public String room02_icon;
    public int room02_modle;
    public String room03_icon;
    public int room03_modle;
    public String room04_icon;
    public int room04_modle;
    public String room05_icon;
    public int room05_modle;

    /// <summary>
    /// Builds a prefix by appending ":" after every key, then appends ":" to each stored key before
    /// the StartsWith test, so matching stops at segment boundaries. Example: Lis(1) gives prefix
    /// "1:"; key "1" becomes "1:" and matches, while key "10" becomes "10:" and does not. With no
    /// arguments the prefix is empty and every row is returned; since stored keys contain no colon,
    /// two or more arguments match nothing.
    /// </summary>
    public static List<CarrierLevelTemplate> Lis(params object[] keys)
    {
        // Ensures the table is filled before it is scanned; without this call a first Lis would
        // see an empty dictionary.
        Dic();
        String keyTmp = String.Empty;
        foreach (Object key in keys)
        {
            // String concatenation turns each key into text via ToString, so an int and a string
            // with the same digits give the same prefix; a null key contributes only its colon.
            keyTmp += key + ":";
        }
        List<CarrierLevelTemplate> lisObj = new List<CarrierLevelTemplate>();
        // Scans every entry instead of looking up one key, so the cost grows with the table size,
        // and results come out in the dictionary's enumeration order.
        foreach (KeyValuePair<String, CarrierLevelTemplate> element in msData)
        {
            if ((element.Key + ":").StartsWith(keyTmp))
            {
                lisObj.Add(element.Value);
            }
        }
        // An empty list, not null, is returned when nothing matches.
        return lisObj;
    }

    /// <summary>
    /// Shared by all callers of this type and filled once by Dic; Dic hands out this same instance,
    /// so edits made through it are seen by Lis and Tem.
    /// </summary>
    protected static Dictionary<String, CarrierLevelTemplate> msData =
        new Dictionary<String, CarrierLevelTemplate>();
    /// <summary>
    /// Guards the one-time fill in Dic.
    /// </summary>
    protected static Boolean msIsInit = false;

    /// <summary>
    /// Fills msData on the first call only and returns it on every call. Each row is a new object
    /// with every field set, then added under its key. Dictionary.Add throws ArgumentException on a
    /// repeated key, so every key in the table must stay unique.
    /// </summary>
    public static Dictionary<String, CarrierLevelTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Set before the rows are added, so later calls skip the whole block; msData itself is
            // never checked for emptiness.
            msIsInit = true;
            CarrierLevelTemplate tmpObj;
            // Rows "1" to "5" use the 01 icon family, part01 to part05, and every modle value is
            // 100 plus the row number, e.g. row "3" uses 103 in all five slots.
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "1";
            tmpObj.level = 1;
            tmpObj.room01_icon = "img_frontdesk01_part01";
            tmpObj.room01_modle = 101;
            tmpObj.room02_icon = "img_bathtub01_part01";
            tmpObj.room02_modle = 101;
            tmpObj.room03_icon = "img_dresser01_part01";
            tmpObj.room03_modle = 101;
            tmpObj.room04_icon = "img_bed01_part01";
            tmpObj.room04_modle = 101;
            tmpObj.room05_icon = "img_swimmingpool0001_part01";
            tmpObj.room05_modle = 101;
            // The key field is read as the dictionary key here, so it must be set before Add.
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "2";
            tmpObj.level = 25;
            tmpObj.room01_icon = "img_frontdesk01_part02";
            tmpObj.room01_modle = 102;
            tmpObj.room02_icon = "img_bathtub01_part02";
            tmpObj.room02_modle = 102;
            tmpObj.room03_icon = "img_dresser01_part02";
            tmpObj.room03_modle = 102;
            tmpObj.room04_icon = "img_bed01_part02";
            tmpObj.room04_modle = 102;
            tmpObj.room05_icon = "img_swimmingpool0001_part02";
            tmpObj.room05_modle = 102;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "3";
            tmpObj.level = 50;
            tmpObj.room01_icon = "img_frontdesk01_part03";
            tmpObj.room01_modle = 103;
            tmpObj.room02_icon = "img_bathtub01_part03";
            tmpObj.room02_modle = 103;
            tmpObj.room03_icon = "img_dresser01_part03";
            tmpObj.room03_modle = 103;
            tmpObj.room04_icon = "img_bed01_part03";
            tmpObj.room04_modle = 103;
            tmpObj.room05_icon = "img_swimmingpool0001_part03";
            tmpObj.room05_modle = 103;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "4";
            tmpObj.level = 75;
            tmpObj.room01_icon = "img_frontdesk01_part04";
            tmpObj.room01_modle = 104;
            tmpObj.room02_icon = "img_bathtub01_part04";
            tmpObj.room02_modle = 104;
            tmpObj.room03_icon = "img_dresser01_part04";
            tmpObj.room03_modle = 104;
            tmpObj.room04_icon = "img_bed01_part04";
            tmpObj.room04_modle = 104;
            tmpObj.room05_icon = "img_swimmingpool0001_part04";
            tmpObj.room05_modle = 104;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "5";
            tmpObj.level = 100;
            tmpObj.room01_icon = "img_frontdesk01_part05";
            tmpObj.room01_modle = 105;
            tmpObj.room02_icon = "img_bathtub01_part05";
            tmpObj.room02_modle = 105;
            tmpObj.room03_icon = "img_dresser01_part05";
            tmpObj.room03_modle = 105;
            tmpObj.room04_icon = "img_bed01_part05";
            tmpObj.room04_modle = 105;
            tmpObj.room05_icon = "img_swimmingpool0001_part05";
            tmpObj.room05_modle = 105;
            msData.Add(tmpObj.key, tmpObj);
            // Rows "6" to "10" switch the first four slots to the 02 icon family and modle 201 to
            // 205, while slot five keeps its own numbering: part06 and 106 here, up to part10 and
            // 110 at row "10".
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "6";
            tmpObj.level = 150;
            tmpObj.room01_icon = "img_frontdesk02_part01";
            tmpObj.room01_modle = 201;
            tmpObj.room02_icon = "img_bathtub02_part01";
            tmpObj.room02_modle = 201;
            tmpObj.room03_icon = "img_dresser02_part01";
            tmpObj.room03_modle = 201;
            tmpObj.room04_icon = "img_bed02_part01";
            tmpObj.room04_modle = 201;
            tmpObj.room05_icon = "img_swimmingpool0001_part06";
            tmpObj.room05_modle = 106;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "7";
            tmpObj.level = 200;
            tmpObj.room01_icon = "img_frontdesk02_part02";
            tmpObj.room01_modle = 202;
            tmpObj.room02_icon = "img_bathtub02_part02";
            tmpObj.room02_modle = 202;
            tmpObj.room03_icon = "img_dresser02_part02";
            tmpObj.room03_modle = 202;
            tmpObj.room04_icon = "img_bed02_part02";
            tmpObj.room04_modle = 202;
            tmpObj.room05_icon = "img_swimmingpool0001_part07";
            tmpObj.room05_modle = 107;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "8";
            tmpObj.level = 300;
            tmpObj.room01_icon = "img_frontdesk02_part03";
            tmpObj.room01_modle = 203;
            tmpObj.room02_icon = "img_bathtub02_part03";
            tmpObj.room02_modle = 203;
            tmpObj.room03_icon = "img_dresser02_part03";
            tmpObj.room03_modle = 203;
            tmpObj.room04_icon = "img_bed02_part03";
            tmpObj.room04_modle = 203;
            tmpObj.room05_icon = "img_swimmingpool0001_part08";
            tmpObj.room05_modle = 108;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "9";
            tmpObj.level = 400;
            tmpObj.room01_icon = "img_frontdesk02_part04";
            tmpObj.room01_modle = 204;
            tmpObj.room02_icon = "img_bathtub02_part04";
            tmpObj.room02_modle = 204;
            tmpObj.room03_icon = "img_dresser02_part04";
            tmpObj.room03_modle = 204;
            tmpObj.room04_icon = "img_bed02_part04";
            tmpObj.room04_modle = 204;
            tmpObj.room05_icon = "img_swimmingpool0001_part09";
            tmpObj.room05_modle = 109;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "10";
            tmpObj.level = 500;
            tmpObj.room01_icon = "img_frontdesk02_part05";
            tmpObj.room01_modle = 205;
            tmpObj.room02_icon = "img_bathtub02_part05";
            tmpObj.room02_modle = 205;
            tmpObj.room03_icon = "img_dresser02_part05";
            tmpObj.room03_modle = 205;
            tmpObj.room04_icon = "img_bed02_part05";
            tmpObj.room04_modle = 205;
            tmpObj.room05_icon = "img_swimmingpool0001_part10";
            tmpObj.room05_modle = 110;
            msData.Add(tmpObj.key, tmpObj);
            // Rows "11" to "13" set String.Empty and 0 in the first four slots and fill only slot
            // five, which runs on to part13 and 113.
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "11";
            tmpObj.level = 600;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = "img_swimmingpool0001_part11";
            tmpObj.room05_modle = 111;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "12";
            tmpObj.level = 700;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = "img_swimmingpool0001_part12";
            tmpObj.room05_modle = 112;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "13";
            tmpObj.level = 800;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = "img_swimmingpool0001_part13";
            tmpObj.room05_modle = 113;
            msData.Add(tmpObj.key, tmpObj);
            // Rows "14" to "20" set every slot to String.Empty and 0 and differ only in key and
            // level, which climbs from 900 to 2500.
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "14";
            tmpObj.level = 900;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = String.Empty;
            tmpObj.room05_modle = 0;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "15";
            tmpObj.level = 1000;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = String.Empty;
            tmpObj.room05_modle = 0;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "16";
            tmpObj.level = 1250;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = String.Empty;
            tmpObj.room05_modle = 0;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "17";
            tmpObj.level = 1500;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = String.Empty;
            tmpObj.room05_modle = 0;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "18";
            tmpObj.level = 2000;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = String.Empty;
            tmpObj.room05_modle = 0;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "19";
            tmpObj.level = 2250;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = String.Empty;
            tmpObj.room05_modle = 0;
            msData.Add(tmpObj.key, tmpObj);
            tmpObj = new CarrierLevelTemplate();
            tmpObj.key = "20";
            tmpObj.level = 2500;
            tmpObj.room01_icon = String.Empty;
            tmpObj.room01_modle = 0;
            tmpObj.room02_icon = String.Empty;
            tmpObj.room02_modle = 0;
            tmpObj.room03_icon = String.Empty;
            tmpObj.room03_modle = 0;
            tmpObj.room04_icon = String.Empty;
            tmpObj.room04_modle = 0;
            tmpObj.room05_icon = String.Empty;
            tmpObj.room05_modle = 0;
            // Last row; the keys run "1" to "20" with no gaps, but Lis and Tem compare them as
            // text, not as numbers.
            msData.Add(tmpObj.key, tmpObj);
        }
        return msData;
    }

    /// <summary>
    /// Exact lookup: the first argument's text is followed by ":" and the text of each further
    /// argument, e.g. Tem(7) looks up "7" and Tem(1, 2) looks up "1:2", which never exists here.
    /// Returns null when the key is absent. With no arguments keys[0] throws
    /// IndexOutOfRangeException, and a null argument throws NullReferenceException at ToString.
    /// </summary>
    public static CarrierLevelTemplate Tem(params object[] keys)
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
        CarrierLevelTemplate tmpObj;
        // TryGetValue avoids the KeyNotFoundException an indexer would throw, leaving null as the
        // miss signal that callers must check.
        if (msData.TryGetValue(strBuild.ToString(), out tmpObj))
        {
            return tmpObj;
        }
        return null;
    }
}
