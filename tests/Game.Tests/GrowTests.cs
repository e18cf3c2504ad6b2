/*
 * Drives the started game to check how the shop grows: room upgrades, buying rooms, visitor
 * boosts, statistics, skills, the investor, the piggy bank and camera dragging. Each test resets
 * the engine, writes or edits save data, launches, then clicks UI paths, taps world points or
 * advances time through Player, and asserts on UserDataManager fields, open panels and objects on
 * the map. Start puts a finished-guide save into PlayerPrefs before launching, so the guide does
 * not cover the screens under test. Map and Visitors walk the scene from the main camera, and the
 * GameHost assembly attribute runs these tests one at a time because they share engine and
 * singleton statics.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Growing the shop: room upgrades, new rooms, visitor boosts, statistics, skills, the investor,
/// the piggy bank and the camera, each through the started game.
/// </summary>
public class GrowTests
{
	/// <summary>
	/// Path prefixes for the grow-up panel's bottom row, the game centre's tab group and the main
	/// panel's skill buttons; each ends in a slash so callers append the child path.
	/// </summary>
	const string Up = "UIGrowUpPanel/Bottom/", Center = "UIGameCenterPanel/ToggleGroup/", Skill = "UIMainPanel/Skill/";

	/// <summary>Starts a returning player whose guide is over (written into the save first).</summary>
	static void Start(string save = "")
	{
		GameHost.Reset();
		// The save text is spliced inside the JSON object, so a non-empty save must begin with a
		// comma, e.g. ",\"RoomDatas\":[...]"; with none, only the four guide flags are written.
		PlayerPrefs.SetString("UserData", "{\"IsOpenGuide\":false,\"IsOkGuideStep2\":true,\"IsOkGuideStep3\":true,\"IsOkGuideStep4\":true" + save + "}");
		PlayerPrefs.Save();
		// Launch(true) resets again but keeps the GAME_DATA_DIR the Reset above created, so the
		// UserData just saved is still there when GameLaunch starts on the first frame.
		GameHost.Launch(true);
	}

	static Transform Map
	{
		get
		{
			// Climbs from the camera to the top of its hierarchy; map paths such as "Rooms/Room2"
			// are found under that root.
			Transform t = Camera.main.transform;
			while (t.parent != null) t = t.parent;
			return t;
		}
	}

	/// <summary>
	/// TotalCoin is read as text and parsed with the invariant culture, so a value like "12.5"
	/// parses the same under any current culture.
	/// </summary>
	static double Coins { get { return double.Parse(GameHost.Data.TotalCoin.GetValue(), System.Globalization.CultureInfo.InvariantCulture); } }

	static void Give(string coins) { CoinManager.instance.AddCoin(new BigDecimal(coins)); }

	/// <summary>
	/// Uses activeSelf, so a hidden parent does not count; a path that is not found gives a null
	/// GameObject and this throws.
	/// </summary>
	static bool Active(string path) { return GameHost.Find(path).activeSelf; }

	/// <summary>Whether part0n of the model under holder (its first child) is shown.</summary>
	static bool PartOn(Transform holder, int n) { return holder.GetChild(0).Find("part0" + n).gameObject.activeSelf; }

	/// <summary>
	/// The mission row's mission_name number is turned into a string key for Localization.
	/// </summary>
	static string RoomName(int id) { return Localization.Get(MissionTemplate.Tem(id).mission_name.ToString()); }

	static int Visitors()
	{
		int n = 0;
		// Visitors sit two levels below CustomNode; each active grandchild counts as one.
		Transform node = Map.Find("Entrance/CustomNode");
		for (int i = 0; i < node.childCount; i++)
			for (int j = 0; j < node.GetChild(i).childCount; j++)
				n += node.GetChild(i).GetChild(j).gameObject.activeSelf ? 1 : 0;
		return n;
	}

	/// <summary>A tap on a world object at its screen position.</summary>
	static void TapAt(Transform t, float height)
	{
		// Projects a point height units above the object through the main camera; only x and y of
		// the screen point are used for the tap.
		Vector3 p = Camera.main.WorldToScreenPoint(t.position + new Vector3(0, height, 0));
		Player.Tap(p.x, p.y);
	}

	static void ClaimByAd(string button)
	{
		// Opens the skill panel, accepts the ad offer, then waits 0.1 s so the reward is applied
		// before the caller asserts.
		GameHost.Click(button);
		GameHost.Click("UISkillPanel/BtnOkAD");
		GameHost.Wait(0.1f);
	}

	[Fact]
	public void RoomUpgradesTakeTheShownCostRefreshTheMapAndRepeatWhileHeld()
	{
		Start();
		Transform counters = Map.Find("Entrance/PayRoom"), machines = Map.Find("Rooms/Room2/Machines");
		var rooms = GameHost.Data.RoomDatas;
		// Both rooms start at price level 24, so the panel shows LV.24 and one price upgrade
		// reaches 25.
		rooms[0].main_price_lv = 24;
		rooms[1].main_price_lv = 24;
		// Enough coins for every upgrade below, including the held press.
		Give("100000");
		GameHost.Click("UIMainPanel/BtnGrowUp");
		Assert.Equal("LV.24", GameHost.Text("UIGrowUpPanel/Top/TextLv"));

		// reception: price (level 25 shows a second part on the counter), capacity, speed
		double coins = Coins;
		string shown = GameHost.Text(Up + "Div/Price_BtnUp/Price_TextNeedCoin");
		Assert.False(PartOn(counters.GetChild(0).Find("ModelPos"), 2));
		GameHost.Click(Up + "Div/Price_BtnUp");
		Assert.Equal(25, rooms[0].main_price_lv);
		// The cost label must equal the coin drop as double.ToString prints it, so the label is
		// compared with the unabbreviated difference.
		Assert.Equal(shown, (coins - Coins).ToString());
		Assert.True(PartOn(counters.GetChild(0).Find("ModelPos"), 2));
		// The second counter stays hidden until the reception's capacity reaches level 2.
		Assert.False(counters.GetChild(1).gameObject.activeSelf);
		GameHost.Click(Up + "Div (1)/Carrier_BtnUp");
		Assert.Equal(2, rooms[0].main_carrierNum_lv);
		Assert.True(counters.GetChild(1).gameObject.activeSelf);
		coins = Coins;
		shown = GameHost.Text(Up + "Div (2)/Speed_BtnUp/Speed_TextNeedCoin");
		GameHost.Click(Up + "Div (2)/Speed_BtnUp");
		Assert.Equal(2, rooms[0].main_speed_lv);
		Assert.Equal(shown, (coins - Coins).ToString());

		// wash room: the price upgrade rebuilds its machine, capacity adds one
		GameHost.Click("UIGrowUpPanel/BtnNext");
		// BtnNext moves from the reception to room id 2, the wash room.
		Assert.Equal(RoomName(2), GameHost.Text("UIGrowUpPanel/TextName"));
		GameHost.Click(Up + "Div/Price_BtnUp");
		Assert.True(PartOn(machines.GetChild(0).Find("Model"), 2));
		// The wash room has one machine until its capacity upgrade adds a second.
		Assert.Equal(1, machines.childCount);
		GameHost.Click(Up + "Div (1)/Carrier_BtnUp");
		Assert.Equal(2, machines.childCount);

		GameHost.Click("UIGrowUpPanel/Top/BtnInfo");
		Assert.EndsWith("Lv.25", GameHost.Text("UIGrowUpInfoPanel/TextPrice"));
		Assert.EndsWith("Lv.2", GameHost.Text("UIGrowUpInfoPanel/TextCarrier"));
		GameHost.Click("UIGrowUpInfoPanel/BtnClose");
		Assert.Null(UIMgr.GetPanel<UIGrowUpInfoPanel>());

		// long press: nothing before the hold time, then repeated upgrades until release
		coins = Coins;
		GameObject price = GameHost.Find(Up + "Div/Price_BtnUp");
		// The button is held, not clicked: after 0.4 s the level must still be 25, so nothing
		// fires before the hold time.
		Player.Press(price);
		GameHost.Wait(0.4f);
		Assert.Equal(25, rooms[1].main_price_lv);
		// Two seconds of holding in all must raise the level past 30; one more second after
		// release must change nothing.
		GameHost.Wait(1.6f);
		Player.Release(price);
		int held = rooms[1].main_price_lv;
		Assert.True(held > 30, "level after holding: " + held);
		GameHost.Wait(1);
		Assert.Equal(held, rooms[1].main_price_lv);
		double spent = 0;
		// Each held upgrade from level lv reads row 1000+lv, e.g. the first reads "1025"; the sum
		// of room02_price_godlen over 25..held-1 must equal the exact coin drop.
		for (int lv = 25; lv < held; lv++)
			spent += MainPriceTemplate.Tem((1000 + lv).ToString()).room02_price_godlen;
		Assert.Equal(coins - spent, Coins);
	}

	[Fact]
	public void BuyingTheNextRoomOpensItOnTheMapAndIsRefusedWithoutCoins()
	{
		Start();
		GameHost.Click("UIMainPanel/BtnManager");
		Transform list = GameHost.Find(Center + "Contents/Content1/List").transform;
		// The room list has five entries; only the first two are owned, which the BtnUpMax check
		// confirms.
		Assert.Equal(5, list.childCount);
		string[] prices = { "0", "500", "2K", "20K", "200K" };
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(prices[i], list.GetChild(i).Find("BtnUp/TextNeedCoin").GetComponent<Text>().text);
			Assert.Equal(i < 2, list.GetChild(i).Find("BtnUpMax").gameObject.activeSelf);
		}
		GameObject buy = list.GetChild(2).Find("BtnUp").gameObject;
		// Room 3 costs 2K and the new player has no coins, so the click leaves two rooms and the
		// centre panel open.
		Player.Click(buy);
		Player.Step(GameHost.Frame);
		Assert.Equal(2, GameHost.Data.RoomDatas.Count);
		Assert.NotNull(UIMgr.GetPanel<UIGameCenterPanel>());

		// 22500 coins cover room 4's 20K, yet room 4 is refused while room 3 is unbought, and no
		// coins are taken.
		Give("22500");
		Player.Click(list.GetChild(3).Find("BtnUp").gameObject);
		Player.Step(GameHost.Frame);
		Assert.Equal(2, GameHost.Data.RoomDatas.Count);
		Assert.Equal(22500, Coins);
		Player.Click(buy);
		Player.Step(GameHost.Frame);
		Assert.Equal(3, GameHost.Data.RoomDatas.Count);
		Assert.Equal("3", GameHost.Data.RoomDatas[2].id);
		// Buying room 3 takes its 2K: 22500 - 2000 = 20500; the centre panel closes and the map
		// opens room 3 with one machine.
		Assert.Equal(20500, Coins);
		Assert.Null(UIMgr.GetPanel<UIGameCenterPanel>());
		Assert.True(Map.Find("Rooms/Room3").gameObject.activeSelf);
		Assert.Equal(1, Map.Find("Rooms/Room3/Machines").childCount);
		Assert.True(Map.Find("AroundEnvironment/Sites/Room3/Complete").gameObject.activeSelf);
		Assert.False(Map.Find("Rooms/Room4").gameObject.activeSelf);
	}

	[Fact]
	public void AVisitorBoostRaisesTheRateUntilItsTimeRunsOut()
	{
		Start();
		GameHost.Click("UIMainPanel/BtnManager");
		GameHost.Click(Center + "Toggle2");
		const string C = Center + "Contents/Content2/";
		var names = new System.Collections.Generic.HashSet<string>();
		// Selecting toggles 4 down to 1 shows four different titles and leaves toggle 1 selected,
		// whose cost and bonus are checked next.
		for (int i = 4; i >= 1; i--)
		{
			GameHost.Click(C + "Center/ToggleGroup/Toggle" + i);
			names.Add(GameHost.Text(C + "TextTitleName"));
		}
		Assert.Equal(4, names.Count);
		Assert.Equal("50", GameHost.Text(C + "BtnGet/TextMoney"));
		Assert.Equal("+50%", GameHost.Text(C + "TextValue_info1"));
		float baseRate = GameHost.Data.GetlineRate(false);

		// With no coins the first buy leaves VisitorRateId at 0; after 50 coins the buy succeeds
		// and spends them all.
		GameHost.Click(C + "BtnGet");
		Assert.Equal(0, GameHost.Data.VisitorRateId);
		Give("50");
		GameHost.Click(C + "BtnGet");
		Assert.Equal(1, GameHost.Data.VisitorRateId);
		Assert.Equal(0, Coins);
		Assert.Equal(PreachTemplate.Tem(1).custom_rate, GameHost.Data.GetlineRate(false));
		Assert.True(GameHost.Data.GetlineRate(false) > baseRate);
		Assert.False(Active(C + "BtnGet"));
		GameHost.Wait(2);
		// Two seconds after buying the timer reads 09:58, so the boost lasts ten minutes.
		Assert.Equal("09:58", GameHost.Text(C + "TextTime"));

		// 597 more seconds in quarter-second steps keep the boost (about 599 s in); two more end
		// it, clearing the timer, the buff time and the rate.
		Player.Run(597, 0.25f);
		Assert.Equal(1, GameHost.Data.VisitorRateId);
		Player.Run(2, 0.25f);
		Assert.Equal(0, GameHost.Data.VisitorRateId);
		Assert.True(Active(C + "BtnGet"));
		Assert.Equal("00:00", GameHost.Text(C + "TextTime"));
		Assert.Equal(0, GameHost.Data.VisitorBuffTime);
		Assert.Equal(baseRate, GameHost.Data.GetlineRate(false));
	}

	[Fact]
	public void StatisticsShowTheOwnedServiceRoomsIncomeLinesAndHideTheOthers()
	{
		// Three owned rooms; room 2 has capacity level 3 and room 3 capacity 2 and price 2, which
		// the rows below read back.
		Start(",\"RoomDatas\":[{\"id\":\"1\",\"main_carrierNum_lv\":1,\"main_price_lv\":1,\"main_speed_lv\":1}," +
			"{\"id\":\"2\",\"main_carrierNum_lv\":3,\"main_price_lv\":1,\"main_speed_lv\":1}," +
			"{\"id\":\"3\",\"main_carrierNum_lv\":2,\"main_price_lv\":2,\"main_speed_lv\":1}]");
		GameHost.Click("UIMainPanel/BtnManager");
		GameHost.Click(Center + "Toggle3");
		Assert.False(Active(Center + "Contents/Content1"));
		// In both rows Total is Income times Count: 6 × 3 = 18 and 40 × 2 = 80.
		string[][] rows =
		{
			new[] { "Room2", "Lv.1", "6", "18", "3人" },
			new[] { "Room3", "Lv.2", "40", "80", "2人" },
		};
		foreach (string[] row in rows)
		{
			string r = Center + "Contents/Content3/BottomList/" + row[0] + "/";
			Assert.Equal(row[1], GameHost.Text(r + "LevelBg/Lv"));
			Assert.Equal(row[2], GameHost.Text(r + "List/Income/Value"));
			Assert.Equal(row[3], GameHost.Text(r + "List/Total/Value"));
			Assert.Equal(row[4], GameHost.Text(r + "List/Count/Value"));
		}
		// Rooms 4 and 5 are not owned, so their rows are hidden.
		Assert.False(Active(Center + "Contents/Content3/BottomList/Room4"));
		Assert.False(Active(Center + "Contents/Content3/BottomList/Room5"));
	}

	[Fact]
	public void SkillsRunForTheirTimeAndADeclinedSkillIsRecycled()
	{
		Start();
		Assert.False(Active(Skill + "BtnSkill3_paper"));
		// The paper skill button is hidden at start and shows by 26 s; income and play time are
		// taken just before claiming.
		GameHost.Wait(26);
		float income = CardManager.instance.GetTotalIncome(2), speed = GameHost.Data.FinalSpeedTime;
		ClaimByAd(Skill + "BtnSkill3_paper");
		Assert.Equal(2, GameHost.Data.CoinSkillBuff);
		Assert.Equal(income * 2, CardManager.instance.GetTotalIncome(2));
		ClaimByAd(Skill + "BtnSkill2_cola");
		// The cola skill halves FinalSpeedTime; after claiming, the panel closes and the paper
		// button hides.
		Assert.Equal(speed / 2, GameHost.Data.FinalSpeedTime);
		Assert.Null(UIMgr.GetPanel<UISkillPanel>());
		Assert.False(Active(Skill + "BtnSkill3_paper"));
		// Sixty seconds end both skills, restoring the coin buff to 1 and the play time.
		GameHost.Wait(60);
		Assert.Equal(1, GameHost.Data.CoinSkillBuff);
		Assert.Equal(speed, GameHost.Data.FinalSpeedTime);

		// paper comes back after investor_cd; declining it recycles the button
		Player.Run(40, 0.25f);
		Assert.True(Active(Skill + "BtnSkill3_paper"));
		GameHost.Click(Skill + "BtnSkill3_paper");
		GameHost.Click("UISkillPanel/BtnClose");
		Assert.Null(UIMgr.GetPanel<UISkillPanel>());
		Assert.False(Active(Skill + "BtnSkill3_paper"));
		// A declined paper offer hides the button; it returns within 31 s.
		Player.Run(31, 0.25f);
		Assert.True(Active(Skill + "BtnSkill3_paper"));

		// add-people: visitors come every 0.25 s once the next one has arrived
		Assert.True(Active(Skill + "BtnSkill4_addPeople"));
		int before = Visitors();
		ClaimByAd(Skill + "BtnSkill4_addPeople");
		Assert.False(Active(Skill + "BtnSkill4_addPeople"));
		GameHost.Wait(13);
		// Eight or more visitors within 13 s shows the add-people skill speeding arrivals.
		Assert.True(Visitors() - before >= 8, "visitors " + before + " -> " + Visitors());
	}

	[Fact]
	public void TappingTheInvestorOffersCoinsForAnAd()
	{
		// Rooms 1 and 2 only, room 2 at capacity level 3, matching the 3 × income term in the
		// reward below.
		Start(",\"RoomDatas\":[{\"id\":\"1\",\"main_carrierNum_lv\":1,\"main_price_lv\":1,\"main_speed_lv\":1}," +
			"{\"id\":\"2\",\"main_carrierNum_lv\":3,\"main_price_lv\":1,\"main_speed_lv\":1}]");
		Transform rich = Map.Find("AroundEnvironment/RichMan");
		GameHost.Wait(1);
		Assert.False(rich.gameObject.activeSelf);
		// The investor is hidden at 1 s and must appear within 120 more seconds.
		Player.Run(120, 0.25f);
		Assert.True(rich.gameObject.activeSelf);
		// Tapping him opens the skill panel with the getCoin offer and hides him.
		TapAt(rich, 1);
		UISkillPanel panel = UIMgr.GetPanel<UISkillPanel>();
		Assert.NotNull(panel);
		Assert.Equal(SkillEnum.getCoin, panel.mData.SkillType);
		Assert.False(rich.gameObject.activeSelf);
		double coins = Coins;
		GameHost.Click("UISkillPanel/BtnOkAD");
		GameHost.Wait(0.1f);
		// Shop income per second: room 1's income plus three room-2 machines, over the play time.
		double perSecond = (CardManager.instance.GetTotalIncome(1) + 3 * CardManager.instance.GetTotalIncome(2)) / GameHost.Data.FinalSpeedTime;
		// The reward scales that rate by investor_value / 1000 and by card buff6 as a percentage,
		// compared to three decimals.
		double reward = perSecond * GlobalTemplate.Tem("investor_value").goobal_num / 1000 * (1 + CardManager.instance.GetCardBuffValue(CardBuff.buff6) / 100);
		Assert.Equal(reward, Coins - coins, 3);
	}

	[Fact]
	public void ThePiggyBankAppearsAfterTheGuideAndItsTimeAndPaysWhenTapped()
	{
		// A fresh launch keeps the guide open, and after 11 s the piggy bank is still hidden.
		GameHost.Launch();
		GameHost.Wait(11);
		Assert.False(Map.Find("AroundEnvironment/PigBank").gameObject.activeSelf);
		Start();
		Transform pig = Map.Find("AroundEnvironment/PigBank");
		// With the guide over, the pig is hidden at 9.5 s and a tap then pays nothing; by about
		// 10.1 s it shows.
		GameHost.Wait(9.5f);
		Assert.False(pig.gameObject.activeSelf);
		TapAt(pig, 0.5f);
		Assert.Equal(0, GameHost.Data.TotalGetCoinWithPig);
		GameHost.Wait(0.6f);
		Assert.True(pig.gameObject.activeSelf);
		double coins = Coins, income = GameHost.Data.GetBeverageIncome();
		TapAt(pig, 0.5f);
		GameHost.Wait(0.3f);
		float paid = GameHost.Data.TotalGetCoinWithPig;
		// The payout lies between one and 1.1 times the beverage income; coins may rise by more
		// since visitors pay meanwhile.
		Assert.InRange(paid, income, income * 1.1);
		Assert.True(Coins - coins >= paid);
		Assert.False(pig.gameObject.activeSelf);
	}

	[Fact]
	public void DraggingMovesTheCameraWithinItsBounds()
	{
		Start();
		Transform cam = Camera.main.transform;
		while (cam.GetComponent<CameraCtrl>() == null) cam = cam.parent;
		CameraCtrl ctrl = cam.GetComponent<CameraCtrl>();
		Player.Drag(500, 900, 900, 900);
		// A 400-pixel drag along x moves the camera 400 × speed along local x.
		Assert.Equal(400 * ctrl.speed, cam.localPosition.x, 3);
		for (int i = 0; i < 3; i++)
		{
			// Repeated drags in the same directions pin the camera at its left and down bounds,
			// within one unit.
			Player.Drag(100, 900, 1000, 900);
			Player.Drag(500, 100, 500, 1900);
		}
		Assert.InRange(cam.localPosition.x, ctrl.left, ctrl.left + 1);
		Assert.InRange(cam.localPosition.y, ctrl.down, ctrl.down + 1);
		for (int i = 0; i < 6; i++)
			Player.Drag(1000, 1900, 100, 100);
		Assert.InRange(cam.localPosition.x, ctrl.right - 1, ctrl.right);
		Assert.InRange(cam.localPosition.y, ctrl.up - 1, ctrl.up);
	}

	[Fact]
	public void UpgradePanelLocksCapacityByPriceLevelAndStopsAtTheEnds()
	{
		Start();
		var room = GameHost.Data.RoomDatas[0];
		room.main_carrierNum_lv = 2;
		// Price level 49 locks capacity level 2; the red text shows the price level now and the
		// one needed.
		room.main_price_lv = 49;
		Give("100000");
		GameHost.Click("UIMainPanel/BtnGrowUp");
		const string Des = Up + "Div (1)/Carrier_TextDes";
		Assert.Equal(string.Format(Localization.Get("1100"), 49, 50), GameHost.Text(Des));
		Assert.Equal(Color.red, GameHost.Find(Des).GetComponent<Text>().color);
		double coins = Coins;
		GameHost.Click(Up + "Div (1)/Carrier_BtnUp");
		Assert.Equal(2, room.main_carrierNum_lv);
		// The locked capacity click changes neither the level nor the coins.
		Assert.Equal(coins, Coins);
		GameHost.Click(Up + "Div/Price_BtnUp");
		Assert.Equal(Localization.Get("1099"), GameHost.Text(Des));
		coins = Coins;
		GameHost.Click(Up + "Div (1)/Carrier_BtnUp");
		Assert.Equal(3, room.main_carrierNum_lv);
		// Once price reaches 50 the capacity upgrade works and costs row "1002", i.e. 1000 plus
		// the current capacity level 2.
		Assert.Equal(MainCarrierTemplate.Tem("1002").room01_carriernum_godlen, coins - Coins);

		// two rooms: two dots, next stops at room 2, last at room 1
		room.main_carrierNum_lv = 6;
		room.main_price_lv = 500;
		GameHost.Click("UIGrowUpPanel/BtnNext");
		// Two BtnNext clicks stay on room 2 because there are only two rooms; only Dot2 is on and
		// Dot3 is hidden.
		GameHost.Click("UIGrowUpPanel/BtnNext");
		Assert.True(Active("UIGrowUpPanel/Dots/Dot2/On"));
		Assert.False(Active("UIGrowUpPanel/Dots/Dot1/On"));
		Assert.False(Active("UIGrowUpPanel/Dots/Dot3"));
		GameHost.Click("UIGrowUpPanel/BtnLast");
		Assert.Equal(RoomName(1), GameHost.Text("UIGrowUpPanel/TextName"));
		// BtnLast stops at room 1 the same way; the final BtnLast returns to the reception for the
		// checks below.
		GameHost.Click("UIGrowUpPanel/BtnLast");
		GameHost.Click("UIGrowUpPanel/BtnNext");
		Assert.Equal(RoomName(2), GameHost.Text("UIGrowUpPanel/TextName"));
		GameHost.Click("UIGrowUpPanel/BtnLast");

		// the reception stops at six counters; price 500 is the top
		Assert.False(Active(Up + "Div (1)/Carrier_BtnUp"));
		Assert.False(Active(Up + "Div/Price_BtnUp"));
		Assert.True(Active(Up + "Div (2)/Speed_BtnUp"));
	}
}
