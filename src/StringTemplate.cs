/*
 * Holds a fixed table of display strings, each under a numeric-looking string key, and serves
 * lookups against it. The table lives in one static dictionary. Dic fills it with hard-coded
 * entries on its first call and hands it back on every call. Lis and Tem both call Dic before
 * reading, so any of the three can be the first entry point. Tem joins its arguments with colons
 * into one exact key and returns the matching entry or null. Lis appends a colon after every
 * argument and returns each entry whose key, with a trailing colon added, begins with that prefix.
 */
using QFramework;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

/// <summary>
/// Instances are plain records of a key and two texts. Lookups hand out the object stored in the
/// shared table, not a copy, so writing to a returned entry's fields changes what every later
/// lookup of that key sees.
/// </summary>
public class StringTemplate
{
    /// <summary>
    /// The single table shared by every caller and any subclass, since it is static. Dic is the
    /// only method shown that adds to it. It is filled once and then only read by Lis and Tem,
    /// though Dic also returns it, so outside code can change it.
    /// </summary>
    protected static Dictionary<string, StringTemplate> msData = new Dictionary<string, StringTemplate>();
    /// <summary>
    /// Set to true once Dic has started filling msData, so later calls skip the fill and do not try
    /// to add the same keys a second time.
    /// </summary>
    protected static bool msIsInit = false;
   
    /// <summary>
    /// Holds the same string that Dic uses as the dictionary key when it adds the entry. Changing
    /// this field afterwards does not move the entry, so lookups still go by the key it was added
    /// under.
    /// </summary>
    public string key;
    /// <summary>
    /// Display text, some of which holds numbered slots such as {0} or {0} to {2} for the caller to
    /// fill in.
    /// </summary>
    public string chinese;
    /// <summary>
    /// Second text slot, filled alongside chinese for each entry. Each entry in Dic sets it
    /// explicitly, and nothing shown reads it.
    /// </summary>
    public string english;

