/*
 * Checks the rules the game's jobs rest on by calling its classes directly after GameHost.Reset,
 * without GameLaunch: BigDecimal text and arithmetic, coin and gem spending, task chains and the
 * red dot, card draws and levels, income and offline reward, EventMgr dispatch, localization and
 * money text. Most tests only reset the singletons, then set UserDataManager fields and call
 * managers; the income test also advances time through GameHost.Wait. Listeners are registered
 * through EventMgr to count refreshes, mission opens and red-dot changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Rules the jobs rest on, called on the game's classes directly.
/// </summary>
public class RuleTests
{
	private static BigDecimal D(string s) { return new BigDecimal(s); }

	[Fact]
	public void BigDecimalParsesFloatTextAndKeepsExactArithmeticBeyondLong()
	{
		GameHost.Reset();
		Assert.Equal("15000000", D("1.5E+07").GetValue());
		Assert.Equal("0.00001", D("1E-05").GetValue());
		// float.ToString prints 1.23e9f in exponent form, which BigDecimal must expand to whole
		// digits.
		Assert.Equal("1230000000", D(1.23e9f.ToString()).GetValue());
		Assert.Equal("12.5", D("12.50").GetValue());
		Assert.Equal("-0.5", D("-0.5").GetValue());
		Assert.Equal("0.3", (D("0.1") + D("0.2")).GetValue());
		Assert.Equal("0.99", (D("1") - D("0.01")).GetValue());
		Assert.Equal("-5", (D("0") - D("5")).GetValue());
		Assert.Equal("3", (D("1.5") * D("2")).GetValue());
		// Trailing zeros do not matter: 1.0 equals 1 and 2.50 equals 2.5 with the same hash.
		Assert.True(D("1.0") == D("1") && D("2.50").Equals(D("2.5")));
		Assert.Equal(D("2.50").GetHashCode(), D("2.5").GetHashCode());
		Assert.True(D("10") > D("9.99") && D("0.1") < D("0.10001") && D("-1") < D("0"));
		Assert.True(!(D("2.0") > D("2")) && D("2.0") != D("2.01"));
		// long.MaxValue plus one is exact, so values are not held in a long.
		Assert.Equal("9223372036854775808", (D("9223372036854775807") + D("1")).GetValue());
		// 3.4E+38 × 10 gives 34 followed by 38 zeros, exactly.
		Assert.Equal("34" + new string('0', 38), (D("3.4E+38") * D("10")).GetValue());
		Assert.True(D("1E+30") > D(new string('9', 30)));
		// callers format floats with the current culture
		CultureInfo old = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		// A culture with comma decimals and dot groups makes float text read "12,5"; BigDecimal
		// must still give 12.5, and the culture is restored in finally.
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		try
		{
			CultureInfo.CurrentCulture = comma;
			Assert.Equal("12.5", D(12.5f.ToString()).GetValue());
			Assert.Equal("1230000000", D(1.23e9f.ToString()).GetValue());
		}
		finally
		{
			CultureInfo.CurrentCulture = old;
		}
	}

	[Fact]
	public void GemsSpendAsWholeNumbersAndEveryGemChangeRefreshes()
	{
		GameHost.Reset();
		int refreshes = 0;
		EventMgr.Register(EventId.MoneyChangedEvent, () => refreshes++);
		// Setting Gem refreshes once; a failed spend of 6 keeps 5 gems and adds no refresh.
		GameHost.Data.Gem = 5;
		Assert.Equal(1, refreshes);
		Assert.False(CoinManager.instance.TryUseMoney(MontyType.gem, D("6")));
		Assert.Equal(5, GameHost.Data.Gem);
		Assert.Equal(1, refreshes);
		Assert.True(CoinManager.instance.IsEnoughToBuy(MontyType.gem, D("5")));
		Assert.True(CoinManager.instance.TryUseMoney(MontyType.gem, D("5")));
		Assert.Equal(0, GameHost.Data.Gem);
		// The check does not refresh; the successful spend brings the count to 3.
		Assert.Equal(3, refreshes);
	}

	[Fact]
	public void AddCoinTakesExponentFloatsAndOpensTheMissionOnlyAboveItsGoal()
	{
		GameHost.Reset();
		int refreshes = 0;
		List<bool> missions = new List<bool>();
		EventMgr.Register(EventId.MoneyChangedEvent, () => refreshes++);
		EventMgr.Register<bool>((int)EventType.IsOpenMission, b => missions.Add(b));
		// new player: room 2, so the goal is mission 3's golden (2000)
		CoinManager.instance.AddCoin(2000f);
		// Exactly the goal does not open the mission; the smallest float above it opens it once.
		Assert.Equal("2000", GameHost.Data.TotalCoin.GetValue());
		Assert.Empty(missions);
		Assert.False(CoinManager.instance.CheckIsMissionComplete());
		CoinManager.instance.AddCoin(1e-5f);
		Assert.Equal("2000.00001", GameHost.Data.TotalCoin.GetValue());
		Assert.Equal(new[] { true }, missions);
		CoinManager.instance.AddCoin(1.23e9f);
		Assert.Equal("1230002000.00001", GameHost.Data.TotalCoin.GetValue());
		// Three AddCoin calls, three refreshes.
		Assert.Equal(3, refreshes);

		// With room 4 current even 3.4E+38 coins do not complete; room 3 does.
		GameHost.Data.CurRoomId = 4;
		GameHost.Data.TotalCoin = D("3.4E+38");
		Assert.False(CoinManager.instance.CheckIsMissionComplete());
		GameHost.Data.CurRoomId = 3;
		Assert.True(CoinManager.instance.CheckIsMissionComplete());
	}

	[Fact]
	public void TaskRedDotFollowsConditionsAndClaimingOpensTheChildTask()
	{
		GameHost.Reset();
		List<bool> red = new List<bool>();
		EventMgr.Register<bool>((int)MyEventType.FlushTaskRed, b => red.Add(b));
		List<string> cur = TaskManager.instance.GetCurTasks();
		// GetCurTasks hands back the stored list itself.
		Assert.Same(cur, GameHost.Data.CurTasks);
		Assert.Contains("2001", cur);
		Assert.Contains("1001", cur);
		Assert.DoesNotContain("2002", cur);
		Assert.Contains("2001", TaskManager.instance.GetCurTasksByType(TaskType.task));
		Assert.DoesNotContain("1001", TaskManager.instance.GetCurTasksByType(TaskType.task));
		Assert.Contains("1001", TaskManager.instance.GetCurTasksByType(TaskType.achievement));

		TaskManager.instance.TaskGetReward("2001");
		Assert.DoesNotContain("2001", GameHost.Data.CurTasks);
		Assert.Contains("2002", GameHost.Data.CurTasks);
		// Claiming 2001 swaps in its child 2002, so the count is unchanged.
		Assert.Equal(cur.Count, TaskManager.instance.GetCurTasks().Count);

		// 2015: room 2's price level 25; 2034: room 3's, not open yet
		GameHost.Data.CurTasks = new List<string> { "2015", "2034" };
		TaskManager.instance.CheckRed();
		GameHost.Data.RoomDatas[1].main_price_lv = 25;
		TaskManager.instance.CheckRed();
		GameHost.Data.CurTasks = new List<string> { "2034" };
		TaskManager.instance.CheckRed();
		GameHost.Data.CurTasks = new List<string>();
		TaskManager.instance.CheckRed();
		// One red value per CheckRed: 2015 unmet, met, only 2034, then empty.
		Assert.Equal(new[] { false, true, false, false }, red);
		// an emptied list is rebuilt from the chain heads
		Assert.Contains("2001", TaskManager.instance.GetCurTasks());
	}

	[Fact]
	public void CardDrawsGiveDecorationOrStaffChipsAndVisitorsComeFromStarterCards()
	{
		GameHost.Reset();
		CardManager.instance.Init();
		List<string> drawn = new List<string>();
		for (int i = 0; i < 200; i++)
		{
			drawn.Add(CardManager.instance.GetCustomerCardWithLottery());
		}
		// Every draw is a key from 1001 to 1017.
		Assert.All(drawn, k => Assert.InRange(int.Parse(k), 1001, 1017));
		List<CardStruct> cards = GameHost.Data.CustomerCards;
		// Eight default cards plus one per distinct drawn key; each drawn card's chips equal how
		// often it was drawn, and GetCardNum counts only these.
		Assert.Equal(8 + drawn.Distinct().Count(), cards.Count);
		foreach (string key in drawn.Distinct())
		{
			CardStruct card = cards.Single(c => c.Id.ToString() == key);
			Assert.False(card.IsDefault);
			Assert.Equal(drawn.Count(k => k == key), card.Exp);
		}
		Assert.Equal(drawn.Distinct().Count(), CardManager.instance.GetCardNum());
		for (int i = 0; i < 100; i++)
		{
			// Visitors come from the starter cards, ids 1 to 8.
			Assert.InRange(CardManager.instance.GetRandomCustomerId(), 1, 8);
		}
	}

	[Fact]
	public void CardLevelsUpOnlyWhenChipsSufficeAndStopsAtMax()
	{
		GameHost.Reset();
		CardStruct low = new CardStruct { Id = 1001, Level = 1, Exp = 1 };
		CardStruct max = new CardStruct { Id = 1003, Level = 5, Exp = 9 };
		GameHost.Data.CustomerCards = new List<CardStruct> { low, max };
		// chip_levelup_need_num "1,2,3,4,5": level 1 reads entry 1
		Assert.False(CardManager.instance.IsCollectCardAllById(1001));
		// One chip at level 1 is not enough; with three, level 2 costs two and one remains.
		Assert.Equal((1, 1), (low.Level, low.Exp));
		low.Exp = 3;
		Assert.True(CardManager.instance.IsCollectCardAllById(1001));
		Assert.Equal((2, 1), (low.Level, low.Exp));
		// at level_max the chips stay
		Assert.False(CardManager.instance.IsCollectCardAllById(1003));
		Assert.Equal((5, 9), (max.Level, max.Exp));
	}

	[Fact]
	public void IncomeReadsTheRoomsPriceRowAndDoublesWhileThePaperSkillRuns()
	{
		GameHost.Reset();
		// Price level 3 reads row 1003 for room 1; room 3 at level 2 reads row 1002.
		GameHost.Data.RoomDatas[0].main_price_lv = 3;
		GameHost.Data.RoomDatas.Add(new RoomData { id = "3", main_carrierNum_lv = 2, main_price_lv = 2, main_speed_lv = 1 });
		float room1 = MainPriceTemplate.Tem("1003").room01_price;
		float room3 = MainPriceTemplate.Tem("1002").room03_price;
		Assert.True(room1 > 0 && room3 > room1);
		Assert.Equal(room1, CardManager.instance.GetTotalIncome(1));
		Assert.Equal(room3, CardManager.instance.GetTotalIncome(3));
		// The paper skill doubles room 3's income; 61 s later it is back to normal.
		GameHost.Data.UserSkill_paper();
		Assert.Equal(room3 * 2, CardManager.instance.GetTotalIncome(3));
		GameHost.Wait(61f);
		Assert.Equal(room3, CardManager.instance.GetTotalIncome(3));
		// the shop's rate: each room's income per visitor times its machines over the play time
		double rate = (room1 + CardManager.instance.GetTotalIncome(2) + 2 * room3) / GameHost.Data.FinalSpeedTime;
		Assert.Equal(rate, CardManager.instance.GetIncomeSec(), 3);
		// The offline reward is the rate times the seconds, floored, e.g. 3600 s gives
		// Math.Floor(rate × 3600); zero seconds gives "0".
		Assert.Equal(Math.Floor(rate * 3600).ToString(), CardManager.instance.GetOfflineRewardByTime(3600).GetValue());
		Assert.Equal("0", CardManager.instance.GetOfflineRewardByTime(0).GetValue());
	}

	private sealed class Listener : MonoBehaviour
	{
		/// <summary>
		/// Counts how often On ran, to show a destroyed target is skipped.
		/// </summary>
		public int calls;
		public void On() { calls++; }
	}

	[Fact]
	public void EventMgrMatchesShapesOnceEachAndSkipsRemovedOrDestroyedListeners()
	{
		GameHost.Reset();
		const int id = 9001;
		List<string> log = new List<string>();
		Action plain = () => log.Add("plain");
		Action<int> one = n => log.Add("one" + n);
		EventMgr.Register(id, plain);
		// Registering plain twice runs it once; Notify reaches only listeners of the same shape,
		// so the string and two-int calls reach none.
		EventMgr.Register(id, plain);
		EventMgr.Register<int>(id, one);
		EventMgr.Notify(id);
		EventMgr.Notify<int>(id, 7);
		EventMgr.Notify<string>(id, "x");
		EventMgr.Notify<int, int>(id, 1, 2);
		Assert.Equal(new[] { "plain", "one7" }, log);

		// a listener that removes itself and a later one during Notify
		log.Clear();
		Action later = () => log.Add("later");
		Action first = null;
		// first removes itself and later during the first Notify: later does not run then, plain
		// does, and the second Notify runs plain alone.
		first = () => { log.Add("first"); EventMgr.Unregister(id, first); EventMgr.Unregister(id, later); };
		EventMgr.Unregister(id, plain);
		EventMgr.Register(id, first);
		EventMgr.Register(id, later);
		EventMgr.Register(id, plain);
		EventMgr.Notify(id);
		EventMgr.Notify(id);
		Assert.Equal(new[] { "first", "plain", "plain" }, log);

		// a throwing listener does not stop the rest; a destroyed target is skipped
		Listener listener = new GameObject("listener").AddComponent<Listener>();
		// Registered ahead of listener.On, the throwing listener must not keep it from running.
		EventMgr.Register(id, (Action)(() => throw new InvalidOperationException()));
		EventMgr.Register(id, listener.On);
		EventMgr.Notify(id);
		Assert.Equal(1, listener.calls);
		UnityEngine.Object.DestroyImmediate(listener.gameObject);
		EventMgr.Notify(id);
		Assert.Equal(1, listener.calls);
		// Two more Notify calls added a "plain" each: three entries plus two gives 5.
		Assert.Equal(5, log.Count);
	}

	[Fact]
	public void LocalizationFallsBackToChineseAndKeepsTheChosenLanguage()
	{
		GameHost.Reset();
		StringTemplate row = new StringTemplate { key = "99001", chinese = "中文", english = "English" };
		// A test row put into the string table; the label is bound to its key.
		StringTemplate.Dic()[row.key] = row;
		LocalizationText text = new GameObject("label").AddComponent<LocalizationText>();
		text.key = row.key;
		Assert.Equal("设施升级", Localization.Get("1001"));
		Assert.Equal("中文", Localization.Get("99001"));
		Localization.SwitchLanguage("en");
		// Switching language relabels the existing LocalizationText; row 1001 still reads its
		// Chinese text, and an unknown key comes back unchanged.
		Assert.Equal("English", text.text);
		Assert.Equal("设施升级", Localization.Get("1001"));
		Assert.Equal("nokey", Localization.Get("nokey"));
		// Resetting while keeping the data keeps English chosen.
		GameHost.Reset(keepData: true);
		Assert.Equal("English", Localization.Get("99001"));
		Localization.SwitchLanguage("ch");
		Assert.Equal("中文", Localization.Get("99001"));
	}

	[Fact]
	public void MoneyTextShortensByThousandsAndTruncatesToTwoDecimals()
	{
		GameHost.Reset();
		Assert.Equal("999", UnitConversion.StringDisplay("999"));
		Assert.Equal("12.5", UnitConversion.StringDisplay("12.5"));
		Assert.Equal("1K", UnitConversion.StringDisplay("1000"));
		// Values are cut, not rounded, to two decimals: 1999.99 shows 1.99K and 1234567 shows
		// 1.23M.
		Assert.Equal("1.99K", UnitConversion.StringDisplay("1999.99"));
		Assert.Equal("1.23M", UnitConversion.StringDisplay("1234567"));
		Assert.Equal("15M", UnitConversion.StringDisplay("1.5E+07"));
		Assert.Equal("1.23B", UnitConversion.ConvertString(1.23e9f.ToString()));
		Assert.Equal("999T", UnitConversion.StringDisplay("9.99E+14"));
		Assert.Equal("1aa", UnitConversion.StringDisplay("1E+15"));
		Assert.Equal("340ah", UnitConversion.StringDisplay("3.4E+38"));
		Assert.Equal("-1.23K", UnitConversion.StringDisplay("-1234"));
		// Below 0.01 the text is "0".
		Assert.Equal("0", UnitConversion.StringDisplay("0.001"));
	}
}
