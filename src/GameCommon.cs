/*
 * Small string helpers that split a comma list into trimmed parts, turn exponent-form numbers into
 * plain digits through BigDecimal, and format a second count as a countdown clock.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 通用字符串工具。
/// </summary>
public static class GameCommon
{
	/// <summary>
	/// "a, b,c" → ["a", "b", "c"]（逗号分隔，每项去空白）。
	/// </summary>
	public static List<string> StringToList_comma(this string s)
	{
		List<string> result = new List<string>();
		// An empty string yields one empty item, and "a,,b" keeps the blank middle part.
		foreach (string part in s.Split(','))
		{
			result.Add(part.Trim());
		}
		return result;
	}

	/// <summary>
	/// 把指数形式（如 "1.5E+07"）改写成普通数字（"15000000"）；没有指数的原样返回。
	/// </summary>
	public static string ScientificNotationChangeToD(string s)
	{
		if (s.IndexOfAny(new[] { 'e', 'E' }) < 0)
		{
			return s;
		}
		return new BigDecimal(s).GetValue();
	}

	/// <summary>
	/// 倒计时文字：不足一小时 "mm:ss"，否则 "hh:mm:ss"；不足一秒的部分进位到整秒。
	/// </summary>
	public static string TransTimeSecondIntToString(this float seconds)
	{
		// Rounding up means 1.2 seconds shows as 00:02, and negative input clamps to 00:00.
		int total = Math.Max(0, (int)Math.Ceiling(seconds));
		TimeSpan t = TimeSpan.FromSeconds(total);
		if (total < 3600)
		{
			return string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
		}
		return string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
	}
}
