/*
 * Sends one tracking event with the amount in invariant culture, so 1.5 never becomes "1,5", plus
 * the reason code.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 钻石消耗打点。
/// </summary>
public static class RenveVanHelper
{
	public static void Track(string eventName, float amount, int reason)
	{
		EventTrackingHelper.TrackEvent(eventName, new Dictionary<string, string>
		{
			{ "amount", amount.ToString(CultureInfo.InvariantCulture) },
			{ "reason", reason.ToString() },
		});
	}
}
