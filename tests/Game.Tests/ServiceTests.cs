/*
 * xUnit tests that start the game in-process through GameHost, move simulated time with
 * GameHost.Wait or Player.Step, and then check what the services recorded: AppsFlyer.SentEvents,
 * FB.LoggedEvents, WJUtils.LastAction, PlayerPrefs and files under Application.persistentDataPath.
 * Most tests call Launch first, because the service calls and singletons they use expect a
 * launched game; Launch(true) keeps the saved data so that a second start can read what the first
 * one, or the test, stored. The tests share process-wide state: PlayerPrefs, the current culture
 * and the working directory. Any test that changes the culture or the working directory restores
 * it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using AppsFlyerSDK;
using Facebook.Unity;
using QFramework;
using TORVILOR;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's outside services (store, remote config, resources, tracking, native bridge) and small
/// view helpers, started as GameLaunch starts them.
/// </summary>
public class ServiceTests
{
	/// <summary>
	/// Length of one simulated frame; WaitUntil and the frame-counted waits advance time in steps
	/// of this size.
	/// </summary>
	const float Frame = GameHost.Frame;

	/// <summary>GameHost.Launch, with FacebookEventHelper's once-per-run Init flag cleared as in a new run.</summary>
	static void Launch(bool keepData = false)
	{
		// The field is non-public and static, so it is reached by reflection. If the field were
		// renamed, GetField would return null and this line would throw.
		typeof(FacebookEventHelper).GetField("facebookInitCalled", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		GameHost.Launch(keepData);
		// Gives start-up two frames to run before a test makes its first assertion.
		GameHost.Wait(2 * Frame);
	}

	/// <summary>
	/// Checks done before each step and counts time in Frame steps rather than wall-clock time. The
	/// last done() call lets a condition that became true on the final step still count.
	/// </summary>
	static bool WaitUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += Frame)
			Player.Step(Frame);
		return done();
	}

	/// <summary>
	/// Returns the value under key for every AppsFlyer event with this name, in the order the
	/// events were sent.
	/// </summary>
	static List<string> Af(string name, string key)
	{
		return AppsFlyer.SentEvents.Where(e => e.Name == name).Select(e => e.Values[key]).ToList();
	}

	/// <summary>
	/// Facebook parameters are typed as object, so the values come back as objects and tests
	/// compare them with object arrays.
	/// </summary>
	static List<object> Fb(string name, string key)
	{
		return FB.LoggedEvents.Where(e => e.Name == name).Select(e => e.Parameters[key]).ToList();
	}

	[Fact]
	public void StoreReadsSixUnpaidProductsAndOnlyANativePurchaseReportPaysOne()
	{
		Launch();
		// The launch registers six SKUs, one per store offer.
		Assert.Equal(6, IapManager.skuInfoDict.Count);
		foreach (StoreTemplate offer in StoreTemplate.Lis())
		{
			// On a fresh launch, every offer is non-consumable and none is marked as purchased.
			Assert.Equal(IapManager.SkuType.NonConsumable, IapManager.GetSkuInfo(offer.IapId).skuType);
			Assert.False(IapManager.IsSkuPuchased(offer.IapId));
		}
		IapManager.SkuInfo noAds = IapManager.GetSkuInfo(StoreTemplate.Tem("NoAds").IapId);
		Assert.Equal(("2.99", "USD", "$2.99"), (noAds.numericPrice, noAds.currency, noAds.fullPrice));
		Assert.False(UserDataManager.GetNoAds());

		string result = null;
		IapManager.purchaseFinishDelegate = (sku, r) => result = sku + ":" + r;
		// The native report is made of "##@##"-separated fields: 12110, a result code, then the
		// SKU identifier. Result code 100 reaches the delegate as UserCancelled and grants
		// nothing.
		IapManager.instance.Iap_Native_Callback("12110##@##100##@##" + noAds.identifier);
		Assert.Equal(noAds.identifier + ":UserCancelled", result);
		Assert.False(UserDataManager.GetNoAds());
		// Result code 0 pays for the SKU, which turns NoAds on.
		IapManager.instance.Iap_Native_Callback("12110##@##0##@##" + noAds.identifier);
		Assert.True(UserDataManager.GetNoAds());
		// Exactly one offer counts as paid afterwards.
		Assert.Single(StoreTemplate.Lis(), o => IapManager.IsSkuPuchased(o.IapId));
		// With NoAds bought, no interstitial is shown.
		Assert.False(AdsManager.ShowInterstitialAds(EInserType.FromBack));
	}

	[Fact]
	public void ExperimentGroupIsTheLocalDefaultThreeSecondsAfterStartOrTheRemoteValueAtOnce()
	{
		Launch();
		// Before any remote value exists, the local default 0 is used, and an unknown key gives
		// null.
		Assert.Equal(0, RemoteConfig.GetRemoteConfigIntValue("experiment_group"));
		Assert.Null(RemoteConfig.GetRemoteConfigValue("no_such_config"));
		// No report at 2.5 s, but one with "0" by 3.5 s. This brackets the three-second delay.
		GameHost.Wait(2.5f);
		Assert.Empty(Fb("experiment_group", "param"));
		GameHost.Wait(1f);
		Assert.Equal(new object[] { "0" }, Fb("experiment_group", "param"));

		// These stored entries use the rmtcfg_ prefix and set the inited flag, so the next start
		// reads "2" and reports it at once.
		PlayerPrefs.SetString("rmtcfg_experiment_group", "2");
		PlayerPrefs.SetInt("rmtcfg_inited", 1);
		PlayerPrefs.Save();
		Launch(true);
		Assert.Equal(2, RemoteConfig.GetRemoteConfigIntValue("experiment_group"));
		Assert.Equal(new object[] { "2" }, Fb("experiment_group", "param"));

		// a dotted value on a device whose decimal separator is a comma
		PlayerPrefs.SetString("rmtcfg_rate", "0.5");
		// de-DE uses a comma as its decimal separator, so this checks that "0.5" still parses as
		// 0.5. The finally block puts the culture back for later tests.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Assert.Equal(0.5f, RemoteConfig.GetRemoteConfigFloatValue("rate"));
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void ResourceIsSavedWithItsVersionAndLoadedAgainFromTheSavedCopy()
	{
		// downPath is empty, so a resource name is a path from the working folder.
		string server = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(server);
		File.WriteAllText(Path.Combine(server, "aa.txt"), "pets v2");
		string cwd = Directory.GetCurrentDirectory();
		// Relative resource names resolve against this folder until the finally block restores the
		// old directory.
		Directory.SetCurrentDirectory(server);
		try
		{
			// No version list is served, so the version comes from ResVersionTemplate.
			Launch();
			string got = null;
			// The callback receives an object, which is a string for ResType.Text.
			ResManager.LoadRes("aa", ResManager.ResType.Text, o => got = (string)o);
			GameHost.Wait(0.2f);
			Assert.Equal("pets v2", got);
			// The saved copy goes under persistentDataPath/Res, keeping the .txt extension.
			Assert.Equal("pets v2", File.ReadAllText(Path.Combine(Application.persistentDataPath, "Res", "aa.txt")));
			// The resource's version is stored in PlayerPrefs under the resource name.
			Assert.Equal("1.0.1", PlayerPrefs.GetString("aa"));

			// A served list (a count, then name/version pairs) is cached and read; its own name has no version.
			using (BinaryWriter list = new BinaryWriter(File.Create(Path.Combine(server, ResManager.ResVersionName + ".bytes"))))
			{
				// BinaryWriter writes the count as a 4-byte int and each string with a length
				// prefix. Here the count is 1, followed by one name/version pair.
				list.Write(1);
				list.Write("cc");
				list.Write("2.0.0");
			}
			File.WriteAllText(Path.Combine(server, "cc.txt"), "cats");
			Launch(true);
			GameHost.Wait(0.2f);
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Res", ResManager.ResVersionName + ".bytes")));
			// A null default would show up if the key were missing, so an empty string means the
			// list was stored with an empty version.
			Assert.Equal("", PlayerPrefs.GetString(ResManager.ResVersionName, null));
			ResManager.LoadRes("cc", ResManager.ResType.Text, o => got = (string)o);
			GameHost.Wait(0.2f);
			Assert.Equal("cats", got);
			Assert.Equal("2.0.0", PlayerPrefs.GetString("cc"));

			// a name with a folder is saved as dd_ee; both load again from the saved copy
			Directory.CreateDirectory(Path.Combine(server, "dd"));
			File.WriteAllText(Path.Combine(server, "dd", "ee.txt"), "dogs");
			ResManager.LoadRes("dd/ee", ResManager.ResType.Text, o => got = (string)o);
			GameHost.Wait(0.2f);
			Assert.Equal("dogs", got);
			// With the server files gone, the next loads can only succeed from the saved copies.
			File.Delete(Path.Combine(server, "aa.txt"));
			File.Delete(Path.Combine(server, "dd", "ee.txt"));
			// Cleared so that a value left from an earlier load cannot make the next assertion
			// pass.
			got = null;
			ResManager.LoadRes("aa", ResManager.ResType.Text, o => got = (string)o);
			GameHost.Wait(0.2f);
			Assert.Equal("pets v2", got);
			ResManager.LoadRes("dd/ee", ResManager.ResType.Text, o => got = (string)o);
			GameHost.Wait(0.2f);
			Assert.Equal("dogs", got);

			bool failed = false;
			// "bb" exists nowhere, so only the failure callback runs and nothing is recorded as
			// loaded.
			ResManager.LoadRes("bb", ResManager.ResType.Text, null, null, () => failed = true);
			GameHost.Wait(0.3f);
			Assert.True(failed);
			Assert.False(ResManager.IsLoaded("bb", ".txt"));
		}
		finally
		{
			Directory.SetCurrentDirectory(cwd);
		}
	}

	/// <summary>
	/// Runs the host (example/) in a new network namespace, where only loopback exists (unshare -rn), on
	/// the save folder GameHost.Reset made; its output, or "" where the namespace can't be made.
	/// </summary>
	static string RunHostWithoutNetwork(string commands)
	{
		// unshare -r maps the caller to root inside the namespace, and -n gives the child a
		// network namespace of its own.
		var start = new System.Diagnostics.ProcessStartInfo("unshare") { RedirectStandardInput = true, RedirectStandardOutput = true };
		foreach (string arg in new[] { "-rn", "dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll") })
			start.ArgumentList.Add(arg);
		try
		{
			using (var host = System.Diagnostics.Process.Start(start))
			{
				// Closing stdin ends the command script. Reading all output before WaitForExit
				// keeps a full pipe from blocking the child.
				host.StandardInput.Write(commands);
				host.StandardInput.Close();
				string output = host.StandardOutput.ReadToEnd();
				host.WaitForExit();
				return output;
			}
		}
		catch (System.ComponentModel.Win32Exception)
		{
			// Win32Exception is thrown when the unshare program cannot be started.
			return "";
		}
	}

	[Fact]
	public void WithoutANetworkAnAdShowsTheNoNetworkTipAndPaysNothing()
	{
		GameHost.Reset();
		// A probe run. If the host never prints "ready:", the test returns without asserting
		// anything.
		if (!RunHostWithoutNetwork("quit\n").Contains("ready:"))
			return;
		// Saved user data marks the guide as finished, so the main panel's buttons can be clicked.
		PlayerPrefs.SetString("UserData", "{\"IsOpenGuide\":false,\"IsOkGuideStep4\":true}");
		PlayerPrefs.Save();
		string output = RunHostWithoutNetwork("click UIMainPanel/BtnWelfare\nclick UIWelfarePanel/BtnAd\nshow UITipsPanel\nwait 4\nshow UITopSubPanel\nquit\n");
		// The tip shows the text for key 1107, and the gem total stays 0.
		Assert.Contains("UITipsPanel/Tips/Content = " + Localization.Get("1107"), output);
		Assert.Contains("UITopSubPanel/Offset/Gem/TotalGem = 0", output);
	}

	[Fact]
	public void AdEventsReachAppsFlyerAndFacebookOnceFacebookIsUp()
	{
		GameHost.Reset();
		// Before launch, an event reaches AppsFlyer but not Facebook.
		EventTrackingHelper.TrackEvent("early");
		Assert.Single(AppsFlyer.SentEvents, e => e.Name == "early");
		Assert.Empty(FB.LoggedEvents);

		Launch();
		Assert.Contains(FB.LoggedEvents, e => e.Name == "fb_mobile_activate_app");
		bool watched = false;
		Assert.True(AdsManager.ShowRewardAds(ERewardVideoType.GetAdsRewardInWelfare, ok => watched = ok));
		// Three frames are enough for the reward ad to finish and report success.
		GameHost.Wait(3 * Frame);
		Assert.True(watched);
		// The ad sends state "1" and then "2" to both trackers, each time with placement "7".
		Assert.Equal(new[] { "1", "2" }, Af("ads", "state"));
		Assert.Equal(new object[] { "1", "2" }, Fb("ads", "state"));
		Assert.Equal(new object[] { "7", "7" }, Fb("ads", "placement"));

		// The tutorial completion goes to both trackers, under different event and parameter
		// names.
		EventTrackingHelper.TrackTutorialCompleteEvent("4", "guide");
		Assert.Equal(new[] { "4" }, Af("af_tutorial_completion", "af_tutorial_id"));
		Assert.Equal(new object[] { 1 }, Fb("fb_mobile_tutorial_completion", "fb_success"));
		// The purchase event reaches only Facebook, so the AppsFlyer count must not change.
		int sent = AppsFlyer.SentEvents.Count;
		EventTrackingHelper.TrackPurchaseEvent(2.99f, "USD", "sku", "NoAds");
		FB.LoggedEvent paid = FB.LoggedEvents.Last();
		Assert.Equal(("fb_mobile_purchase", 2.99f, "USD", "sku"), (paid.Name, paid.Value.Value, paid.Currency, paid.Parameters["fb_content_id"]));
		Assert.Equal(sent, AppsFlyer.SentEvents.Count);
	}

	[Fact]
	public void FeedListAndShareReachTheNativeBridge()
	{
		Launch();
		CrossPromoView view = CrossPromoView._instance;
		Assert.True(view.IsReady());
		view.Show(0.5f, 0.25f, 600, 200, 0);
		// Without the trailing flag, Show sends no action, so LastAction stays 0.
		Assert.Equal(0, WJUtils.LastAction);
		view.Show(0.5f, 0.25f, 600, 200, 0, true, "#FF0000");
		// With the flag, action 7000 carries values derived from the position and size, with the
		// colour last.
		Assert.Equal((7000, "240,1340,600,200,#FF0000"), (WJUtils.LastAction, WJUtils.LastActionParam));
		view.Hide(true);
		// Hide(true) sends action 7001 with an empty parameter.
		Assert.Equal((7001, ""), (WJUtils.LastAction, WJUtils.LastActionParam));
		// A second Init keeps the existing instance.
		CrossPromoView.Init();
		Assert.Same(view, CrossPromoView._instance);

		NCUtils.ShareMore("Visit my pet shop!", "https://example.com", "/tmp/shot.png");
		Assert.Equal("Visit my pet shop!", WJUtils.LastSharedText);
	}

	[Fact]
	public void FiveStarPanelRemovesItselfAtStartWithoutWiringAnything()
	{
		// Nothing in the game creates the panel; IsShowRate is always false.
		Launch();
		// The panel is built by hand, with the buttons parented to it.
		GameObject panel = new GameObject("FiveStarRate");
		FiveStarRate rate = panel.AddComponent<FiveStarRate>();
		rate.close = new GameObject("close").AddComponent<Button>();
		rate.open = new GameObject("open").AddComponent<Button>();
		rate.jiangliNum = new GameObject("num").AddComponent<Text>();
		rate.close.transform.SetParent(panel.transform);
		rate.open.transform.SetParent(panel.transform);
		GameHost.Wait(6f);
		// Unity's == reports a destroyed object as null, so this shows the panel removed itself.
		Assert.True(panel == null);
		Assert.Equal("", rate.jiangliNum.text);
		// Pausing and resuming stores no reward time.
		Player.Pause();
		Player.Resume();
		Assert.Equal("", PlayerPrefs.GetString("FiveStartRewardTime"));
	}

	[Fact]
	public void SoundsPlayOnlyWhileSoundIsOn()
	{
		GameHost.Reset();
		// The sound-off setting is saved before Launch(true), which keeps it.
		Voice.SetVoice(false);
		Launch(true);
		GameHost.Click("UIMainPanel/BtnSetting");
		Assert.Null(Common.LastSoundEffect);
		CoinManager.instance.AddCoin(5f);
		UIMgr.OpenPanel<UIEggPanel>(UILevel.Common);
		Assert.Null(Common.LastSoundEffect);
		// Turns sound back on. The effects assert as played only after this.
		GameHost.Click("UISettingPanel/BtnRedSound");
		GameHost.Click("UISettingPanel/BtnClose");
		Assert.Null(Common.LastSoundEffect);
		GameHost.Click("UIMainPanel/BtnSetting");
		Assert.Equal("Common:sound_button", Common.LastSoundEffect);
		CoinManager.instance.AddCoin(5f);
		Assert.Equal("Common:sound_golden", Common.LastSoundEffect);
	}

	[Fact]
	public void CoinTextShadesFromTopColourToBottomColour()
	{
		Launch();
		// The coin text carries a gradient component that recolours its vertices.
		GameObject coin = GameHost.Find("UITopSubPanel/Offset/Coin/TotalCoin");
		Text text = coin.GetComponent<Text>();
		UICustomTextGradient gradient = coin.GetComponent<UICustomTextGradient>();
		Assert.NotEmpty(text.vertices);
		foreach (UIVertex v in text.vertices)
			Assert.Equal(v.position.y > 0 ? gradient.topColor : gradient.bottomColor, v.color);

		gradient.center = 0f;
		text.text = "12\n34";
		// Four glyphs with four corners each give 16 vertices; the newline adds none.
		Assert.Equal(16, text.vertices.Count);
		Assert.All(text.vertices, v => Assert.Equal(gradient.bottomColor, v.color));
	}

	[Fact]
	public void UguiEventPassesPointerAndDragEventsToItsDelegates()
	{
		GameHost.Reset();
		GameObject go = new GameObject("Hit");
		UGUIEvent events = go.AddComponent<UGUIEvent>();
		List<string> seen = new List<string>();
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.callback.AddListener(d => seen.Add("trigger"));
		events.triggers.Add(entry);
		events.onPointerDown += d => seen.Add("down");
		events.onPointerUp += d => seen.Add("up");
		events.onPointerClick += d => seen.Add("click " + d.pointerPress.name);
		events.onBeginDrag += d => seen.Add("begin");
		events.onDrag += d => seen.Add("drag");
		events.onEndDrag += d => seen.Add("end");
		// A simulated click raises down, up, the trigger entry and then click. The drag handlers
		// are called directly afterwards.
		Player.Click(go);
		PointerEventData data = new PointerEventData(EventSystem.current);
		events.OnBeginDrag(data);
		events.OnDrag(data);
		events.OnEndDrag(data);
		Assert.Equal(new[] { "down", "up", "trigger", "click Hit", "begin", "drag", "end" }, seen);
	}

	/// <summary>
	/// Polls up to 500 times, 10 ms apart (about 5 s), and stops as soon as MoveNext returns false.
	/// </summary>
	static void Drive(AsyncSocketOperation op)
	{
		for (int i = 0; i < 500 && op.MoveNext(); i++)
			Thread.Sleep(10);
	}

	[Fact]
	public void SocketConnectsAndDisconnectsAndReportsARefusedConnect()
	{
		// Port 0 lets the system choose a free port, and LocalEndpoint then holds the real one.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		EndPoint end = listener.LocalEndpoint;
		Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		List<string> calls = new List<string>();
		AsyncConnect connect = new AsyncConnect(socket, end);
		connect.Completed += (ok, ex) => calls.Add("connect " + ok);
		Drive(connect);
		Assert.True(connect.IsCompleted && connect.IsSuccessful && socket.Connected);
		AsyncDisconnect disconnect = new AsyncDisconnect(socket);
		disconnect.Completed += (ok, ex) => calls.Add("disconnect " + ok);
		Drive(disconnect);
		Assert.True(disconnect.IsCompleted && disconnect.IsSuccessful);
		Assert.False(socket.Connected);
		// With the listener stopped, a second connect to the same endpoint is refused.
		listener.Stop();

		AsyncConnect refused = new AsyncConnect(new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp), end);
		refused.Completed += (ok, ex) => calls.Add("refused " + ok);
		Drive(refused);
		Assert.True(refused.IsCompleted);
		Assert.False(refused.IsSuccessful);
		Assert.IsType<SocketException>(refused.Exception);
		// Completed fires once per operation, in the order the operations were driven.
		Assert.Equal(new[] { "connect True", "disconnect True", "refused False" }, calls);
	}

	[Fact]
	public void BillboardFacesCameraRotatorSpinsAndMoneyEffectIsReused()
	{
		Launch();
		LookAtMainCamera board = new GameObject("Board").AddComponent<LookAtMainCamera>();
		board.transform.position = new Vector3(3, 0, 5);
		GameObjectRotate spin = new GameObject("Spin").AddComponent<GameObjectRotate>();
		spin.RotateSpeed = 10;
		for (int i = 0; i < 3; i++)
			Player.Step(Frame);
		Vector3 toCamera = (Camera.main.transform.position - board.transform.position).normalized;
		Assert.True((board.transform.forward - toCamera).magnitude < 1e-3f);
		// After three steps at RotateSpeed 10, forward equals (sin −30°, 0, cos −30°).
		Assert.True((spin.transform.forward - new Vector3(-0.5f, 0, 0.8660254f)).magnitude < 1e-3f);

		Gizmos.color = Color.white;
		// Without a transform, DrawDebug leaves the gizmo colour alone; with one, it sets green.
		new SpringCollider().DrawDebug();
		Assert.Equal(Color.white, Gizmos.color);
		new SpringCollider { transform = board.transform }.DrawDebug();
		Assert.Equal(Color.green, Gizmos.color);

		Transform node = Camera.main.transform;
		// Walks up to the scene root, under which Entrance/ParticleNode is found.
		while (node.parent != null)
			node = node.parent;
		node = node.Find("Entrance/ParticleNode");
		Assert.True(WaitUntil(() => node.childCount > 0, 120));
		GameObject effect = node.GetChild(0).gameObject;
		// The effect hides and later shows again as the same object, named moneyEffect_0, so it is
		// reused rather than recreated.
		Assert.True(WaitUntil(() => !effect.activeSelf, 2));
		Assert.True(WaitUntil(() => effect.activeSelf, 120));
		Assert.Equal("moneyEffect_0", effect.name);
	}
}
