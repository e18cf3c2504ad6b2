/*
 * Keeps the player's save in memory and in PlayerPrefs as one JSON string. The constructor loads
 * and repairs it, the properties read and write the in-memory copy, and only SaveUserData and
 * ClearData write it back. Coins live in a separate BigDecimal that is turned into text at each
 * write. Derived values such as visitor rate, play time and offline cap are recomputed from the
 * save and the templates on every read. The cola and paper skills keep runtime flags that a timer
 * clears.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// 玩家数据：构造时从 PlayerPrefs 读档，SaveUserData 写档（同时记下离开时间），
/// 另含由存档算出的数值（来客速度、游玩时长、离线上限……）和三个技能的开关。
/// </summary>
public class UserDataManager : BaseSingleton<UserDataManager>
{
	/// <summary>
	/// 存档内容（JSON 存在 PlayerPrefs 的 SaveKey 下）；字段初值即新玩家状态。
	/// </summary>
	[Serializable]
	private class SaveData
	{
		// 新玩家拥有接待区 "1" 和清洗区 "2"（引导第 4 步要在房间 2 完成第一次服务）
		public List<RoomData> RoomDatas = new List<RoomData> { NewRoom("1"), NewRoom("2") };
		/// <summary>
		/// CustomerCards starts empty, while CurTasks has no initial value and stays null until it
		/// is set.
		/// </summary>
		public List<CardStruct> CustomerCards = new List<CardStruct>();
		public List<string> CurTasks;
		public string TotalCoin = "0";
		public int Gem;
		/// <summary>
		/// A new player starts in room 2, one of the two rooms created above.
		/// </summary>
		public int CurRoomId = 2;
		public int VisitorRateId;
		public float VisitorBuffTime;
		public float VisitorBuffAllTime;
		public int HireManagerLv;
		public bool IsHireManager;
		public bool IsOpenGuide = true;
		public bool IsOkGuideStep2;
		public bool IsOkGuideStep3;
		public bool IsOkGuideStep4;
		public float CumulativeTime;
		public int GoneCustomerCount;
		public float TotalGetCoinWithPig;
		public int Condition_rewardAd_num;
		public List<string> SentTaskKeys = new List<string>();
		/// <summary>DateTime.MinValue.Ticks（0）表示从未存过档</summary>
		public long LastLeaveTicks;
	}

	private const string SaveKey = "UserData";
	/// <summary>基础游玩时长（秒）</summary>
	private const float BasePlayTime = 4f;
	private const int MinOfflineMins = 120;
	private const int MaxOfflineMins = 600;

	/// <summary>
	/// IncludeFields is needed because SaveData and RoomData use public fields, which
	/// System.Text.Json skips by default; without it the save would round-trip as defaults.
	/// </summary>
	private static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true };

	private SaveData m_data;
	/// <summary>
	/// This is the coin value the class works with; TotalCoin in the save is only refreshed from it
	/// inside Write.
	/// </summary>
	private BigDecimal m_totalCoin;
	private bool m_isColaSkill;
	private bool m_isPaperSkill;

	public UserDataManager()
	{
		string json = PlayerPrefs.GetString(SaveKey, string.Empty);
		m_data = null;
		// A missing or empty save and unreadable JSON both end in a fresh SaveData; a bad save is
		// logged and replaced on the next write.
		if (!string.IsNullOrEmpty(json))
		{
			try
			{
				m_data = JsonSerializer.Deserialize<SaveData>(json, s_json);
			}
			catch (Exception e)
			{
				Debug.LogError("UserDataManager: unreadable save, starting over. " + e.Message);
			}
		}
		if (m_data == null)
		{
			m_data = new SaveData();
		}
		// Repairs a save whose room list is missing or empty, keeping the rule that RoomDatas
		// holds at least one room, which FinalSpeedTime divides by.
		if (m_data.RoomDatas == null || m_data.RoomDatas.Count == 0)
		{
			m_data.RoomDatas = new SaveData().RoomDatas;
		}
		// Lists absent from a partial save are replaced with empty ones, so later Add and Contains
		// calls do not hit null.
		m_data.CustomerCards ??= new List<CardStruct>();
		m_data.SentTaskKeys ??= new List<string>();
		m_totalCoin = new BigDecimal(m_data.TotalCoin ?? "0");
	}

	private static RoomData NewRoom(string id)
	{
		return new RoomData { id = id, main_carrierNum_lv = 1, main_price_lv = 1, main_speed_lv = 1 };
	}

	#region 存档

	/// <summary>
	/// 写档，并把离开时间记为现在。
	/// </summary>
	public void SaveUserData()
	{
		// Only this path stamps the leave time; ClearData writes a fresh save whose leave time is
		// 0.
		m_data.LastLeaveTicks = DateTime.Now.Ticks;
		Write();
	}

	/// <summary>
	/// 清档：回到新玩家状态并写入（离开时间保持为“从未”）。
	/// </summary>
	public void ClearData()
	{
		m_data = new SaveData();
		m_totalCoin = new BigDecimal("0");
		Write();
	}

	private void Write()
	{
		// Copies the BigDecimal coin total into the save text before serialising; setting
		// TotalCoin alone changes nothing in storage until Write runs.
		m_data.TotalCoin = m_totalCoin.GetValue();
		PlayerPrefs.SetString(SaveKey, JsonSerializer.Serialize(m_data, s_json));
		PlayerPrefs.Save();
	}

	#endregion

	#region 存档数据

	public List<RoomData> RoomDatas { get { return m_data.RoomDatas; } }
	public List<CardStruct> CustomerCards { get { return m_data.CustomerCards; } set { m_data.CustomerCards = value; } }
	public List<string> CurTasks { get { return m_data.CurTasks; } set { m_data.CurTasks = value; } }
	public BigDecimal TotalCoin { get { return m_totalCoin; } set { m_totalCoin = value; } }
	/// <summary>
	/// Gem's setter posts RefreshUILogo on every assignment, even when the value is unchanged.
	/// </summary>
	public int Gem { get { return m_data.Gem; } set { m_data.Gem = value; EventMgr.Notify((int)EventType.RefreshUILogo); } }
	public int CurRoomId { get { return m_data.CurRoomId; } set { m_data.CurRoomId = value; } }
	public int VisitorRateId { get { return m_data.VisitorRateId; } set { m_data.VisitorRateId = value; } }
	public float VisitorBuffTime { get { return m_data.VisitorBuffTime; } set { m_data.VisitorBuffTime = value; } }
	public float VisitorBuffAllTime { get { return m_data.VisitorBuffAllTime; } set { m_data.VisitorBuffAllTime = value; } }
	public int HireManagerLv { get { return m_data.HireManagerLv; } set { m_data.HireManagerLv = value; } }
	public bool IsHireManager { get { return m_data.IsHireManager; } set { m_data.IsHireManager = value; } }
	public bool IsOpenGuide { get { return m_data.IsOpenGuide; } set { m_data.IsOpenGuide = value; } }
	public bool IsOkGuideStep2 { get { return m_data.IsOkGuideStep2; } set { m_data.IsOkGuideStep2 = value; } }
	public bool IsOkGuideStep3 { get { return m_data.IsOkGuideStep3; } set { m_data.IsOkGuideStep3 = value; } }
	public bool IsOkGuideStep4 { get { return m_data.IsOkGuideStep4; } set { m_data.IsOkGuideStep4 = value; } }
	public float CumulativeTime { get { return m_data.CumulativeTime; } set { m_data.CumulativeTime = value; } }
	public int GoneCustomerCount { get { return m_data.GoneCustomerCount; } set { m_data.GoneCustomerCount = value; } }
	public float TotalGetCoinWithPig { get { return m_data.TotalGetCoinWithPig; } set { m_data.TotalGetCoinWithPig = value; } }
	public int Condition_rewardAd_num { get { return m_data.Condition_rewardAd_num; } set { m_data.Condition_rewardAd_num = value; } }
	/// <summary>上次存档的时间；从未存过档时为 DateTime.MinValue</summary>
	public DateTime LastLeaveDate { get { return new DateTime(m_data.LastLeaveTicks); } }

	/// <summary>
	/// 该任务的“达成”打点是否已发过：第一次问到某个 key 时记下它并返回 false，之后返回 true。
	/// </summary>
	public bool IsSentedTaskKeys(string key)
	{
		if (m_data.SentTaskKeys.Contains(key))
		{
			return true;
		}
		// The key is only added in memory; it is stored with the next write.
		m_data.SentTaskKeys.Add(key);
		return false;
	}

	#endregion

	#region 运行时状态（不存档）

	/// <summary>拉客技能进行中（Entrance 刷够人数后关掉）</summary>
	public bool AddPeopleSkillBuff { get; set; }

	/// <summary>引导中镜头跟随第一位顾客（引导面板设置）</summary>
	public bool IsFollowCameraInGuide { get; set; }

	#endregion

	#region 推导数值

	/// <summary>
	/// 每秒来客数。isBase 为 true 时不计宣传加成。
	/// </summary>
	public float GetlineRate(bool isBase)
	{
		// 来客速度 = GlobalTemplate "visitor_rate"；宣传活动进行中改用 PreachTemplate.custom_rate
		float rate = GlobalTemplate.Tem("visitor_rate").goobal_num;
		// The campaign template is only looked up for non-base calls with a positive
		// VisitorRateId. E.g. with a base rate of 0.5, a campaign custom_rate of 1.2 gives 1.2,
		// and a custom_rate of 0 falls back to 0.5.
		PreachTemplate preach = isBase || VisitorRateId <= 0 ? null : PreachTemplate.Tem(VisitorRateId);
		if (preach != null && preach.custom_rate > 0)
		{
			rate = preach.custom_rate;
		}
		return rate;
	}

	/// <summary>
	/// 门口最多排队人数（没有加成，isBase 不影响结果）。
	/// </summary>
	public float GetlineCount(bool isBase)
	{
		// 排队上限 = GlobalTemplate "classify_max"
		return GlobalTemplate.Tem("classify_max").goobal_num;
	}

	/// <summary>金币收入倍数</summary>
	public float CoinSkillBuff
	{
		// 美食诱惑（纸条）技能期间收入 ×2，否则 ×1
		get { return m_isPaperSkill ? 2f : 1f; }
	}

	/// <summary>顾客在机器上的游玩时长（秒），也是 HUD 进度条的长度</summary>
	public float FinalSpeedTime
	{
		get
		{
			// Averages the speed level over all owned rooms, with a floor of 1. E.g. levels 1 and
			// 3 average 2, giving 4 / 1.1 ≈ 3.64 s, or ≈ 1.82 s with the cola skill.
			float level = 0;
			foreach (RoomData room in RoomDatas)
			{
				level += room.main_speed_lv;
			}
			level = Math.Max(1f, level / RoomDatas.Count);
			// 游玩时长 = 4 秒 ÷ (1 + 0.1 × (各房间平均效率等级 − 1))，爱宠铃铛（可乐）技能期间再减半
			float time = BasePlayTime / (1f + 0.1f * (level - 1f));
			return m_isColaSkill ? time / 2f : time;
		}
	}

	/// <summary>一次工作动画的时长（秒）</summary>
	public float AnimationTimeOnce
	{
		// 动画一轮的时长 = 游玩时长
		get { return FinalSpeedTime; }
	}

	/// <summary>最长离线收益时间（分钟）</summary>
	public int OffLineTimeMins
	{
		get
		{
			int maxLevel = (int)GlobalTemplate.Tem("upgrade_max_level").goobal_num;
			// Manager level is clamped to 0..max, and the multiply comes before the integer
			// divide. E.g. level 15 of 30 gives 120 + 480 × 15 / 30 = 360 minutes, and level 1
			// gives 136.
			int level = Math.Clamp(HireManagerLv, 0, maxLevel);
			// 离线上限 = 120 + (600 − 120) × 店长等级 ÷ 最高等级（30 级时 600 分钟）
			return MinOfflineMins + (MaxOfflineMins - MinOfflineMins) * level / maxLevel;
		}
	}

	/// <summary>商店（存钱罐）是否开启</summary>
	public bool IsOpenLannes
	{
		// 新手引导结束后开启
		get { return !IsOpenGuide; }
	}

	/// <summary>
	/// 商店在一个 lannes_time_min 周期内的收益。
	/// </summary>
	public float GetBeverageIncome()
	{
		// 商店收益 = 每秒产出 × lannes_time_min 秒
		return (float)(BaseSingleton<CardManager>.instance.GetIncomeSec() * GlobalTemplate.Tem("lannes_time_min").goobal_num);
	}

	/// <summary>
	/// 价格等级所处的 CarrierLevelTemplate 阶段：level ≤ priceLv 的最大一行的 key。
	/// </summary>
	public int GetCurKey_CarrierLevelTemplate(int priceLv)
	{
		int key = 1;
		int best = int.MinValue;
		// Scans every row rather than relying on key order. E.g. with rows at levels 1, 10 and 20
		// and priceLv 15, the level-10 row is picked; with no row at or below priceLv the key
		// stays 1.
		foreach (CarrierLevelTemplate row in CarrierLevelTemplate.Dic().Values)
		{
			if (row.level <= priceLv && row.level > best)
			{
				best = row.level;
				key = int.Parse(row.key);
			}
		}
		return key;
	}

	/// <summary>
	/// 该阶段房间的模型编号（百位为模型组，后两位为显示的部件）。
	/// </summary>
	public int GetRoomModel_CarrierLevelTemplate(int priceLv, int roomId)
	{
		CarrierLevelTemplate row = CarrierLevelTemplate.Tem(GetCurKey_CarrierLevelTemplate(priceLv));
		// Room ids outside 1..5 return 0.
		switch (roomId)
		{
			case 1: return row.room01_modle;
			case 2: return row.room02_modle;
			case 3: return row.room03_modle;
			case 4: return row.room04_modle;
			case 5: return row.room05_modle;
		}
		return 0;
	}

	/// <summary>
	/// 该阶段房间的图标（Card 图集中的图片名）。
	/// </summary>
	public string GetRoomIcon_CarrierLevelTemplate(int priceLv, int roomId)
	{
		CarrierLevelTemplate row = CarrierLevelTemplate.Tem(GetCurKey_CarrierLevelTemplate(priceLv));
		// Uses the same stage lookup as the model; ids outside 1..5 give an empty string.
		switch (roomId)
		{
			case 1: return row.room01_icon;
			case 2: return row.room02_icon;
			case 3: return row.room03_icon;
			case 4: return row.room04_icon;
			case 5: return row.room05_icon;
		}
		return string.Empty;
	}

	#endregion

	#region 技能（槽位 id：1 拉客，2 纸条，3 可乐）

	/// <summary>
	/// 爱宠铃铛：速度 ×2。
	/// </summary>
	public void UserSkill_cola()
	{
		// 技能时长（秒）= 卡牌 buff9（快速运转技能时间）的值
		float time = BaseSingleton<CardManager>.instance.GetCardBuffValue(CardBuff.buff9);
		// The flag is set before the start event, so listeners already see the halved play time;
		// the timer callback clears it.
		m_isColaSkill = true;
		RunSkill(3, time, () => m_isColaSkill = false);
	}

	/// <summary>
	/// 美食诱惑：金币 ×2。
	/// </summary>
	public void UserSkill_paper()
	{
		// 技能时长（秒）= 卡牌 buff8（金币加速时间）的值
		float time = BaseSingleton<CardManager>.instance.GetCardBuffValue(CardBuff.buff8);
		// Same order as the cola skill: income doubles before the start event is sent.
		m_isPaperSkill = true;
		RunSkill(2, time, () => m_isPaperSkill = false);
	}

	/// <summary>
	/// 宣传喇叭：立即加快来客，Entrance 刷够人数后自己关掉，所以只有开始事件。
	/// </summary>
	public void UserSkill_AddPeople()
	{
		AddPeopleSkillBuff = true;
		// Sent with slot 1 and time 0; no timer is started and no SkillEnd is sent for this skill.
		EventMgr.Notify(EventStringDefine.UsedBonusSkill, 1, 0f);
	}

	/// <summary>
	/// 发开始事件 (槽位, 时长)，time 秒后关掉效果并发结束事件 (槽位)。
	/// </summary>
	private void RunSkill(int slotId, float time, Action onEnd)
	{
		EventMgr.Notify(EventStringDefine.UsedBonusSkill, slotId, time);
		// The end callback resets the flag first and then posts SkillEnd, so SkillEnd listeners
		// read the normal values.
		Timer.AddTimer(time, false, 1, "UserSkill_" + slotId, _ =>
		{
			onEnd();
			EventMgr.Notify(EventStringDefine.SkillEnd, slotId);
		});
	}

	#endregion

	#region 广告开关

	/// <summary>
	/// 是否买了去广告。
	/// </summary>
	public static bool GetNoAds()
	{
		// Looks up the store row "NoAds" and asks IapManager whether its product was bought.
		return IapManager.IsSkuPuchased(StoreTemplate.Tem("NoAds").IapId);
	}

	/// <summary>
	/// 插屏广告开关：本版本开启。
	/// </summary>
	public static bool IsOpenInterstitial()
	{
		return true;
	}

	/// <summary>
	/// 短冷却（15 秒）插屏版本：本版本不是，用 35 秒。
	/// </summary>
	public static bool IsLessInterstitialCdVersion()
	{
		return false;
	}

	#endregion
}
