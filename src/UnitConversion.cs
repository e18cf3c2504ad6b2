/// <summary>
/// 金额的短文字：每 3 位进一个单位 K、M、B、T，之后为 aa、ab … az、ba …；
/// 保留最多两位小数（截断、不进位，去掉末尾的 0），如 "1234567" → "1.23M"、"12.5" → "12.5"。
/// 输入可为整数、小数或指数形式。
/// </summary>
public static class UnitConversion
{
	/// <summary>
	/// Indexes 0 to 4 name the first five groups; from group 5 on, Unit switches to two letters.
	/// </summary>
	private static readonly string[] s_units = { "", "K", "M", "B", "T" };

	public static string StringDisplay(string num)
	{
		string plain = new BigDecimal(num).GetValue();
		string sign = string.Empty;
		if (plain.StartsWith("-"))
		{
			sign = "-";
			plain = plain.Substring(1);
		}
		int dot = plain.IndexOf('.');
		string intPart = dot < 0 ? plain : plain.Substring(0, dot);
		string fraction = dot < 0 ? string.Empty : plain.Substring(dot + 1);
		// 单位序号 = (整数位数 - 1) / 3
		int group = (intPart.Length - 1) / 3;
		string head = intPart;
		if (group > 0)
		{
			head = intPart.Substring(0, intPart.Length - group * 3);
			fraction = intPart.Substring(head.Length);
		}
		if (fraction.Length > 2)
		{
			fraction = fraction.Substring(0, 2);
		}
		fraction = fraction.TrimEnd('0');
		// Drops the sign when everything truncates away, so "-0.001" shows "0" rather than "-0".
		if (head == "0" && fraction.Length == 0)
		{
			sign = string.Empty;
		}
		return sign + head + (fraction.Length > 0 ? "." + fraction : string.Empty) + Unit(group);
	}

	/// <summary>
	/// 单客收入等 float.ToString() 的短文字，规则同 StringDisplay。
	/// </summary>
	public static string ConvertString(string num)
	{
		return StringDisplay(num);
	}

	private static string Unit(int group)
	{
		if (group < s_units.Length)
		{
			return s_units[group];
		}
		// Past "T" two letters follow: group 5 gives "aa", group 6 gives "ab" and group 31 gives
		// "ba".
		int i = group - s_units.Length;
		return ((char)('a' + i / 26 % 26)).ToString() + (char)('a' + i % 26);
	}
}
