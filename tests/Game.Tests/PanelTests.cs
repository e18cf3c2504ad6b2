/*
 * Checks the side panels the player reaches from the main screen: tasks, cards, the prize egg, the
 * welfare spin, settings and the tutorial guide. Start here resets, lets a test change
 * UserDataManager before GameLaunch is added, then runs 0.1 s, so setup must happen before launch
 * reads the data. Helpers poll for a condition frame by frame, find list rows by their progress
 * text, look up owned cards and read the guide text. Tests click through Player and assert on
 * data, panels and map objects, registering EventMgr listeners where the guide's triggers are
 * counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The side panels as the player reaches them from the main screen: tasks, cards, the prize machine,
/// the welfare spin, settings and the tutorial.
/// </summary>
public class PanelTests
{
	/// <summary>Like GameHost.Launch, with save data set up before GameLaunch reads it.</summary>
	static void Start(Action<UserDataManager> setup, bool keepData = false)
	{
		GameHost.Reset(keepData);
		// Runs before GameLaunch exists, so launch reads the edited data; null setup leaves the
		// data as Reset left it.
		setup?.Invoke(GameHost.Data);
		new GameObject("GameLaunch").AddComponent<GameLaunch>();
		GameHost.Wait(0.1f);
	}

	static void Wait(Func<bool> done, float max)
	{
		// Steps one frame at a time until done() holds or max seconds pass, e.g. max 3 gives about
		// 90 frames, then asserts with the wait in the message.
		for (float t = 0; !done() && t < max; t += GameHost.Frame)
			Player.Step(GameHost.Frame);
		Assert.True(done(), "waited " + max + " s");
	}

	static bool Active(string path)
	{
		GameObject go = GameHost.Find(path);
		// Unlike GrowTests.Active, a missing path gives false, and a hidden parent counts as
		// hidden.
		return go != null && go.activeInHierarchy;
	}

	/// <summary>Clicks without the frame after, so visitors paying meanwhile do not blur the sums.</summary>
	static void Tap(Transform t)
	{
		// Player.Click reports whether the object took the click; no frame is stepped after it.
		Assert.True(Player.Click(t.gameObject), "not clickable: " + t.name);
	}

	static GameObject Map()
	{
		Transform t = Camera.main.transform;
		while (t.parent != null)
			t = t.parent;
		return t.gameObject;
	}

	/// <summary>The shown rows of a list whose "Slider/Num" reads num.</summary>
	static Transform Row(string list, string num)
	{
		Transform content = GameHost.Find(list).transform;
		// The first active row whose Slider/Num text equals num, e.g. "25/25"; null when none
		// matches.
		return Enumerable.Range(0, content.childCount).Select(content.GetChild)
			.FirstOrDefault(r => r.gameObject.activeSelf && r.Find("Slider/Num").GetComponent<Text>().text == num);
	}

	static CardStruct Card(int id)
	{
		// The owned card with that id, or null when it is not in CustomerCards.
		return GameHost.Data.CustomerCards.FirstOrDefault(c => c.Id == id);
	}

	static string Guide()
	{
		// The guide row's text while the guide panel is open, else null.
		return UIMgr.GetPanel<UIGameGuidePanel>() == null ? null : GameHost.Text("UIGameGuidePanel/Frame/TextDes");
	}

	[Fact]
	public void TaskClaimsPayTheirRewardAndTheRedDotFollows()
	{
		// Reception price level 25 meets coin task 2001 (1315 coins); achievement 1025 (two rooms, 50 gems) is met from the start.
		Start(d => { d.IsOpenGuide = false; d.RoomDatas[0].main_price_lv = 25; });
		Assert.True(Active("UIMainPanel/BtnTask/Red"));
		GameHost.Click("UIMainPanel/BtnTask");
		Transform coinRow = Row("UITaskPanel/Content1", "25/25");
		Assert.Equal(Localization.Get("2001"), coinRow.Find("NameBg/Name").GetComponent<Text>().text);
		// The idle task reads 1/3 and is not done, so claiming it leaves the coins unchanged.
		Transform idle = Row("UITaskPanel/Content1", "1/3");

		BigDecimal coins = GameHost.Data.TotalCoin;
		Tap(idle.Find("BtnGet"));
		Assert.Equal(coins.GetValue(), GameHost.Data.TotalCoin.GetValue());
		Tap(coinRow.Find("BtnGet"));
		Assert.Equal((coins + new BigDecimal("1315")).GetValue(), GameHost.Data.TotalCoin.GetValue());
		// The coin effect appears only after a frame.
		Player.Step(GameHost.Frame);
		Assert.True(Active("UITopSubPanel/Offset/Coin/Fx_money2_1"));
		// 2001 gives way to 2002 (level 50); 1025 is still claimable, so the dot stays on.
		Assert.NotNull(Row("UITaskPanel/Content1", "25/50"));
		Assert.True(Active("UIMainPanel/BtnTask/Red"));

		// The gem achievement reads 1/1; claiming it pays 50 gems and shows +50, and with nothing
		// left to claim the dot goes off.
		Transform gemRow = Row("UITaskPanel/Content2", "1/1");
		Tap(gemRow.Find("BtnGet"));
		Player.Step(GameHost.Frame);
		Assert.Equal(50, GameHost.Data.Gem);
		Assert.Equal("+50", GameHost.Text("UITopSubPanel/Offset/Gem/Fx_diamond_1/AddGem"));
		Assert.False(Active("UIMainPanel/BtnTask/Red"));
		GameHost.Click("UITaskPanel/BtnClose");
		Assert.Null(UIMgr.GetPanel<UITaskPanel>());
	}

	[Fact]
	public void CardPanelListsTheSeventeenCardsOwnedOrGreyAndClearsTheCardRedDot()
	{
		Start(d => { d.IsOpenGuide = false; d.CustomerCards.Add(new CardStruct { Id = 1003, Level = 2, Exp = 1 }); d.CustomerCards.Add(new CardStruct { Id = 1002, Level = 1 }); });
		// the owned receptionist card's model stands at the counter, playing
		Transform staff = Map().transform.Find("Entrance/PayRoom").GetChild(0).Find("ModelPos").GetChild(0).Find("People");
		Assert.Equal(1, staff.childCount);
		Assert.Equal("idle", staff.GetChild(0).GetComponent<Animator>().CurrentState);
		// The card dot is switched on by event; opening the card panel turns it off.
		EventMgr.Notify((int)MyEventType.FlushCardRed, true);
		Assert.True(Active("UIMainPanel/BtnCard/Red"));
		GameHost.Click("UIMainPanel/BtnCard");
		Assert.False(Active("UIMainPanel/BtnCard/Red"));

		// One card per slot, 1001..1017 in order; 1003 is owned, the rest are grey.
		Transform content = GameHost.Find("UICardPanel/Content").transform;
		// Each slot's first child is the card view; names must read keys 6001 to 6017 in slot
		// order.
		Transform[] cards = Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetChild(0)).ToArray();
		Assert.Equal(Enumerable.Range(6001, 17).Select(k => Localization.Get(k.ToString())), cards.Select(c => c.Find("Name").GetComponent<Text>().text));
		Transform owned = cards[2], grey = cards[0];
		// Card 1003 sits in slot index 2; level 2 with one chip shows 1/3, and an owned icon has
		// no material.
		Assert.Equal("2", owned.Find("CurLevelBg/CurLevel").GetComponent<Text>().text);
		Assert.Equal("1/3", owned.Find("Slider_ShowCard/CurNum").GetComponent<Text>().text);
		Assert.Null(owned.Find("Frame/Icon").GetComponent<Image>().material);
		Assert.Equal("0/1", grey.Find("Slider_ShowCard/CurNum").GetComponent<Text>().text);
		Assert.NotNull(grey.Find("Frame/Icon").GetComponent<Image>().material);
	}

	[Fact]
	public void EggDrawsACardShowsItOnTheMapAndLevelsItWithTheSecondChip()
	{
		Start(d => d.IsOpenGuide = false);
		GameObject map = Map();
		// Names of every transform under the map, compared before and after each draw to see what
		// appeared.
		Func<HashSet<string>> shown = () => new HashSet<string>(map.GetComponentsInChildren<Transform>().Select(c => c.name));
		bool decoShown = false, levelled = false;
		// Draws up to 40 times until both a new decoration and a level-up have been seen.
		for (int i = 0; i < 40 && !(decoShown && levelled); i++)
		{
			HashSet<string> before = shown();
			GameHost.Click("UIMainPanel/BtnEgg");
			Assert.NotNull(UIMgr.GetPanel<UIEggPanel>());
			// The egg panel gives way to the gift panel within 3 s.
			Wait(() => UIMgr.GetPanel<UIGetGiftPanel>() != null, 3);
			Assert.Null(UIMgr.GetPanel<UIEggPanel>());
			int key = UIMgr.GetPanel<UIGetGiftPanel>().mData.cardKey;
			FluidTemplate t = FluidTemplate.Tem(key.ToString());
			CardStruct card = Card(key);
			Assert.Equal(Localization.Get(t.name.ToString()), GameHost.Text("UIGetGiftPanel/TextName"));
			Assert.Equal("碎片+1", GameHost.Text("UIGetGiftPanel/TextChip"));
			Assert.True(Active("UIMainPanel/BtnCard/Red"));
			HashSet<string> after = shown();
			if (Active("UIGetGiftPanel/TextNew"))
			{
				// First chip: a new level-1 card; a decoration appears on the map (1004 replaces the old floor),
				// the receptionist or nurse (open rooms 1 and 2) becomes the card's model.
				Assert.Equal((1, 1), (card.Level, card.Exp));
				// Complex models are instantiated, so their object names carry "(Clone)".
				string model = t.isComplex == 0 ? t.model_name : t.model_name + "(Clone)";
				decoShown |= t.isComplex == 0;
				if (t.isComplex == 0 || key == 1002 || key == 1005)
					Assert.True(!before.Contains(model) && after.Contains(model), model);
				// floor_old is present exactly while card 1004 is not owned.
				Assert.Equal(Card(1004) == null, after.Contains("floor_old"));
			}
			else if (card.Level == 2)
			{
				// Second chip: level 1 needs 2 chips, so the card reaches level 2.
				levelled = true;
				Assert.Equal(0, card.Exp);
			}
			GameHost.Click("UIGetGiftPanel/BtnClose");
			Assert.Null(UIMgr.GetPanel<UIGetGiftPanel>());
		}
		Assert.True(decoShown && levelled);
	}

	[Fact]
	public void WelfareSpinAfterTheVideoPaysTheGemsTheReelsStopAt()
	{
		Start(d => { d.IsOpenGuide = false; d.IsOkGuideStep4 = true; });
		GameHost.Click("UIMainPanel/BtnWelfare");
		GameHost.Click("UIWelfarePanel/BtnAd");
		GameHost.Wait(3);
		int gems = GameHost.Data.Gem;
		Assert.Contains(gems, GiftTemplate.Lis().Select(g => g.item_num));
		Assert.Equal(1, GameHost.Data.Condition_rewardAd_num);
		int reels = 0;
		foreach (string line in new[] { "Line", "Line2", "Line3" })
			reels = reels * 10 + (int)(GameHost.Find("UIWelfarePanel/Reels/" + line).transform.localPosition.y / 250);
		Assert.Equal(gems, reels);
		// Three more seconds pay nothing more.
		GameHost.Wait(3);
		Assert.Equal(gems, GameHost.Data.Gem);

		// closed while the reels spin: the gems are paid at the close
		GameHost.Click("UIWelfarePanel/BtnAd");
		GameHost.Click("UIWelfarePanel/BtnClose");
		Assert.Null(UIMgr.GetPanel<UIWelfarePanel>());
		Assert.Contains(GameHost.Data.Gem - gems, GiftTemplate.Lis().Select(g => g.item_num));
	}

	[Fact]
	public void SettingsKeepSoundAndMusicSwitchLanguageOpenPrivacyAndHideDebug()
	{
		// The shared template row 2018 gets an English name; the finally block resets the field
		// even when an assertion fails.
		StringTemplate name = StringTemplate.Tem("2018");
		name.english = "Build the wash room";
		try
		{
			Start(null);
			GameHost.Click("UIMainPanel/BtnSetting");
			// Opening settings records the button sound.
			Assert.Equal("Common:sound_button", Common.LastSoundEffect);
			Assert.False(Active("UISettingPanel/Debug"));
			// Invoking the gem button while Debug is hidden gives no gems.
			UIMgr.GetPanel<UISettingPanel>().BtnGem.onClick.Invoke();
			Assert.Equal(0, GameHost.Data.Gem);
			GameHost.Click("UISettingPanel/BtnGreenMusic");
			GameHost.Click("UISettingPanel/BtnGreenSound");
			Assert.False(Voice.GetMusic());
			Assert.False(Voice.GetVoice());
			GameHost.Click("UISettingPanel/BtnPrivacyPolicy");
			Assert.Contains("/privacy/", WJUtils.LastOpenedURL);
			GameHost.Click("UISettingPanel/BtnEnglish");
			GameHost.Click("UISettingPanel/BtnClose");

			// Restarting keeps the save folder, so the sound, music and language choices come back
			// from it.
			Start(null, true);
			GameHost.Click("UIMainPanel/BtnSetting");
			// LastSoundEffect is null here, unlike the first opening.
			Assert.Null(Common.LastSoundEffect);
			Assert.True(Active("UISettingPanel/BtnRedMusic") && !Active("UISettingPanel/BtnGreenMusic"));
			Assert.True(Active("UISettingPanel/BtnRedSound") && !Active("UISettingPanel/BtnGreenSound"));
			GameHost.Click("UIMainPanel/BtnTask");
			// English, chosen before the restart, still applies, so task row 2018 shows the name
			// set above.
			Assert.Contains(GameHost.Find("UITaskPanel/Content2").GetComponentsInChildren<Text>(), x => x.text == "Build the wash room");
			GameHost.Click("UITaskPanel/BtnClose");
			GameHost.Click("UISettingPanel/BtnChinese");
			GameHost.Click("UIMainPanel/BtnTask");
			// Switching to Chinese relabels the reopened task list.
			Assert.Contains(GameHost.Find("UITaskPanel/Content2").GetComponentsInChildren<Text>(), x => x.text == name.chinese);
		}
		finally
		{
			name.english = "";
		}
	}

	[Fact]
	public void TutorialRunsFromTheFirstVisitorToThePiggyBank()
	{
		GameHost.Launch();
		List<int> triggers = new List<int>();
		// Guide triggers sent from now on are logged in order.
		EventMgr.Register<int>(GameEvent.GuideEvent, triggers.Add);
		Vector3 look = Camera.main.transform.forward;
		Assert.Equal(Localization.Get("8001"), Guide());
		GameHost.Click("UIGameGuidePanel/BtnMask");
		Assert.Equal(Localization.Get("8002"), Guide());
		GameHost.Click("UIGameGuidePanel/BtnMask");
		Assert.Null(Guide());
		// The first visitor arriving, paying and finishing play shows rows 3, 4 and 5.
		foreach (string row in new[] { "8003", "8004", "8005" })
		{
			// Each of the next rows must show within 60 s; row 8005 is left open for
			// SkipGuideRows.
			Wait(() => Guide() != null, 60);
			Assert.Equal(Localization.Get(row), Guide());
			if (row != "8005")
				GameHost.Click("UIGameGuidePanel/BtnMask");
		}
		Assert.True(Active("UIMainPanel/BtnGrowUp"));
		// Up to 16 mask clicks close the remaining rows.
		GameHost.SkipGuideRows(16);
		Assert.Null(UIMgr.GetPanel<UIGameGuidePanel>());
		// The guide leaves the camera looking where it did at launch.
		Assert.True((look - Camera.main.transform.forward).magnitude < 1e-4f);
		Assert.Equal(new[] { 2, 3, 4 }, triggers);
		Assert.False(GameHost.Data.IsOpenGuide);
		Assert.True(GameHost.Data.IsOpenLannes);
		Transform pig = Map().GetComponentsInChildren<AroundEnvironment>()[0].PigBank;
		Assert.False(pig.gameObject.activeSelf);
		// The piggy bank shows once lannes_time_min seconds and one more have passed after the
		// guide.
		GameHost.Wait(GlobalTemplate.Tem("lannes_time_min").goobal_num + 1);
		Assert.True(pig.gameObject.activeSelf);
	}

	[Fact]
	public void GuideRowsChainMarkTheirTriggersAndResumeOrFinish()
	{
		GameHost.Launch();
		List<int> triggers = new List<int>();
		EventMgr.Register<int>(GameEvent.GuideEvent, triggers.Add);
		// A trigger that comes while a row shows is dropped; once trigger 2's row (3) has shown,
		// the entrance no longer sends trigger 2.
		UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, new UIGameGuidePanelData { guideKey = 3 });
		Assert.Equal(Localization.Get("8001"), Guide());
		Assert.False(GameHost.Data.IsOkGuideStep2);
		GameHost.SkipGuideRows(2);
		// After the first two rows, opening row 3 marks step 2, follows the camera and moves it to
		// the fixed spot checked below.
		UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, new UIGameGuidePanelData { guideKey = 3 });
		Assert.True(GameHost.Data.IsOkGuideStep2 && GameHost.Data.IsFollowCameraInGuide);
		Assert.Equal(new Vector3(-2.572387f, -6.18529f, 0), Camera.main.transform.localPosition);
		GameHost.Click("UIGameGuidePanel/BtnMask");
		Assert.Null(Guide());
		GameHost.Wait(15);
		// Fifteen seconds of play send no trigger 2 once row 3 has shown.
		Assert.DoesNotContain(2, triggers);

		// nextGoOn: 9 -> 10 -> 11 (a button row: the mask click goes to UIMainPanel/BtnManager) -> 12.
		UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, new UIGameGuidePanelData { guideKey = 9 });
		Assert.Equal(Localization.Get("8006"), Guide());
		GameHost.Click("UIGameGuidePanel/BtnMask");
		Assert.Equal(Localization.Get("8007"), Guide());
		GameHost.Click("UIGameGuidePanel/BtnMask");
		// Row 11 is a button row, so its text frame is hidden and the next mask click opens the
		// centre panel.
		Assert.False(Active("UIGameGuidePanel/Frame"));
		GameHost.Click("UIGameGuidePanel/BtnMask");
		Assert.NotNull(UIMgr.GetPanel<UIGameCenterPanel>());

		// With step 4 done, a chain ending before step 4's row goes on there (toHome closes the centre);
		// the last row ends the guide.
		GameHost.Data.IsOkGuideStep4 = true;
		UIMgr.ClosePanel<UIGameGuidePanel>();
		// A frame passes after closing so the next open starts clean.
		Player.Step(GameHost.Frame);
		UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, new UIGameGuidePanelData { guideKey = 2 });
		GameHost.Click("UIGameGuidePanel/BtnMask");
		Assert.Equal(Localization.Get("8005"), Guide());
		Assert.Null(UIMgr.GetPanel<UIGameCenterPanel>());
		Assert.False(GameHost.Data.IsFollowCameraInGuide);
		UIMgr.ClosePanel<UIGameGuidePanel>();
		Player.Step(GameHost.Frame);
		// Key 21 is the last row: the panel closes at once, the camera moves to its final spot and
		// the guide is turned off.
		UIMgr.OpenPanel<UIGameGuidePanel>(UILevel.Toast, new UIGameGuidePanelData { guideKey = 21 });
		Assert.Null(UIMgr.GetPanel<UIGameGuidePanel>());
		Assert.Equal(new Vector3(-7.840736f, 4.98168f, 0), Camera.main.transform.localPosition);
		Assert.False(GameHost.Data.IsOpenGuide);
	}
}
