/*
 * End-to-end tests that boot the game through GameHost.Launch, drive it with Player.Step,
 * Player.Click and GameHost.Wait, and read state from GameHost.Data, UIMgr panels and the text at
 * scene paths. The save is a JSON string in PlayerPrefs. RestartAway edits that string to fake
 * time spent away, then relaunches with keepData so the offline logic sees the gap. Tap fails the
 * test when a click is not taken, and it advances one frame so the click's handlers have run
 * before the next assertion.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The start, the income loop, the top bar, offline reward and manager, tips, ads and the back key,
/// through GameLaunch on the stand-in.
/// </summary>
public class FlowTests
{
	/// <summary>
	/// PlayerPrefs key of the JSON save that RestartAway edits and SavedGem reads.
	/// </summary>
	const string Save = "UserData";

	static void Tap(string path)
	{
		Assert.True(Player.Click(GameHost.Find(path)), "click not taken: " + path);
		Player.Step(GameHost.Frame);
	}

	static string Coins { get { return GameHost.Data.TotalCoin.GetValue(); } }

	static string Plus(string coins, double n)
	{
		// The result is compared with Coins as text, for example "100" plus 36000 gives "36100".
		return (double.Parse(coins) + n).ToString();
	}

	/// <summary>Quits (saves), moves the saved leave time minutes back and starts again on that save.</summary>
	static void RestartAway(double minutes)
	{
		Player.Quit();
		JsonNode save = JsonNode.Parse(PlayerPrefs.GetString(Save));
		// Moves the leave time back, for example 30 minutes from now. The relaunch then treats
		// that span as offline time and opens UIOfflineRewardPanel.
		save["LastLeaveTicks"] = DateTime.Now.AddMinutes(-minutes).Ticks;
		PlayerPrefs.SetString(Save, save.ToJsonString());
		PlayerPrefs.Save();
		GameHost.Launch(keepData: true);
	}

	static int SavedGem()
	{
		return JsonDocument.Parse(PlayerPrefs.GetString(Save)).RootElement.GetProperty("Gem").GetInt32();
	}

	static void WaitFirstVisitorGone()
	{
		// At most 120 waits of 0.5 s, so a visitor gets 60 s of game time to finish.
		for (int i = 0; i < 120 && GameHost.Data.GoneCustomerCount == 0; i++)
			GameHost.Wait(0.5f);
		Assert.True(GameHost.Data.GoneCustomerCount > 0, "no visitor finished");
	}

	[Fact]
	public void StartOpensTheMainPanelsAutosavesAndSavesOnPauseAndQuit()
	{
		GameHost.Launch();
		Assert.NotNull(UIMgr.GetPanel<UIMainPanel>());
		Assert.NotNull(UIMgr.GetPanel<UITopSubPanel>());
		Assert.NotNull(UIMgr.GetPanel<UIHudPanel>());
		Assert.Null(UIMgr.GetPanel<UIOfflineRewardPanel>());

		GameHost.Data.Gem = 3;
		// The autosave has not fired at 9.5 s but has by 10.5 s. The next 10 s carries the later
		// gem value of 5, and Pause saves at once without waiting.
		GameHost.Wait(9.5f);
		Assert.Equal("", PlayerPrefs.GetString(Save));
		GameHost.Wait(1f);
		Assert.Equal(3, SavedGem());
		GameHost.Data.Gem = 5;
		GameHost.Wait(10f);
		Assert.Equal(5, SavedGem());

		GameHost.Data.Gem = 4;
		Player.Pause();
		Assert.Equal(4, SavedGem());

		Player.Resume();
		CoinManager.instance.AddCoin(1234);
		string coins = Coins;
		Player.Quit();
		GameHost.Launch(keepData: true);
		Assert.Equal(coins, Coins);
		Assert.Equal(4, GameHost.Data.Gem);
		Assert.NotNull(UIMgr.GetPanel<UIOfflineRewardPanel>());
	}

	[Fact]
	public void VisitorsPayAtReceptionAndInTheRoomAndTheHudShowsIt()
	{
		GameHost.Launch();
		GameHost.Wait(60);
		UserDataManager data = GameHost.Data;
		float reception = CardManager.instance.GetTotalIncome(1), wash = CardManager.instance.GetTotalIncome(2);
		int gone = data.GoneCustomerCount;
		Assert.True(gone > 0);
		// Coins equal gone × wash plus the number of reception payments × reception, so solving
		// for payments must give a whole number. For example, reception 10, wash 20, 2 visitors
		// gone and 100 coins give (100 − 40) / 10 = 6.
		double pays = (double.Parse(Coins) - gone * wash) / reception;
		Assert.Equal(Math.Round(pays), pays, 3);
		Assert.True(pays >= gone, "fewer payments than visits");

		UIHudPanel hud = UIMgr.GetPanel<UIHudPanel>();
		var numbers = new HashSet<string>();
		for (int i = 0; i < hud.ParentNumber.childCount; i++)
			numbers.Add(hud.ParentNumber.GetChild(i).GetComponent<Text>().text);
		// Exactly one distinct floating label per income source is expected, each formatted like
		// the top bar.
		Assert.Equal(new HashSet<string> { "+" + UnitConversion.StringDisplay(reception.ToString()), "+" + UnitConversion.StringDisplay(wash.ToString()) }, numbers);
		Assert.True(hud.Parent.childCount > 0);
		Assert.NotNull(hud.Parent.GetChild(0).GetComponent<HudSchedule>());
	}

	[Fact]
	public void TopBarFollowsMoneyChangesAndShowsGemGain()
	{
		GameHost.Launch();
		Assert.Equal("0", GameHost.Text("UITopSubPanel/Offset/Coin/TotalCoin"));
		GameHost.Data.Gem = 12;
		Assert.Equal("12", GameHost.Text("UITopSubPanel/Offset/Gem/TotalGem"));
		CoinManager.instance.AddCoin("1234567");
		Assert.Equal("1.23M", GameHost.Text("UITopSubPanel/Offset/Coin/TotalCoin"));
		Assert.True(CoinManager.instance.TryUseMoney(MontyType.coin, new BigDecimal("234567")));
		Assert.Equal("1M", GameHost.Text("UITopSubPanel/Offset/Coin/TotalCoin"));

		EventMgr.Notify(EventId.ShowMoney, 2, 5);
		Assert.True(GameHost.Find("UITopSubPanel/Offset/Gem/Fx_diamond_1").activeSelf);
		Assert.Equal("+5", GameHost.Text("UITopSubPanel/Offset/Gem/Fx_diamond_1/AddGem"));
	}

	[Fact]
	public void OfflineRewardPaysOnceTwiceForGemsAndThriceForAVideoUpToTheCap()
	{
		GameHost.Launch();
		GameHost.Wait(1);
		GameHost.Data.Gem = 25;
		RestartAway(30);
		// 30 minutes away gives 4.5K, which is 150 coins a minute.
		Assert.Equal("4.5K", GameHost.Text("UIOfflineRewardPanel/TextGetCoin"));
		Assert.Equal("最多2小时0分钟", GameHost.Text("UIOfflineRewardPanel/TextMaxTime"));
		string coins = Coins;
		Tap("UIOfflineRewardPanel/BtnClose");
		Assert.Null(UIMgr.GetPanel<UIOfflineRewardPanel>());
		Assert.InRange(double.Parse(Coins) - double.Parse(coins), 4500, 4502);

		RestartAway(180);
		// 180 minutes is cut to the 2-hour cap, so the reward is 120 × 150 = 18K.
		Assert.Equal("你的宠物店已经开发了2小时0分钟0秒", GameHost.Text("UIOfflineRewardPanel/TextOffLineTime"));
		Assert.Equal("18K", GameHost.Text("UIOfflineRewardPanel/TextGetCoin"));
		coins = Coins;
		// BtnGet pays double (36,000) and costs gems: 25 falls to 5.
		Tap("UIOfflineRewardPanel/BtnGet");
		Assert.Equal(Plus(coins, 36000), Coins);
		Assert.Equal(5, GameHost.Data.Gem);
		Assert.Null(UIMgr.GetPanel<UIOfflineRewardPanel>());

		RestartAway(180);
		coins = Coins;
		Tap("UIOfflineRewardPanel/BtnGet");
		// With only 5 gems left, BtnGet pays nothing and the panel stays open; the video button
		// then pays triple (54,000).
		Assert.Equal(coins, Coins);
		Assert.NotNull(UIMgr.GetPanel<UIOfflineRewardPanel>());
		int ads = GameHost.Data.Condition_rewardAd_num;
		Tap("UIOfflineRewardPanel/BtnGetAD");
		Assert.Equal(Plus(coins, 54000), Coins);
		Assert.Equal(ads + 1, GameHost.Data.Condition_rewardAd_num);
		Assert.Null(UIMgr.GetPanel<UIOfflineRewardPanel>());
	}

	[Fact]
	public void OfflineManagerIsHiredAndLevelledWithGemsAndRaisesTheCap()
	{
		GameHost.Launch();
		// The offline button stays hidden until the first visitor has finished.
		Assert.False(GameHost.Find("UIMainPanel/BtnOffLine").activeSelf);
		WaitFirstVisitorGone();
		Tap("UIMainPanel/BtnOffLine");
		Assert.Equal("50", GameHost.Text("UIOfflineManager/BtnBuy/TextNeedGem"));
		Assert.Equal("2小时0分钟离线收入", GameHost.Text("UIOfflineManager/TextTime"));
		// The fresh game has too few gems for the 50-gem price, so nothing is hired.
		Tap("UIOfflineManager/BtnBuy");
		Assert.False(GameHost.Data.IsHireManager);
		Assert.Equal(0, GameHost.Data.HireManagerLv);

		Tap("UIOfflineManager/BtnClose");
		GameHost.Data.Gem = 200;
		Tap("UIMainPanel/BtnOffLine");
		Tap("UIOfflineManager/BtnBuy");
		Assert.True(GameHost.Data.IsHireManager);
		Assert.Equal(1, GameHost.Data.HireManagerLv);
		// 200 − 50 = 150; level 2 then costs 70, leaving 80.
		Assert.Equal(150, GameHost.Data.Gem);
		Assert.Equal("50", AppsFlyerSDK.AppsFlyer.SentEvents.FindLast(e => e.Name == "useDiamond").Values["amount"]);
		Assert.Equal("LV.1", GameHost.Text("UIOfflineManager/TextLv"));
		Assert.Equal("70", GameHost.Text("UIOfflineManager/BtnBuy/TextNeedGem"));
		Assert.Equal("2小时16分钟离线收入", GameHost.Text("UIOfflineManager/TextTime"));
		Tap("UIOfflineManager/BtnBuy");
		Assert.Equal(2, GameHost.Data.HireManagerLv);
		Assert.Equal(80, GameHost.Data.Gem);

		RestartAway(600);
		Assert.False(GameHost.Find("UIOfflineRewardPanel/BtnGetManager").activeSelf);
		// This matches 150 coins a minute over 152 minutes, which is 2 hours plus 16 minutes for
		// each of the two levels.
		Assert.Equal("22.8K", GameHost.Text("UIOfflineRewardPanel/TextGetCoin"));
	}

	[Fact]
	public void TipFloatsUpAndClosesItself()
	{
		GameHost.Launch();
		UIMgr.OpenPanel<UITipsPanel>(UILevel.Forward, new UITipsPanelData { contentString = "hello" });
		Assert.Equal("hello", GameHost.Text("UITipsPanel/Tips/Content"));
		Transform tips = GameHost.Find("UITipsPanel/Tips").transform;
		GameHost.Wait(0.6f);
		// After 0.6 s the tip has risen part way. By 1.3 s the panel is closed and its object is
		// gone from the scene.
		Assert.InRange(tips.localPosition.y, 15f, 25f);
		GameHost.Wait(0.7f);
		Assert.Null(UIMgr.GetPanel<UITipsPanel>());
		Assert.Null(GameHost.Find("UITipsPanel"));
	}

	[Fact]
	public void InterstitialPausesTheGameAndCoolsDownAndRewardedVideosAreCounted()
	{
		GameHost.Launch();
		Player.Step(GameHost.Frame);
		// The cooldown clock runs on real time: start it 40 s ago instead of sleeping.
		typeof(GameTimer).GetField("m_start", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(AdsManager.Time_Last_InsertAds, DateTime.UtcNow.AddSeconds(-40));
		int closed = 0;
		// closed counts calls of the close callback, which must run exactly once.
		Assert.True(AdsManager.ShowInterstitialAds(EInserType.FromBack, () => closed++));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AdsManager.IsPlayingInterstitialVideo);
		float time = Time.time;
		// While timeScale is 0, Time.time stays still for that frame. The ad ends in the same
		// frame, which restores timeScale 1 and calls back.
		Player.Step(GameHost.Frame);
		Assert.Equal(time, Time.time);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, closed);
		Assert.False(AdsManager.IsPlayingInterstitialVideo);
		// A second interstitial right after the first is refused by the cooldown, and its callback
		// never runs.
		Assert.False(AdsManager.ShowInterstitialAds(EInserType.FromBack, () => closed++));
		Player.Step(GameHost.Frame);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, closed);

		bool? watched = null;
		int ads = GameHost.Data.Condition_rewardAd_num;
		Assert.True(AdsManager.ShowRewardAds(ERewardVideoType.getCoin, ok => watched = ok));
		// The rewarded result arrives on the next frame, reports watched, and increments the
		// rewarded-ad counter.
		Player.Step(GameHost.Frame);
		Assert.True(watched);
		Assert.Equal(ads + 1, GameHost.Data.Condition_rewardAd_num);
	}

	[Fact]
	public void BackKeyIsPassedToTheNativeLayer()
	{
		GameHost.Launch();
		Input.SetKey(KeyCode.Escape, true);
		// While Escape is held, no action reaches WJUtils. Releasing it on the next frame records
		// action code 16.
		Player.Step(GameHost.Frame);
		Assert.Equal(0, WJUtils.LastAction);
		Input.SetKey(KeyCode.Escape, false);
		Player.Step(GameHost.Frame);
		Assert.Equal(16, WJUtils.LastAction);
	}
}