    /// <summary>
    /// Prefix search: each argument's ToString is followed by a colon, and the result is compared
    /// against every key. With no arguments the prefix is empty, so every entry matches and the
    /// whole table comes back. A null argument throws when ToString is called on it.
    /// </summary>
    public static List<StringTemplate> Lis(params object[] keys)
    {
        // Makes sure the table is filled before it is scanned; without this, a first call to Lis
        // would search an empty dictionary and return an empty list.
        Dic();
        // The prefix starts empty and grows by one "part:" segment per argument, so Lis("1001")
        // gives "1001:" and Lis("a", "b") gives "a:b:".
        string m_key = string.Empty;
        foreach (var item in keys)
        {
            // The trailing colon on every segment is what stops a partial number from matching a
            // longer key. Lis("100") builds "100:", and key "1001" becomes "1001:", which does not
            // start with "100:", so it is not returned.
            m_key += item.ToString() + ":";
        }
        
        // A new list is built on every call, so callers may change it freely. The entries inside
        // it are still the shared objects from msData.
        List<StringTemplate> _list = new List<StringTemplate>();

        // Scans every entry rather than doing a hashed lookup, so each call costs time in
        // proportion to the table size. Result order follows Dictionary enumeration, which that
        // type does not promise to keep stable.
        foreach (var item in msData)
        {
            // A colon is added to the stored key before comparing, so a key equal to the full
            // joined arguments also matches. Key "1001" becomes "1001:", which starts with the
            // prefix "1001:" built from Lis("1001"). A key such as "a:b:c" would match the prefix
            // "a:b:" as well. None of the keys added in Dic contain a colon, so with this data a
            // single argument finds at most its exact key and two or more arguments find nothing.
            // StartsWith without a comparison argument uses the current culture.
            if ((item.Key.ToString() + ":").StartsWith(m_key))
            {
                _list.Add(item.Value);
            }
        }
        // Returns an empty list, never null, when nothing matches.
        return _list;
    }
    /// <summary>
    /// Lazily builds the table on first use and returns the same dictionary object on every call.
    /// Callers get the live table, so any additions or removals they make are seen by Lis, Tem and
    /// every other caller.
    /// </summary>
    public static Dictionary<string, StringTemplate> Dic()
    {
        // Guards the one-time fill. There is no locking around the check and the flag, so the fill
        // relies on the first calls arriving one at a time.
        if (!msIsInit)
        {
            // The flag is raised before any entry is added. If an Add below throws, the table
            // stays partly filled and later calls skip the fill instead of retrying it.
            msIsInit = true;
            // Each entry follows the same four steps: a new object, its key, its two texts, then
            // Add under that key. The variable a is reassigned to a fresh object each time, so no
            // two keys share one instance.
            StringTemplate a = new StringTemplate();
          	a.key = "1001";
            a.chinese = "设施升级";
            a.english = "";
            // Dictionary.Add throws ArgumentException if the key is already present. A new entry
            // must use a key not yet in this list, or the fill stops partway, as noted above.
            // Identical text under different keys is allowed.
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1002";
            a.chinese = "设施管理";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1003";
            a.chinese = "修建";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1004";
            a.chinese = "修建设备";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1005";
            a.chinese = "修建宠物店的设施，可以增加更多的收入。";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1006";
            a.chinese = "接待区";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1007";
            a.chinese = "区域负责接待新老顾客，录入会员";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1008";
            a.chinese = "清洗区";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1009";
            a.chinese = "区域负责为顾客的宠物洗澡清洁";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1010";
            a.chinese = "美容区";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1011";
            a.chinese = "区域负责为顾客的宠物理发美容";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1012";
            a.chinese = "休闲区";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1013";
            a.chinese = "区域为顾客的宠物提供休息娱乐的场所";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1014";
            a.chinese = "SPA区";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1015";
            a.chinese = "区域负责为顾客的宠物高级SPA";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1016";
            a.chinese = "建造";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1017";
            a.chinese = "运营";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1018";
            a.chinese = "运营推广";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1019";
            a.chinese = "宣传自己的店铺可以带来更多的客源。";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1020";
            a.chinese = "宣传单";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1021";
            a.chinese = "电视";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1022";
            a.chinese = "电脑";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1023";
            a.chinese = "手机";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1024";
            a.chinese = "顾客";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1025";
            a.chinese = "分钟";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1026";
            a.chinese = "选择活动";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1027";
            a.chinese = "统计";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1028";
            a.chinese = "统计资料";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1029";
            a.chinese = "统计店面的收入数据，让店铺发展的更加全面。";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1030";
            a.chinese = "总人数";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1031";
            a.chinese = "总收益";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1032";
            a.chinese = "分均收益";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1033";
            a.chinese = "接待人数";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1034";
            a.chinese = "服务速度";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1035";
            a.chinese = "服务价格";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1036";
            // The first entry here whose text carries a numbered slot. When such text is passed to
            // string.Format, there must be at least one argument, or the call throws
            // FormatException.
            a.chinese = "{0}人";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1037";
            // The text is only the slot itself, so after formatting it shows just the first
            // argument.
            a.chinese = "{0}";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1038";
            // The slash is literal text, so formatting with 5 would put the 5 in place of {0} and
            // keep the rest of the text unchanged.
            a.chinese = "{0}/分钟";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1039";
            // The dot and letters before the slot are literal; only {0} is replaced, so an
            // argument of 3 yields "Lv.3".
            a.chinese = "Lv.{0}";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1040";
            a.chinese = "盈利最少";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1041";
            a.chinese = "最佳设施";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1042";
            a.chinese = "价值";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1043";
            a.chinese = "利润";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1044";
            a.chinese = "载客量";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1045";
            // The ASCII colon inside this text has no effect on lookups, because Lis and Tem only
            // join the keys with colons, never the texts.
            a.chinese = "价格:{0}";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1046";
            a.chinese = "容量:{0}";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1047";
            a.chinese = "工作速度:{0}";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1048";
            a.chinese = "区域升级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1049";
            a.chinese = "区域容量";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1050";
            a.chinese = "区域效率";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1051";
            a.chinese = "升级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1052";
            a.chinese = "开发";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1053";
            a.chinese = "设置";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1054";
            a.chinese = "音乐";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1055";
            a.chinese = "音效";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1056";
            a.chinese = "语言";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1057";
            a.chinese = "办公室";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1058";
            a.chinese = "任务";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1059";
            a.chinese = "成就";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1060";
            a.chinese = "领取";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1061";
            // Uses a full-width colon, unlike the ASCII colon under 1045. Both are just text and
            // play no part in key matching.
            a.chinese = "奖励：";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1062";
            a.chinese = "观看视频";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1063";
            a.chinese = "天使投资";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1064";
            a.chinese = "爱宠铃铛";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1065";
            a.chinese = "美食诱惑";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1066";
            a.chinese = "宣传喇叭";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1067";
            a.chinese = "不了，谢谢";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1068";
            a.chinese = "我很看好你的店铺，希望接受我的投资！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1069";
            a.chinese = "使用爱宠铃铛可以使运行速度加快！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1070";
            a.chinese = "使用美食诱惑可以用来刺激顾客的消费，钱多多！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1071";
            a.chinese = "使用宣传喇叭可以立刻招揽很多顾客！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1072";
            a.chinese = "欢迎回来";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1073";
            a.chinese = "在你离开期间，你获得了";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1074";
            a.chinese = "收入：";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1075";
            a.chinese = "获取X2";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1076";
            a.chinese = "获取X3";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1077";
            // Three slots numbered 0, 1 and 2. string.Format needs at least three arguments here,
            // and they fill the slots by index, not by the order in which the slots appear.
            a.chinese = "你的宠物店已经开发了{0}小时{1}分钟{2}秒";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1078";
            // Two slots, so two arguments are needed if the text goes through string.Format.
            a.chinese = "最多{0}小时{1}分钟";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1079";
            a.chinese = "勤劳店长";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1080";
            a.chinese = "凯媞";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1081";
            a.chinese = "保持宠物店开放最多10小时";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1082";
            a.chinese = "雇佣";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1083";
            a.chinese = "继续";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1084";
            a.chinese = "聘用勤劳店长凯媞，在您离线时间，宠物店的营业时间将会延长";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1085";
            // Two slots again. The slot numbers decide which argument goes where, so the caller's
            // argument order must match them.
            a.chinese = "{0}小时{1}分钟离线收入";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1086";
            a.chinese = "神器扭蛋机";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1087";
            a.chinese = "抽一次";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1088";
            a.chinese = "抽十次";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1089";
            a.chinese = "免费";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1090";
            a.chinese = "恭喜获得";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1091";
            // The plus sign is literal; an argument of 5 puts 5 in place of {0} right after it.
            a.chinese = "碎片+{0}";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1092";
            a.chinese = "新";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1093";
            a.chinese = "图鉴";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1094";
            // Same text as key 1043, stored under a separate key. Only keys must be unique, so
            // both Adds succeed and each key returns its own object.
            a.chinese = "利润";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1095";
            // Same text as key 1024 under a different key; as above, this does not clash.
            a.chinese = "顾客";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1096";
            a.chinese = "速度X2";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1097";
            a.chinese = "金币X2";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1098";
            a.chinese = "增加{0}价格";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1099";
            a.chinese = "扩大区域的容量，获得更多顾客";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1100";
            // The slash separates two slots, {0} then {1}, so formatting needs two arguments.
            a.chinese = "达到{0}/{1}级后即可增加位置";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1101";
            a.chinese = "提高服务人员工资来提高工作速度";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1102";
            a.chinese = "已满级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1103";
            a.chinese = "免费钻石";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1104";
            a.chinese = "抽奖";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1105";
            a.chinese = "点击关闭";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1106";
            a.chinese = "广告未准备好！请稍等！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "1107";
            a.chinese = "网络不畅通，请在网络条件好的区域使用！";
            a.english = "";
            msData.Add(a.key, a);
            
            // A second block of keys, running from 2001 to 2041. Keys are plain strings, so the
            // numbers need not follow on from the block above. Tem(2001) still finds this entry
            // because the int's ToString gives the same digits.
            a = new StringTemplate();
          	a.key = "2001";
            a.chinese = "【招待区】等级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2002";
            a.chinese = "【清洗区】等级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2003";
            a.chinese = "【美容区】等级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2004";
            a.chinese = "【休闲区】等级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2005";
            a.chinese = "【SPA区】等级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2006";
            a.chinese = "【招待区】扩建";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2007";
            a.chinese = "【清洗区】扩建";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2008";
            a.chinese = "【美容区】扩建";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2009";
            a.chinese = "【休闲区】扩建";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2010";
            a.chinese = "【SPA区】扩建";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2011";
            a.chinese = "【招待区】效率提升";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2012";
            a.chinese = "【清洗区】效率提升";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2013";
            a.chinese = "【美容区】效率提升";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2014";
            a.chinese = "【休闲区】效率提升";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2015";
            a.chinese = "【SPA区】效率提升";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2016";
            a.chinese = "美女秘书";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2017";
            a.chinese = "恰饭带货";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2018";
            a.chinese = "修建【清洗区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2019";
            a.chinese = "修建【美容区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2020";
            a.chinese = "修建【休闲区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2021";
            a.chinese = "修建【SPA区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2022";
            a.chinese = "个性绽放";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2023";
            a.chinese = "收集达人";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2024";
            a.chinese = "设施完善【招待区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2025";
            a.chinese = "顾客至上【招待区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2026";
            a.chinese = "效率惊人【招待区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2027";
            a.chinese = "设施完善【清洗区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2028";
            a.chinese = "顾客至上【清洗区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2029";
            a.chinese = "效率惊人【清洗区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2030";
            a.chinese = "设施完善【美容区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2031";
            a.chinese = "顾客至上【美容区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2032";
            a.chinese = "效率惊人【美容区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2033";
            a.chinese = "设施完善【休闲区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2034";
            a.chinese = "顾客至上【休闲区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2035";
            a.chinese = "效率惊人【休闲区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2036";
            a.chinese = "设施完善【SPA区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2037";
            a.chinese = "顾客至上【SPA区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2038";
            a.chinese = "效率惊人【SPA区】";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2039";
            a.chinese = "节节攀升";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2040";
            a.chinese = "从容应对";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "2041";
            a.chinese = "网瘾少年";
            a.english = "";
            msData.Add(a.key, a);
            
            // A block from 3001 to 3015. Several texts here carry one or two numbered slots that
            // the caller must fill.
            a = new StringTemplate();
          	a.key = "3001";
            // Two slots, {0} and {1}, so two arguments are needed when this text is formatted.
            a.chinese = "【{0}】等级达到{1}级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3002";
            a.chinese = "【{0}】容量达到{1}人";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3003";
            a.chinese = "【{0}】效率达到{1}级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3004";
            a.chinese = "雇佣美女秘书";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3005";
            a.chinese = "美女秘书等级达到{0}级";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3006";
            a.chinese = "观看激励视频次数达到{0}次";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3007";
            a.chinese = "修建清洗区";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3008";
            // One slot, so a single formatting argument fills it.
            a.chinese = "拥有{0}个皮肤";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3009";
            a.chinese = "获得{0}张卡牌";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3010";
            a.chinese = "商店收益达到{0}";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3011";
            a.chinese = "随机事件完成{0}次";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3012";
            a.chinese = "小游戏完成{0}次";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3013";
            a.chinese = "修建美容区";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3014";
            a.chinese = "修建休闲区";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "3015";
            a.chinese = "修建SPA区";
            a.english = "";
            msData.Add(a.key, a);
            
            // A block from 5001 to 5012 with no slots in any text, so these can be shown as they
            // are.
            a = new StringTemplate();
          	a.key = "5001";
            a.chinese = "柯基";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5002";
            a.chinese = "萨摩耶";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5003";
            a.chinese = "阿拉斯加";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5004";
            a.chinese = "宠物猪";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5005";
            a.chinese = "兔子";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5006";
            a.chinese = "狐狸";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5007";
            a.chinese = "金吉拉";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5008";
            a.chinese = "德文";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5009";
            a.chinese = "加菲";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5010";
            a.chinese = "矮马";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5011";
            a.chinese = "羊驼";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "5012";
            a.chinese = "熊猫";
            a.english = "";
            msData.Add(a.key, a);
            
            // A block from 6001 to 6021. None of the texts carry slots.
            a = new StringTemplate();
          	a.key = "6001";
            a.chinese = "迎宾垫";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6002";
            a.chinese = "接待员";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6003";
            a.chinese = "招牌";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6004";
            a.chinese = "防滑地板";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6005";
            a.chinese = "护理师";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6006";
            a.chinese = "浴帘";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6007";
            a.chinese = "墙纸";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6008";
            a.chinese = "美容师";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6009";
            a.chinese = "地毯";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6010";
            a.chinese = "壁画";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6011";
            a.chinese = "水果家族";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6012";
            a.chinese = "桑拿房";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6013";
            a.chinese = "窗帘";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6014";
            a.chinese = "安抚员";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6015";
            a.chinese = "自助餐";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6016";
            a.chinese = "蔬菜家族";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6017";
            a.chinese = "业绩板";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6018";
            a.chinese = "广告牌";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6019";
            a.chinese = "邮箱";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6020";
            a.chinese = "玩偶兔";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6021";
            a.chinese = "玩偶熊";
            a.english = "";
            msData.Add(a.key, a);
            
            // A block from 6101 to 6111. The percent sign sits outside the braces, so
            // string.Format leaves it as literal text rather than reading it as part of a format
            // specifier.
            a = new StringTemplate();
          	a.key = "6101";
            a.chinese = "金钱收益增加{0}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6102";
            a.chinese = "效率增加{0}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6103";
            // Two slots, {0} then {1}, each followed by literal text, so two arguments are needed.
            a.chinese = "{0}升级消耗减少{1}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6104";
            a.chinese = "{0}效率提升{1}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6105";
            a.chinese = "{0}金币提升{1}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6106";
            a.chinese = "投资商金币增加{0}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6107";
            // One of the few texts in this block with a slot but no percent sign after it.
            a.chinese = "引流增加{0}";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6108";
            a.chinese = "金币加速时间技能增加{0}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6109";
            a.chinese = "快速运转技能时间增加{0}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6110";
            a.chinese = "商店区金币提升{0}%";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "6111";
            a.chinese = "商店区收益速度提升{0}%";
            a.english = "";
            msData.Add(a.key, a);
            
            // The last block, from 8001 to 8010. It holds longer sentences with no slots.
            a = new StringTemplate();
          	a.key = "8001";
            a.chinese = "我亲爱的老板，你终于来啦！那我们开始吧！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8002";
            a.chinese = "我们将会为来店的宠物们做最好的服务！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8003";
            a.chinese = "宠物来店必须先登记才可以！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8004";
            a.chinese = "登记好后就可以进去进行洗澡服务啦！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8005";
            a.chinese = "想要获得更高的报酬，需要提升设施的质量";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8006";
            a.chinese = "如果希望有好的发展，我们需要修建更多的服务设备";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8007";
            a.chinese = "由于我们刚刚开业不久，需要发布营销推广活动，吸引更多消费者前来";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8008";
            a.chinese = "搞定啦！宣传活动将为你带来大批顾客。另外，营销推广活动有时间限制，所以千万别忘记随时更新活动！";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8009";
            a.chinese = "许多顾客正要赶来，一个登记口是不够的，我们必须再增建一个";
            a.english = "";
            msData.Add(a.key, a);
            
            a = new StringTemplate();
          	a.key = "8010";
            a.chinese = "我们的店铺中拥有商店，会自动获取收入哦！";
            a.english = "";
            // The final Add. Any new entry goes before the closing brace of the if block so that
            // it is added during the one-time fill.
            msData.Add(a.key, a);
            
        }


        // Reached on every call, whether or not the fill ran. It returns the live shared
        // dictionary, not a copy.
        return msData;
    }

