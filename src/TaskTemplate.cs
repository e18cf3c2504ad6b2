/*
 * Holds a fixed in-memory table of TaskTemplate rows, each a plain set of public fields, stored in
 * one static dictionary under the string in the row's key field. Dic fills that dictionary the
 * first time it runs and returns the same object on every call. Lis and Tem both call Dic before
 * reading, so whichever of the three runs first triggers the fill. Tem joins its arguments with
 * colons and returns the single row with exactly that key, or null. Lis builds a colon-terminated
 * prefix and returns every row whose key, with a colon appended, starts with it. Rows form chains
 * through parent_task, which holds the previous row's key as an int and 0 at the head of each
 * chain.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Excel key 任务Key
/// 任务名称 task_name
/// 任务引导 task_guide
/// 前置任务 parent_task
/// 是否模糊 isFormat
/// 执行条件 execute_condition
/// 任务handler条件 execute_value
/// 执行Id execute_id
/// 奖励Id reward
/// 服务器给过来的值 value
/// </summary>
public class TaskTemplate
{
    /// <summary>
    /// Dic stores each row in msData under this string. Every row in the table sets it to a
    /// four-digit numeric string with no colon, so a one-argument lookup through Tem or Lis matches
    /// at most one whole key. It must be unique across the table, because msData.Add throws
    /// ArgumentException on a repeated key the first time Dic runs.
    /// </summary>
    public string key;
    /// <summary>
    /// Int shared by every row of one chain, while a standalone row carries its own value. Rows
    /// 2001 to 2014 all carry 2001, rows 2015 to 2033 all carry 2002, and the pattern continues up
    /// to 2041 on row 1300. Because it is an int and key is a string, it never matches a key
    /// through Tem without conversion.
    /// </summary>
    public int task_name;
    /// <summary>
    /// Int that is usually equal across a chain, though one chain mixes values: row 1001 has 3004
    /// while the rows that follow it, 1002 to 1006, have 3005. Different chains can share a value;
    /// 3001 appears on every "jiage" chain in both key ranges.
    /// </summary>
    public int task_guide;
    /// <summary>
    /// Key of the row before this one in its chain, stored as an int rather than as the string
    /// msData uses, and 0 on the first row of a chain. Tem calls ToString on each argument, so
    /// Tem(row.parent_task) finds the parent directly. Trace: Tem(2003).parent_task is 2002,
    /// Tem(2002).parent_task is 2001, Tem(2001).parent_task is 0, and Tem(0) builds the key "0",
    /// which no row has, so it returns null and the walk ends.
    /// </summary>
    public int parent_task;
    /// <summary>
    /// True on most rows. It is false only on rows 1001, 1025 to 1028, 1042, 1043, 1048, 1049,
    /// 1060, 1061, 1066 and 1067, and every one of those has parent_task 0.
    /// </summary>
    public bool isFormat;
    /// <summary>
    /// Tag string taken from the twelve values used in the table: "jiage", "rongliang", "xiaolv",
    /// "lixianFirst", "lixian", "shipin", "guanqia", "pifu", "kapai", "shangdian", "suiji" and
    /// "youxi". One chain can mix tags, as row 1001 does with the rows that follow it.
    /// </summary>
    public string execute_condition;
    /// <summary>
    /// Int that strictly increases from each row to the next along every chain. For example, it
    /// runs 25, 50, 75, 100 and on up to 1000 across rows 2001 to 2014, and 3, 6, 9 across rows
    /// 2093 to 2095. Every chain head with a tag other than "lixianFirst" and "pifu" starts above
    /// 1.
    /// </summary>
    public int execute_value;
    /// <summary>
    /// Int that is constant within each chain. The "jiage", "rongliang" and "xiaolv" chains use 1
    /// to 5, the four standalone "guanqia" rows use 2 to 5, and every other row uses 0.
    /// </summary>
    public int execute_id;
    /// <summary>
    /// It is 2 on every row keyed 2001 to 2124 and 3 on every row keyed 1001 to 1300, so it
    /// separates the two blocks Dic adds.
    /// </summary>
    public int reward;
    /// <summary>
    /// Digits held as a string rather than as a number; nothing in this class parses it. Rows 1001
    /// to 1024 hold "5", rows from 1025 on hold "50", and the 2001 to 2124 rows hold larger
    /// figures, many of them "7290000".
    /// </summary>
    public string value;

	/// <summary>
	/// Returns a new list of every row whose colon-separated key begins with the given segments, so
	/// it can return zero, one or many rows, whereas Tem returns one row or null. The list holds
	/// references to the same TaskTemplate objects kept in msData, because TaskTemplate is a class.
	/// Changing a field on a returned row therefore changes it for every later caller of Dic, Tem
	/// and Lis.
	/// </summary>
	public static List<TaskTemplate> Lis(params object[] keys)
	{
		// Makes sure the table is filled before it is scanned. Without this call, a first call to
		// Lis would walk an empty dictionary and return an empty list.
		Dic ();
		// Starts empty so that a call with no arguments leaves the prefix empty. Every string
		// starts with the empty string, so Lis() returns all rows in the table.
		string key = string.Empty;
		foreach (var item in keys)
		{
			// Every argument is followed by a colon, the last one included. So Lis(2001) and
			// Lis("2001") both build "2001:", and Lis(1, 2) builds "1:2:". A null argument fails
			// here with NullReferenceException, before any row is examined.
			key += item.ToString () + ":";
		}
		// A fresh list on each call, so callers may add items to it or remove items from it
		// without touching msData.
		var result = new List<TaskTemplate> ();
		// Scans every entry, so each call costs time proportional to the size of the table. The
		// order of the returned rows follows the dictionary's enumeration order, which Dictionary
		// does not document as either insertion order or key order.
		foreach (var item in msData)
		{
			// Appending a colon to the stored key makes the test line up on segment boundaries.
			// Trace: key "2001" becomes "2001:". It matches the prefix "2001:". It does not match
			// "200:", so partial numbers never match. It does not match "2001:x:" either, because
			// no key in the table contains a colon. The one-argument StartsWith compares using the
			// current culture rather than ordinal rules.
			if ((item.Key.ToString()+":").StartsWith(key))
			{
				result.Add (item.Value);
			}
		}
		// When nothing matches, an empty list comes back, never null, so callers can iterate the
		// result without a null check.
		return result;
	}

	/// <summary>
	/// Single table shared by all callers and by any subclass, since both fields are static. It
	/// maps each row's key string to that row object. Dic fills it once and hands out this same
	/// instance, so code holding the dictionary Dic returned can add or remove rows, and Tem and
	/// Lis will see the change.
	/// </summary>
	protected static Dictionary<string, TaskTemplate> msData = new Dictionary<string, TaskTemplate>();
	/// <summary>
	/// Guards the one-time fill in Dic. Once it is true, Dic skips the fill and returns msData as
	/// it stands. Setting it back to false without clearing msData makes the next Dic call throw
	/// ArgumentException on its first Add, because key "2001" would already be present.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Fills msData with the hard-coded rows on its first call and returns the shared dictionary on
	/// every call. Rows are added in two blocks, keys 2001 to 2124 first and then keys 1001 to
	/// 1300, so insertion order does not follow numeric key order. Within each block, rows of one
	/// chain are added head first, each row right after the row it points to.
	/// </summary>
	public static Dictionary<string, TaskTemplate> Dic()
	{
        // Only the first call does the work; every later call goes straight to the return.
        if (!msIsInit)
        {
            // The flag is set before any row is added. If one of the Add calls below throws, later
            // calls to Dic do not run the fill again and return whatever rows were added up to
            // that point.
            msIsInit = true;
            // One variable is reused for every row. Each block assigns a brand-new TaskTemplate to
            // it before setting fields, so the object already stored in msData is left alone.
            // Setting fields on the previous instance without calling new would overwrite a stored
            // row, and two keys would then point at one object.
            TaskTemplate tempData;
            // First chain: fourteen rows keyed 2001 to 2014, all with task_name 2001, task_guide
            // 3001, "jiage", execute_id 1 and reward 2. They are linked through parent_task from 0
            // on this row up to 2013 on the last.
            tempData = new TaskTemplate();
            // Key text and the int fields are written separately. A row whose key string and the
            // parent_task pointing at it disagree would break the chain without any error at load
            // time.
            tempData.key = "2001";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            // Zero marks the head of the chain. No key "0" exists, so following this value with
            // Tem yields null, which ends a walk up the chain.
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            // Along this chain execute_value rises 25, 50, 75, 100, 150, 200, and then by 100 at a
            // time up to 1000 on row 2014.
            tempData.execute_value = 25;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "1315";
            // Add is used, not the indexer, so a repeated key throws ArgumentException instead of
            // quietly replacing an earlier row. Every block ends this way and relies on each key
            // literal being unique across both blocks.
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2002";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            // Points at the previous row, 2001. Each following row in the chain repeats the
            // pattern, with key n pointing at n minus 1. Inserting a row into a chain means
            // changing both the new row's parent_task and the parent_task of the row after it,
            // since the links are by exact key.
            tempData.parent_task = 2001;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 50;
            tempData.execute_id = 1;
            tempData.reward = 2;
            // value does not move with execute_value. It is "1315" on row 2001, "877" on rows 2002
            // to 2004, then "1052" on 2005, and later rows both rise and fall.
            tempData.value = "877";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2003";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2002;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 75;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "877";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2004";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2003;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "877";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2005";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2004;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 150;
            tempData.execute_id = 1;
            tempData.reward = 2;
            // Row 2005 is the fifth step, at 150. From row 2006 on, execute_value moves in steps
            // of 100 or more.
            tempData.value = "1052";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2006";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2005;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 200;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "17391";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2007";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2006;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 300;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "11594";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2008";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2007;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 400;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "11594";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2009";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2008;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "11594";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2010";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2009;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 600;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "13913";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2011";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2010;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 700;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "13913";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2012";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2011;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 800;
            tempData.execute_id = 1;
            tempData.reward = 2;
            // "75000" here is followed by "50000" on rows 2013 and 2014, so value can drop while
            // execute_value still rises.
            tempData.value = "75000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2013";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2012;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 900;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "50000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2014";
            tempData.task_name = 2001;
            tempData.task_guide = 3001;
            tempData.parent_task = 2013;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "50000";
            // Last row of the first chain. No row points at 2014, so a walk down the chain would
            // stop here.
            msData.Add(tempData.key, tempData);

            // Second chain: nineteen rows keyed 2015 to 2033 with task_name 2002, execute_id 2 and
            // reward 2. Their execute_value runs 25, 50, 75, 100, 150, 200, then by 100 up to
            // 1000, then 1250, 1500, 2000, 2250 and 2500.
            tempData = new TaskTemplate();
            tempData.key = "2015";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            // A new head. parent_task returns to 0 even though the key only rises by one from
            // 2014, so chains are told apart by these zeros, not by gaps in the key numbers.
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 25;
            // execute_id changes with the chain. It is 2 on every row through 2033, matching the
            // pattern in which chain n of the "jiage" group uses execute_id n.
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "137634";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2016";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            // Links back to 2015, the head just above. Lis(2015) would return only this head,
            // because Lis matches whole key segments and does not follow parent_task links.
            tempData.parent_task = 2015;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 50;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "137634";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2017";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2016;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 75;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "137634";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2018";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2017;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 2;
            tempData.reward = 2;
            // value steps up to "165161" at execute_value 100 and holds for four rows before
            // rising again at row 2022.
            tempData.value = "165161";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2019";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2018;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 150;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "165161";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2020";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2019;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 200;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "165161";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2021";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2020;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 300;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "165161";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2022";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2021;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 400;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "504032";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2023";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2022;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "336021";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2024";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2023;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 600;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "336021";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2025";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2024;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 700;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "336021";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2026";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2025;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 800;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "403225";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2027";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2026;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 900;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "403225";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2028";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2027;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "403225";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2029";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2028;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            // After 1000 the steps widen: 1250 here, 1500, then 2000, 2250 and 2500 close the
            // chain at row 2033.
            tempData.execute_value = 1250;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "403225";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2030";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2029;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1500;
            tempData.execute_id = 2;
            tempData.reward = 2;
            // Largest value in the second chain, "1200000", followed by "800000" on the last three
            // rows.
            tempData.value = "1200000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2031";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2030;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2000;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "800000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2032";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2031;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2250;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "800000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2033";
            tempData.task_name = 2002;
            tempData.task_guide = 3001;
            tempData.parent_task = 2032;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2500;
            tempData.execute_id = 2;
            tempData.reward = 2;
            // Last row of the second chain; the next row, 2034, starts a new chain with
            // parent_task 0.
            tempData.value = "800000";
            msData.Add(tempData.key, tempData);

            // Third chain: rows 2034 to 2052, task_name 2003, execute_id 3, reward 2. They use the
            // same nineteen execute_value steps as the second chain, from 25 up to 2500.
            tempData = new TaskTemplate();
            tempData.key = "2034";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            // Chain head, parent_task 0, like rows 2001 and 2015.
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 25;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "960000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2035";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2034;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 50;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "960000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2036";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2035;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 75;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "960000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2037";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2036;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 3;
            tempData.reward = 2;
            // value "2609782" at execute_value 100, then lower values on the next rows, so there
            // is no monotonic rule between the two fields.
            tempData.value = "2609782";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2038";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2037;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 150;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "1739855";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2039";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2038;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 200;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "1739855";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2040";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2039;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 300;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "1739855";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2041";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2040;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 400;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "2087826";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2042";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2041;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "2087826";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2043";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2042;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 600;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "5389473";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2044";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2043;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 700;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "3592982";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2045";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2044;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 800;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "3592982";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2046";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2045;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 900;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "3592982";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2047";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2046;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "4311578";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2048";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2047;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1250;
            tempData.execute_id = 3;
            tempData.reward = 2;
            // The largest value in this chain, "10935000", is at execute_value 1250. From row 2049
            // to the end of the chain, value is "7290000".
            tempData.value = "10935000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2049";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2048;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1500;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2050";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2049;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2000;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2051";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2050;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2250;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2052";
            tempData.task_name = 2003;
            tempData.task_guide = 3001;
            tempData.parent_task = 2051;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2500;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            // End of the third chain; row 2052 is the last to point back into it.
            msData.Add(tempData.key, tempData);

            // Fourth chain: rows 2053 to 2071, task_name 2004, execute_id 4, reward 2, with the
            // same nineteen steps. Every row in it has value "7290000".
            tempData = new TaskTemplate();
            tempData.key = "2053";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            // Head of the fourth chain; the row before it, 2052, is the tail of the third.
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 25;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2054";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2053;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 50;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2055";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2054;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 75;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2056";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2055;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2057";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2056;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 150;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2058";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2057;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 200;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2059";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2058;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 300;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2060";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2059;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 400;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2061";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2060;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2062";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2061;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 600;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2063";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2062;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 700;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2064";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2063;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 800;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2065";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2064;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 900;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2066";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2065;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2067";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2066;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            // Same widening steps as the earlier chains: 1250, then 1500, 2000, 2250 and 2500 end
            // the chain at row 2071.
            tempData.execute_value = 1250;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2068";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2067;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1500;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2069";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2068;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2000;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2070";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2069;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2250;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2071";
            tempData.task_name = 2004;
            tempData.task_guide = 3001;
            tempData.parent_task = 2070;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2500;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Fifth and last "jiage" chain in the 2000 range: rows 2072 to 2090, task_name 2005,
            // execute_id 5, the same nineteen steps, and every value "7290000".
            tempData = new TaskTemplate();
            tempData.key = "2072";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            // Chain head. Together, the five "jiage" chains cover keys 2001 to 2090 with heads at
            // 2001, 2015, 2034, 2053 and 2072.
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 25;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2073";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2072;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 50;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2074";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2073;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 75;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2075";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2074;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2076";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2075;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 150;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2077";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2076;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 200;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2078";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2077;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 300;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2079";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2078;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 400;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2080";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2079;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2081";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2080;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 600;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2082";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2081;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 700;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2083";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2082;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 800;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2084";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2083;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 900;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2085";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2084;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2086";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2085;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1250;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2087";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2086;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1500;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2088";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2087;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2000;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2089";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2088;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2250;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2090";
            tempData.task_name = 2005;
            tempData.task_guide = 3001;
            tempData.parent_task = 2089;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2500;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            // Row 2090 ends the "jiage" group of the 2000 range at execute_value 2500.
            msData.Add(tempData.key, tempData);

            // The "rongliang" chains begin here, all with task_guide 3002 and reward 2. Rows 2091
            // and 2092, under task_name 2006 and execute_id 1, have execute_value 3 and 6. The
            // four chains after them, task_name 2007 to 2010 with execute_id 2 to 5, each have
            // three rows at 3, 6 and 9.
            tempData = new TaskTemplate();
            tempData.key = "2091";
            tempData.task_name = 2006;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            // Smallest execute_value in the "rongliang" group. Every "rongliang" chain head in the
            // 2000 range starts at 3.
            tempData.execute_value = 3;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2092";
            tempData.task_name = 2006;
            tempData.task_guide = 3002;
            // Only two rows in this chain, so it ends at 6 rather than 9.
            tempData.parent_task = 2091;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 6;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Second "rongliang" chain, rows 2093 to 2095. parent_task goes back to 0 here even
            // though the key only rises by one from 2092.
            tempData = new TaskTemplate();
            tempData.key = "2093";
            tempData.task_name = 2007;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 3;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2094";
            tempData.task_name = 2007;
            tempData.task_guide = 3002;
            tempData.parent_task = 2093;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 6;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2095";
            tempData.task_name = 2007;
            tempData.task_guide = 3002;
            // Points at 2094. Rows 2093, 2094 and 2095 form one chain of three with execute_value
            // 3, 6 and 9.
            tempData.parent_task = 2094;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 9;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Third "rongliang" chain, rows 2096 to 2098, task_name 2008, execute_id 3.
            tempData = new TaskTemplate();
            tempData.key = "2096";
            tempData.task_name = 2008;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 3;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2097";
            tempData.task_name = 2008;
            tempData.task_guide = 3002;
            tempData.parent_task = 2096;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 6;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2098";
            tempData.task_name = 2008;
            tempData.task_guide = 3002;
            tempData.parent_task = 2097;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 9;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Fourth "rongliang" chain, rows 2099 to 2101, task_name 2009, execute_id 4.
            tempData = new TaskTemplate();
            tempData.key = "2099";
            tempData.task_name = 2009;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 3;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2100";
            tempData.task_name = 2009;
            tempData.task_guide = 3002;
            tempData.parent_task = 2099;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 6;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2101";
            tempData.task_name = 2009;
            tempData.task_guide = 3002;
            tempData.parent_task = 2100;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 9;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Fifth "rongliang" chain, rows 2102 to 2104, task_name 2010, execute_id 5.
            tempData = new TaskTemplate();
            tempData.key = "2102";
            tempData.task_name = 2010;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 3;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2103";
            tempData.task_name = 2010;
            tempData.task_guide = 3002;
            tempData.parent_task = 2102;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 6;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2104";
            tempData.task_name = 2010;
            tempData.task_guide = 3002;
            tempData.parent_task = 2103;
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 9;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // "xiaolv" chains: five chains of four rows each, task_name 2011 to 2015, task_guide
            // 3003, execute_id 1 to 5, each with execute_value 5, 10, 15 and 20. Rows 2105 to 2124
            // complete the 2000 range.
            tempData = new TaskTemplate();
            tempData.key = "2105";
            tempData.task_name = 2011;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            // Each "xiaolv" chain steps by 5, from 5 on the head to 20 on the fourth row.
            tempData.execute_value = 5;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2106";
            tempData.task_name = 2011;
            tempData.task_guide = 3003;
            tempData.parent_task = 2105;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 10;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2107";
            tempData.task_name = 2011;
            tempData.task_guide = 3003;
            tempData.parent_task = 2106;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 15;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2108";
            tempData.task_name = 2011;
            tempData.task_guide = 3003;
            tempData.parent_task = 2107;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 1;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Second "xiaolv" chain, rows 2109 to 2112, task_name 2012, execute_id 2.
            tempData = new TaskTemplate();
            tempData.key = "2109";
            tempData.task_name = 2012;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 5;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2110";
            tempData.task_name = 2012;
            tempData.task_guide = 3003;
            tempData.parent_task = 2109;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 10;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2111";
            tempData.task_name = 2012;
            tempData.task_guide = 3003;
            tempData.parent_task = 2110;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 15;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2112";
            tempData.task_name = 2012;
            tempData.task_guide = 3003;
            tempData.parent_task = 2111;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 2;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Third "xiaolv" chain, rows 2113 to 2116, task_name 2013, execute_id 3.
            tempData = new TaskTemplate();
            tempData.key = "2113";
            tempData.task_name = 2013;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 5;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2114";
            tempData.task_name = 2013;
            tempData.task_guide = 3003;
            tempData.parent_task = 2113;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 10;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2115";
            tempData.task_name = 2013;
            tempData.task_guide = 3003;
            tempData.parent_task = 2114;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 15;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2116";
            tempData.task_name = 2013;
            tempData.task_guide = 3003;
            tempData.parent_task = 2115;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 3;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Fourth "xiaolv" chain, rows 2117 to 2120, task_name 2014, execute_id 4.
            tempData = new TaskTemplate();
            tempData.key = "2117";
            tempData.task_name = 2014;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 5;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2118";
            tempData.task_name = 2014;
            tempData.task_guide = 3003;
            tempData.parent_task = 2117;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 10;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2119";
            tempData.task_name = 2014;
            tempData.task_guide = 3003;
            tempData.parent_task = 2118;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 15;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2120";
            tempData.task_name = 2014;
            tempData.task_guide = 3003;
            tempData.parent_task = 2119;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 4;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            // Fifth "xiaolv" chain, rows 2121 to 2124, task_name 2015, execute_id 5.
            tempData = new TaskTemplate();
            tempData.key = "2121";
            tempData.task_name = 2015;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 5;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2122";
            tempData.task_name = 2015;
            tempData.task_guide = 3003;
            tempData.parent_task = 2121;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 10;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2123";
            tempData.task_name = 2015;
            tempData.task_guide = 3003;
            tempData.parent_task = 2122;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 15;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "2124";
            tempData.task_name = 2015;
            tempData.task_guide = 3003;
            tempData.parent_task = 2123;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 5;
            tempData.reward = 2;
            tempData.value = "7290000";
            // Row 2124 is the highest key in the table and the last row of the first block.
            msData.Add(tempData.key, tempData);

            // Second block. Keys restart at 1001 after 2124 has been added, and reward is 3 on
            // every remaining row. Row 1001 is a chain head with condition "lixianFirst", which
            // differs from the "lixian" rows that follow it under the same task_name 2016.
            tempData = new TaskTemplate();
            tempData.key = "1001";
            tempData.task_name = 2016;
            tempData.task_guide = 3004;
            tempData.parent_task = 0;
            // One of the rows with isFormat false; the five "lixian" rows that follow it set it to
            // true.
            tempData.isFormat = false;
            tempData.execute_condition = "lixianFirst";
            tempData.execute_value = 1;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1002";
            tempData.task_name = 2016;
            tempData.task_guide = 3005;
            // Chains cross condition strings. Row 1002 points at 1001 even though their
            // execute_condition and task_guide differ, so code walking parent_task cannot assume
            // one condition string or one task_guide per chain.
            tempData.parent_task = 1001;
            tempData.isFormat = true;
            tempData.execute_condition = "lixian";
            // execute_value goes from 1 on row 1001 to 5 here, then 10, 15, 20 and 30 on row 1006.
            tempData.execute_value = 5;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1003";
            tempData.task_name = 2016;
            tempData.task_guide = 3005;
            tempData.parent_task = 1002;
            tempData.isFormat = true;
            tempData.execute_condition = "lixian";
            tempData.execute_value = 10;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1004";
            tempData.task_name = 2016;
            tempData.task_guide = 3005;
            tempData.parent_task = 1003;
            tempData.isFormat = true;
            tempData.execute_condition = "lixian";
            tempData.execute_value = 15;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1005";
            tempData.task_name = 2016;
            tempData.task_guide = 3005;
            tempData.parent_task = 1004;
            tempData.isFormat = true;
            tempData.execute_condition = "lixian";
            tempData.execute_value = 20;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1006";
            tempData.task_name = 2016;
            tempData.task_guide = 3005;
            tempData.parent_task = 1005;
            tempData.isFormat = true;
            tempData.execute_condition = "lixian";
            tempData.execute_value = 30;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            // "shipin" chain: eighteen rows 1007 to 1024 with task_name 2017 and task_guide 3006.
            // Their execute_value runs 5, 10, 20, 50, then 100 to 500 in steps of 50, then 600 to
            // 1000 in steps of 100.
            tempData = new TaskTemplate();
            tempData.key = "1007";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 5;
            tempData.execute_id = 0;
            tempData.reward = 3;
            // Every row from 1001 through 1024 has value "5", whatever its execute_value.
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1008";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1007;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 10;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1009";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1008;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 20;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1010";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1009;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 50;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1011";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1010;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 100;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1012";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1011;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 150;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1013";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1012;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 200;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1014";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1013;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 250;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1015";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1014;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            // Midway through the "shipin" steps of 50, which run from 100 on row 1011 to 500 on
            // row 1019.
            tempData.execute_value = 300;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1016";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1015;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 350;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1017";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1016;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 400;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1018";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1017;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 450;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1019";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1018;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 500;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1020";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1019;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 600;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1021";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1020;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 700;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1022";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1021;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 800;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1023";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1022;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 900;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1024";
            tempData.task_name = 2017;
            tempData.task_guide = 3006;
            tempData.parent_task = 1023;
            tempData.isFormat = true;
            tempData.execute_condition = "shipin";
            tempData.execute_value = 1000;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "5";
            // Tail of the "shipin" chain at execute_value 1000; no row points at 1024.
            msData.Add(tempData.key, tempData);

            // Four standalone "guanqia" rows, 1025 to 1028. Each is a chain of one, with
            // parent_task 0, isFormat false and execute_value 1. They differ in task_name (2018 to
            // 2021), task_guide (3007, 3013, 3014, 3015) and execute_id (2 to 5).
            tempData = new TaskTemplate();
            tempData.key = "1025";
            tempData.task_name = 2018;
            tempData.task_guide = 3007;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "guanqia";
            tempData.execute_value = 1;
            // execute_id starts at 2 here, so there is no "guanqia" row with execute_id 1, unlike
            // the "jiage", "rongliang" and "xiaolv" groups, which run from 1 to 5.
            tempData.execute_id = 2;
            tempData.reward = 3;
            // value changes from "5" to "50" with this row and stays "50" for every later row in
            // the table.
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1026";
            tempData.task_name = 2019;
            tempData.task_guide = 3013;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "guanqia";
            tempData.execute_value = 1;
            tempData.execute_id = 3;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1027";
            tempData.task_name = 2020;
            tempData.task_guide = 3014;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "guanqia";
            tempData.execute_value = 1;
            tempData.execute_id = 4;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1028";
            tempData.task_name = 2021;
            tempData.task_guide = 3015;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "guanqia";
            tempData.execute_value = 1;
            tempData.execute_id = 5;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // "pifu" chain, rows 1029 to 1033, task_name 2022, task_guide 3008, with execute_value
            // 1, 5, 10, 30 and 50.
            tempData = new TaskTemplate();
            tempData.key = "1029";
            tempData.task_name = 2022;
            tempData.task_guide = 3008;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "pifu";
            tempData.execute_value = 1;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1030";
            tempData.task_name = 2022;
            tempData.task_guide = 3008;
            tempData.parent_task = 1029;
            tempData.isFormat = true;
            tempData.execute_condition = "pifu";
            tempData.execute_value = 5;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1031";
            tempData.task_name = 2022;
            tempData.task_guide = 3008;
            tempData.parent_task = 1030;
            tempData.isFormat = true;
            tempData.execute_condition = "pifu";
            tempData.execute_value = 10;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1032";
            tempData.task_name = 2022;
            tempData.task_guide = 3008;
            tempData.parent_task = 1031;
            tempData.isFormat = true;
            tempData.execute_condition = "pifu";
            tempData.execute_value = 30;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1033";
            tempData.task_name = 2022;
            tempData.task_guide = 3008;
            tempData.parent_task = 1032;
            tempData.isFormat = true;
            tempData.execute_condition = "pifu";
            tempData.execute_value = 50;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // "kapai" chain, rows 1034 to 1038, task_name 2023, task_guide 3009, with
            // execute_value 3, 5, 10, 20 and 30.
            tempData = new TaskTemplate();
            tempData.key = "1034";
            tempData.task_name = 2023;
            tempData.task_guide = 3009;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "kapai";
            tempData.execute_value = 3;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1035";
            tempData.task_name = 2023;
            tempData.task_guide = 3009;
            tempData.parent_task = 1034;
            tempData.isFormat = true;
            tempData.execute_condition = "kapai";
            tempData.execute_value = 5;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1036";
            tempData.task_name = 2023;
            tempData.task_guide = 3009;
            tempData.parent_task = 1035;
            tempData.isFormat = true;
            tempData.execute_condition = "kapai";
            tempData.execute_value = 10;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1037";
            tempData.task_name = 2023;
            tempData.task_guide = 3009;
            tempData.parent_task = 1036;
            tempData.isFormat = true;
            tempData.execute_condition = "kapai";
            tempData.execute_value = 20;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1038";
            tempData.task_name = 2023;
            tempData.task_guide = 3009;
            tempData.parent_task = 1037;
            tempData.isFormat = true;
            tempData.execute_condition = "kapai";
            tempData.execute_value = 30;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // From here the 1000 range repeats one pattern for execute_id 1 to 5: a "jiage" chain
            // with task_guide 3001, then a one-row "rongliang" and a one-row "xiaolv". For
            // execute_id 1 the "jiage" chain has three rows, at 100, 500 and 1000; for execute_id
            // 2 to 5 it has four, adding 2500.
            tempData = new TaskTemplate();
            tempData.key = "1039";
            tempData.task_name = 2024;
            tempData.task_guide = 3001;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            // Condition string and execute_id are the same as on the 2001 to 2014 chain, so the
            // two chains are told apart by key, task_name and reward, not by these fields.
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 1;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1040";
            tempData.task_name = 2024;
            tempData.task_guide = 3001;
            tempData.parent_task = 1039;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 1;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1041";
            tempData.task_name = 2024;
            tempData.task_guide = 3001;
            tempData.parent_task = 1040;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 1;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "rongliang" chain at 6 with execute_id 1 and isFormat false; the later
            // one-row "rongliang" rows use 9.
            tempData = new TaskTemplate();
            tempData.key = "1042";
            tempData.task_name = 2025;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 6;
            tempData.execute_id = 1;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "xiaolv" chain at 20 with execute_id 1, the same execute_value as every
            // later one-row "xiaolv" row.
            tempData = new TaskTemplate();
            tempData.key = "1043";
            tempData.task_name = 2026;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 1;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // "jiage" chain for execute_id 2, rows 1044 to 1047, task_name 2027, with
            // execute_value 100, 500, 1000 and 2500.
            tempData = new TaskTemplate();
            tempData.key = "1044";
            tempData.task_name = 2027;
            tempData.task_guide = 3001;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 2;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1045";
            tempData.task_name = 2027;
            tempData.task_guide = 3001;
            tempData.parent_task = 1044;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 2;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1046";
            tempData.task_name = 2027;
            tempData.task_guide = 3001;
            tempData.parent_task = 1045;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 2;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1047";
            tempData.task_name = 2027;
            tempData.task_guide = 3001;
            tempData.parent_task = 1046;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            // Fourth step, 2500. It is present for execute_id 2 to 5 and absent from the
            // execute_id 1 chain, which ends at row 1041.
            tempData.execute_value = 2500;
            tempData.execute_id = 2;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "rongliang" at 9 for execute_id 2, with isFormat false.
            tempData = new TaskTemplate();
            tempData.key = "1048";
            tempData.task_name = 2028;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 9;
            tempData.execute_id = 2;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "xiaolv" at 20 for execute_id 2, with isFormat false.
            tempData = new TaskTemplate();
            tempData.key = "1049";
            tempData.task_name = 2029;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 2;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // "jiage" chain for execute_id 3, rows 1050 to 1053, task_name 2030.
            tempData = new TaskTemplate();
            tempData.key = "1050";
            tempData.task_name = 2030;
            tempData.task_guide = 3001;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 3;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1051";
            tempData.task_name = 2030;
            tempData.task_guide = 3001;
            tempData.parent_task = 1050;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 3;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1052";
            tempData.task_name = 2030;
            tempData.task_guide = 3001;
            tempData.parent_task = 1051;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 3;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1053";
            tempData.task_name = 2030;
            tempData.task_guide = 3001;
            tempData.parent_task = 1052;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2500;
            tempData.execute_id = 3;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "rongliang" at 9 for execute_id 3.
            tempData = new TaskTemplate();
            tempData.key = "1054";
            tempData.task_name = 2031;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            // isFormat is true on this one-row "rongliang" head and on the "xiaolv" row that
            // follows, while the one-row rows for execute_id 1, 2, 4 and 5 set it to false.
            tempData.isFormat = true;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 9;
            tempData.execute_id = 3;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "xiaolv" at 20 for execute_id 3, with isFormat true.
            tempData = new TaskTemplate();
            tempData.key = "1055";
            tempData.task_name = 2032;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 3;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // "jiage" chain for execute_id 4, rows 1056 to 1059, task_name 2033.
            tempData = new TaskTemplate();
            tempData.key = "1056";
            tempData.task_name = 2033;
            tempData.task_guide = 3001;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 4;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1057";
            tempData.task_name = 2033;
            tempData.task_guide = 3001;
            tempData.parent_task = 1056;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 4;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1058";
            tempData.task_name = 2033;
            tempData.task_guide = 3001;
            tempData.parent_task = 1057;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 4;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1059";
            tempData.task_name = 2033;
            tempData.task_guide = 3001;
            tempData.parent_task = 1058;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2500;
            tempData.execute_id = 4;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "rongliang" at 9 for execute_id 4, with isFormat false.
            tempData = new TaskTemplate();
            tempData.key = "1060";
            tempData.task_name = 2034;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 9;
            tempData.execute_id = 4;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "xiaolv" at 20 for execute_id 4, with isFormat false.
            tempData = new TaskTemplate();
            tempData.key = "1061";
            tempData.task_name = 2035;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 4;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // "jiage" chain for execute_id 5, rows 1062 to 1065, task_name 2036.
            tempData = new TaskTemplate();
            tempData.key = "1062";
            tempData.task_name = 2036;
            tempData.task_guide = 3001;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 100;
            tempData.execute_id = 5;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1063";
            tempData.task_name = 2036;
            tempData.task_guide = 3001;
            tempData.parent_task = 1062;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 500;
            tempData.execute_id = 5;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1064";
            tempData.task_name = 2036;
            tempData.task_guide = 3001;
            tempData.parent_task = 1063;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 1000;
            tempData.execute_id = 5;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            tempData = new TaskTemplate();
            tempData.key = "1065";
            tempData.task_name = 2036;
            tempData.task_guide = 3001;
            tempData.parent_task = 1064;
            tempData.isFormat = true;
            tempData.execute_condition = "jiage";
            tempData.execute_value = 2500;
            tempData.execute_id = 5;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "rongliang" at 9 for execute_id 5, with isFormat false.
            tempData = new TaskTemplate();
            tempData.key = "1066";
            tempData.task_name = 2037;
            tempData.task_guide = 3002;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "rongliang";
            tempData.execute_value = 9;
            tempData.execute_id = 5;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // One-row "xiaolv" at 20 for execute_id 5, with isFormat false; row 1067 is the last
            // of the 1001 to 1067 run.
            tempData = new TaskTemplate();
            tempData.key = "1067";
            tempData.task_name = 2038;
            tempData.task_guide = 3003;
            tempData.parent_task = 0;
            tempData.isFormat = false;
            tempData.execute_condition = "xiaolv";
            tempData.execute_value = 20;
            tempData.execute_id = 5;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // Three standalone rows with keys 1100, 1200 and 1300 follow, apart from the 1001 to
            // 1067 run. Each is a head with parent_task 0 and execute_id 0, using the conditions
            // "shangdian", "suiji" and "youxi" in turn.
            tempData = new TaskTemplate();
            tempData.key = "1100";
            tempData.task_name = 2039;
            tempData.task_guide = 3010;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "shangdian";
            // 5000 is the largest execute_value in the 1000 range.
            tempData.execute_value = 5000;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // Standalone "suiji" row with task_guide 3011 and execute_value 5.
            tempData = new TaskTemplate();
            tempData.key = "1200";
            tempData.task_name = 2040;
            tempData.task_guide = 3011;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "suiji";
            tempData.execute_value = 5;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);

            // Standalone "youxi" row with task_guide 3012 and execute_value 5, the last row added.
            // The table then holds 124 rows from the first block and 70 from the second.
            tempData = new TaskTemplate();
            tempData.key = "1300";
            tempData.task_name = 2041;
            tempData.task_guide = 3012;
            tempData.parent_task = 0;
            tempData.isFormat = true;
            tempData.execute_condition = "youxi";
            tempData.execute_value = 5;
            tempData.execute_id = 0;
            tempData.reward = 3;
            tempData.value = "50";
            msData.Add(tempData.key, tempData);
		}
		// Returned on every call, the first included. It is the live shared dictionary, so callers
		// see and can change the same rows Tem and Lis read.
		return msData;
	}

	/// <summary>
	/// Looks up one row by exact key. The arguments are turned into text with ToString and joined
	/// with colons, so Tem(2001), Tem("2001") and Tem(2001L) all look up "2001", and Tem(1, 2)
	/// looks up "1:2". Returns the stored row itself, or null when no key matches, so callers must
	/// check the result; for example, Tem(0) and Tem("02001") both miss.
	/// </summary>
	public static TaskTemplate Tem(params object[] keys)
	{
		// Fills the table first, so that a first call does not miss every key.
		Dic ();
		// Starts with the first argument and no leading colon. Calling Tem() with no arguments
		// makes keys an empty array, so keys[0] throws IndexOutOfRangeException, and a null first
		// argument throws NullReferenceException at ToString.
		var sb = new StringBuilder(keys [0].ToString());
		// With a single argument this branch is skipped, and the key is that argument's text
		// alone.
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				// Colons go only between segments, whereas Lis also puts one at the end; Tem(1, 2,
				// 3) builds "1:2:3". No row in this table has a colon in its key, so any call with
				// two or more arguments returns null.
				sb.Append (":").Append (keys [i].ToString ());
			}
		}
		TaskTemplate result;
		// TryGetValue makes a single lookup and avoids the KeyNotFoundException the indexer would
		// throw on a miss. Matching is exact and case-sensitive under the dictionary's default
		// string comparer.
		if (msData.TryGetValue (sb.ToString(), out result))
		{
			// The same object that is stored in msData and that Lis returns, so edits made through
			// it are shared.
			return result;
		}
		// No row has the built key.
		return null;
	}
}
