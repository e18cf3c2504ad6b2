/*
 * Builds string dictionaries for analytics events and hands them to
 * EventTrackingHelper.TrackEvent. Ad events carry type, state, placement and failure reason, and
 * every other event carries value, kind and extra. Level reads the number of rooms in the save.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 游戏内打点（广告、任务、钻石），转发给 EventTrackingHelper。
/// </summary>
public static class MagicTavernHelper
{
	public enum ADS_FAILED
	{
		None,
		NetworkNotReachable,
		NotReady,
		Cooldown,
		UserCancel,
	}

	/// <summary>
	/// 玩家进度：已开的房间数。
	/// </summary>
	public static int Level
	{
		get { return BaseSingleton<UserDataManager>.instance.RoomDatas.Count; }
	}

	/// <param name="state">1 开始，2 关闭/得到奖励，3 失败，4 点击</param>
	/// <param name="placement">(int)ERewardVideoType 或 (int)EInserType</param>
	public static void TrackADS(string adType, int state, int placement, ADS_FAILED reason)
	{
		EventTrackingHelper.TrackEvent("ads", new Dictionary<string, string>
		{
			{ "type", adType },
			{ "state", state.ToString() },
			{ "placement", placement.ToString() },
			{ "reason", reason.ToString() },
		});
	}

	/// <summary>
	/// 通用打点：事件名加三个参数（值、类别、附加信息）。
	/// </summary>
	public static void Track(string eventName, object value, object kind, object extra)
	{
		EventTrackingHelper.TrackEvent(eventName, new Dictionary<string, string>
		{
			{ "value", Text(value) },
			{ "kind", Text(kind) },
			{ "extra", Text(extra) },
		});
	}

	private static string Text(object o)
	{
		// Null becomes an empty string, and other values use the invariant culture, so 1.5 is sent
		// as "1.5" in every locale.
		return o == null ? string.Empty : System.Convert.ToString(o, CultureInfo.InvariantCulture);
	}
}
