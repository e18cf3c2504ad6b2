/*
 * Static config table held in one dictionary keyed by string id. Dic fills it once with
 * twenty-nine rows, twelve pets and seventeen cards, and returns the same dictionary on every
 * call. Tem returns one row by exact key or null, and Lis returns the rows whose key starts with
 * the given parts. Both lookups call Dic first, so no separate load step is needed. Rows are
 * shared references, so a caller that edits a returned row changes it for every later lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Fixed decoration table (固定装修表): pets "1".."12", then cards "1001".."1017" (staff and
/// decorations), with card level-up chip needs and buff values per level.
/// </summary>
public class FluidTemplate
{
	// Keys
	public string key;
	
	// Fields
	public string model_name;
	/// <summary>
	/// In this table it holds 2 for all pets, 1 for cards 1002, 1005, 1008 and 1014, and 0 for the
	/// other cards.
	/// </summary>
	public int isComplex;
	/// <summary>
	/// Empty in every row except 1004, which names floor_old.
	/// </summary>
	public string disappear;
	/// <summary>
	/// In every row here name equals the numeric key plus 5000, for example key 7 gives 5007 and
	/// key 1007 gives 6007.
	/// </summary>
	public int name;
	public string img_name;
	/// <summary>
	/// 5 in every row, which matches the five chip entries and the six effect values.
	/// </summary>
	public int level_max;
	/// <summary>
	/// Comma-separated counts; every row uses "1,2,3,4,5", so climbing from level 0 to level 5
	/// costs 15 chips in total.
	/// </summary>
	public string chip_levelup_need_num;
	public int effect_type;
	/// <summary>
	/// Six comma-separated numbers, one per level from 0 to 5, with level 0 giving 0 in every row.
	/// </summary>
	public string effect_value;
	/// <summary>
	/// Non-zero only in the seven rows of types 3, 4 and 5: 1002 (1), 1005 (2), 1006 (2), 1008 (3),
	/// 1012 (5), 1013 (3) and 1014 (4).
	/// </summary>
	public int effect_area;

	// ctor
	public FluidTemplate()
	{
	}
	
	// static
	public static List<FluidTemplate> Lis(params object[] keys)
	{
		// Prefix search on whole ":"-separated parts; Lis() returns every row in key order.
		Dic ();
		string searchKey = string.Empty;
		foreach(var i in keys)
		{
			// Each part ends with ":", so Lis(1) searches "1:". Row keys get the same ":" below,
			// so "1:" matches while "10:", "12:" and "1001:" do not; a bare "1" would match all of
			// them.
			searchKey += (i.ToString() + ":");
		}
		
		List<FluidTemplate> result = new List<FluidTemplate>();
		foreach(var valuePair in msData)
		{
			string key = valuePair.Key.ToString() + ":";
			if(key.StartsWith(searchKey))
			{
				result.Add(valuePair.Value);
			}
		}
		return result;
	}
	
	public static System.Collections.Generic.Dictionary<string, FluidTemplate> Dic()
	{
		// One-time fill; the flag goes up before the adds.
		if(!msIsInit)
		{
			// Later calls, including those made through Tem and Lis, skip the whole block and only
			// return msData.
			msIsInit = true;
			FluidTemplate fluidtemplate = null;
			fluidtemplate = new FluidTemplate();
			// Pets 1..12 (names 5001..5012): visitor models; 1..8 are the starter cards.
			fluidtemplate.key = "1";
			fluidtemplate.model_name = "pet01";
			// Non-zero: pets and staff are not scene decorations.
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5001;
			fluidtemplate.img_name = "img_pet01";
			fluidtemplate.level_max = 5;
			// Entry i = chips from level i to i+1, exactly level_max entries.
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			// Indexed by level 0..level_max, shown as v/100 (v/1000 for types 2 and 4).
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			// Dictionary.Add throws on a repeated key, so every key in this block must stay
			// distinct.
			msData.Add(fluidtemplate.key, fluidtemplate);
			// A new object before each row is required: the dictionary stores references, so
			// reusing one object would leave every key pointing at the last row written.
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "2";
			fluidtemplate.model_name = "pet02";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5002;
			fluidtemplate.img_name = "img_pet02";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "3";
			fluidtemplate.model_name = "pet03";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5003;
			fluidtemplate.img_name = "img_pet03";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "4";
			fluidtemplate.model_name = "pet04";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5004;
			fluidtemplate.img_name = "img_pet04";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "5";
			fluidtemplate.model_name = "pet05";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5005;
			fluidtemplate.img_name = "img_pet05";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "6";
			fluidtemplate.model_name = "pet06";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5006;
			fluidtemplate.img_name = "img_pet06";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "7";
			fluidtemplate.model_name = "pet07";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5007;
			fluidtemplate.img_name = "img_pet07";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "8";
			fluidtemplate.model_name = "pet08";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5008;
			fluidtemplate.img_name = "img_pet08";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			// Pets 9 to 12 lie outside the starter range, but their rows match pets 1 to 8 field
			// for field apart from the key, model, name and image.
			fluidtemplate.key = "9";
			fluidtemplate.model_name = "pet09";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5009;
			fluidtemplate.img_name = "img_pet09";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "10";
			fluidtemplate.model_name = "pet10";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5010;
			fluidtemplate.img_name = "img_pet10";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "11";
			fluidtemplate.model_name = "pet11";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5011;
			fluidtemplate.img_name = "img_pet11";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "12";
			fluidtemplate.model_name = "pet12";
			fluidtemplate.isComplex = 2;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 5012;
			fluidtemplate.img_name = "img_pet12";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			// Cards 1001..1017 (names 6001..6017), list positions 12..28; staff 1002/1005/1008/1014 have
			// isComplex 1, the rest are decorations "deco"+key under AroundEnvironment.CardTrs.
			fluidtemplate.key = "1001";
			fluidtemplate.model_name = "deco1001";
			// 0 marks a scene decoration; the staff cards below use 1 and named models instead of
			// the deco pattern.
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6001;
			fluidtemplate.img_name = "img_card1001";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			// effect_type is a CardBuff (text 6100+type); effect_area is a room key for types 3, 4, 5.
			fluidtemplate.effect_type = 7;
			// Type 7 is not one of the thousandths types, so level 3 here reads 300, shown as 3.
			fluidtemplate.effect_value = "0,100,200,300,400,500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1002";
			// The model name does not follow "deco" plus key; the three other staff cards likewise
			// use their own model names.
			fluidtemplate.model_name = "staff_reception";
			fluidtemplate.isComplex = 1;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6002;
			fluidtemplate.img_name = "img_card1002";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 5;
			// Type 5 with room key 1: level 2 gives 1000, shown as 10; 1008 uses the same values
			// for room 3.
			fluidtemplate.effect_value = "0,500,1000,1500,2000,2500";
			fluidtemplate.effect_area = 1;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1003";
			fluidtemplate.model_name = "deco1003";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6003;
			fluidtemplate.img_name = "img_card1003";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,500,1000,1500,2000,2500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1004";
			fluidtemplate.model_name = "deco1004";
			fluidtemplate.isComplex = 0;
			// Owning the floor card hides the old floor.
			fluidtemplate.disappear = "floor_old";
			fluidtemplate.name = 6004;
			fluidtemplate.img_name = "img_card1004";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 2;
			// 1004 is the only type 2 row: level 5 gives 25000, shown as 25 after dividing by
			// 1000.
			fluidtemplate.effect_value = "0,5000,10000,15000,20000,25000";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1005";
			fluidtemplate.model_name = "staff_nurse";
			fluidtemplate.isComplex = 1;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6005;
			fluidtemplate.img_name = "img_card1005";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 4;
			// Type 4 is also shown in thousandths: level 2 gives 10000, shown as 10; 1014 repeats
			// these values for room 4.
			fluidtemplate.effect_value = "0,5000,10000,15000,20000,25000";
			fluidtemplate.effect_area = 2;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1006";
			fluidtemplate.model_name = "deco1006";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6006;
			fluidtemplate.img_name = "img_card1006";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 3;
			// Type 3 appears three times (1006, 1012, 1013) with identical values and only the
			// room key differing: 2, 5 and 3.
			fluidtemplate.effect_value = "0,200,400,600,800,1000";
			fluidtemplate.effect_area = 2;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1007";
			fluidtemplate.model_name = "deco1007";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6007;
			fluidtemplate.img_name = "img_card1007";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			// Type 6 appears only in 1007, with steps of 1000 per level.
			fluidtemplate.effect_type = 6;
			fluidtemplate.effect_value = "0,1000,2000,3000,4000,5000";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1008";
			fluidtemplate.model_name = "staff_beautician";
			fluidtemplate.isComplex = 1;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6008;
			fluidtemplate.img_name = "img_card1008";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 5;
			fluidtemplate.effect_value = "0,500,1000,1500,2000,2500";
			fluidtemplate.effect_area = 3;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1009";
			fluidtemplate.model_name = "deco1009";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6009;
			fluidtemplate.img_name = "img_card1009";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			// Types 8 to 11 (1009, 1010, 1011, 1015, 1016) all step by 1000 per level up to 5000.
			fluidtemplate.effect_type = 8;
			fluidtemplate.effect_value = "0,1000,2000,3000,4000,5000";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1010";
			fluidtemplate.model_name = "deco1010";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6010;
			fluidtemplate.img_name = "img_card1010";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 9;
			fluidtemplate.effect_value = "0,1000,2000,3000,4000,5000";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1011";
			fluidtemplate.model_name = "deco1011";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6011;
			fluidtemplate.img_name = "img_card1011";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 10;
			fluidtemplate.effect_value = "0,1000,2000,3000,4000,5000";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1012";
			fluidtemplate.model_name = "deco1012";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6012;
			fluidtemplate.img_name = "img_card1012";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 3;
			fluidtemplate.effect_value = "0,200,400,600,800,1000";
			fluidtemplate.effect_area = 5;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1013";
			fluidtemplate.model_name = "deco1013";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6013;
			fluidtemplate.img_name = "img_card1013";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 3;
			fluidtemplate.effect_value = "0,200,400,600,800,1000";
			fluidtemplate.effect_area = 3;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1014";
			fluidtemplate.model_name = "staff_soother";
			fluidtemplate.isComplex = 1;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6014;
			fluidtemplate.img_name = "img_card1014";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			fluidtemplate.effect_type = 4;
			fluidtemplate.effect_value = "0,5000,10000,15000,20000,25000";
			fluidtemplate.effect_area = 4;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1015";
			fluidtemplate.model_name = "deco1015";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6015;
			fluidtemplate.img_name = "img_card1015";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			// 11 is the highest buff in CardBuff, and 1015 is the only row that uses it.
			fluidtemplate.effect_type = 11;
			fluidtemplate.effect_value = "0,1000,2000,3000,4000,5000";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1016";
			fluidtemplate.model_name = "deco1016";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6016;
			fluidtemplate.img_name = "img_card1016";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			// Same type and values as 1011, so two cards grant this buff.
			fluidtemplate.effect_type = 10;
			fluidtemplate.effect_value = "0,1000,2000,3000,4000,5000";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
			fluidtemplate = new FluidTemplate();
			fluidtemplate.key = "1017";
			fluidtemplate.model_name = "deco1017";
			fluidtemplate.isComplex = 0;
			fluidtemplate.disappear = "";
			fluidtemplate.name = 6017;
			fluidtemplate.img_name = "img_card1017";
			fluidtemplate.level_max = 5;
			fluidtemplate.chip_levelup_need_num = "1,2,3,4,5";
			// Type 1 again, shared with every pet and with 1003; its values match 1003 rather than
			// the pets' 0 to 500.
			fluidtemplate.effect_type = 1;
			fluidtemplate.effect_value = "0,500,1000,1500,2000,2500";
			fluidtemplate.effect_area = 0;
			msData.Add(fluidtemplate.key, fluidtemplate);
		}
		// Returns the live dictionary, not a copy, so an Add or Remove by a caller changes what
		// Tem and Lis see.
		return msData;
	}
	
	/// <summary>
	/// Joins parts with ":" for an exact match, so an int and its string give the same key; returns
	/// null if missing.
	/// </summary>
	public static FluidTemplate Tem(params object[] keys)
	{
		Dic();
		// At least one part is required: Tem() with no arguments throws an index error, and a null
		// part throws when ToString is called.
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		// One part needs no separator: Tem(1004) looks up "1004", while Tem(1, 2) builds "1:2",
		// which matches no row in this table.
		if(keys.Length > 1)
		{
			for(int i=1; i<keys.Length; ++i)
			{
				sb.Append (":").Append (keys[i].ToString());
			}
		}
		
		FluidTemplate result;
		// TryGetValue turns a missing key into null instead of an exception, so callers must check
		// the result.
		if(msData.TryGetValue(sb.ToString(), out result))
		{
			return result;
		}
		return null;
	}
	
	/// <summary>
	/// One static table shared by every lookup; being protected, it is also reachable from
	/// subclasses.
	/// </summary>
	protected static System.Collections.Generic.Dictionary<string, FluidTemplate> msData = new System.Collections.Generic.Dictionary<string, FluidTemplate>();
	/// <summary>
	/// False until the first Dic call; nothing in this class sets it back.
	/// </summary>
	protected static bool msIsInit = false;
}