    /// <summary>
    /// Exact-key lookup: the arguments' ToString values are joined with colons, with no trailing
    /// colon, and that string is looked up in the table. It returns the stored entry or null. It
    /// needs at least one argument, and a null argument throws when ToString is called on it.
    /// </summary>
    public static StringTemplate Tem(params object[] keys)
    {
        // Fills the table on first use, so Tem works even if nothing has called Dic before.
        Dic();
        // The first argument starts the key. Reading keys[0] throws IndexOutOfRangeException when
        // Tem is called with no arguments.
        System.Text.StringBuilder m_key = new System.Text.StringBuilder(keys[0].ToString());
        // This check does not change the result, since the loop below already runs zero times when
        // there is a single argument.
        if (keys.Length > 1)
        {

            for (int i = 1; i < keys.Length; i++)
            {
                // A colon goes before each later argument, so Tem("a", "b", 3) builds "a:b:3" and
                // Tem(1001) builds "1001". None of the keys added in Dic contain a colon, so with
                // this data only a single-argument call can find an entry.
                m_key.Append(":").Append(keys[i].ToString());
            }
        }
        
        StringTemplate result ;
        // TryGetValue does one hashed, case-sensitive lookup and does not throw when the key is
        // missing.
        if(msData.TryGetValue(m_key.ToString(), out result))
        {
            // The shared stored object, not a copy.
            return result;
        }
        // A missing key gives null rather than an exception, so callers must check the result
        // before reading key, chinese or english from it.
        return null;
    }
}
