/*
 * Exact decimal numbers stored as a BigInteger mantissa and a power-of-ten scale, with parsing
 * from numeric strings and plain-digit output. The private constructor normalises every result: it
 * folds a negative scale into the mantissa and strips trailing decimal zeros. Addition,
 * subtraction and ordering first bring both operands to the larger scale with Align, while
 * multiplication only adds the scales. Equality and hashing then compare the normalised fields
 * directly.
 */
using System;
using System.Globalization;
using System.Numerics;

/// <summary>
/// 任意大小的十进制数：值 = m_mantissa × 10^(-m_scale)。总是去掉小数末尾的 0，
/// 所以同一个值只有一种表示（Equals / GetHashCode 依赖这一点）。默认值为 0。
/// </summary>
public struct BigDecimal : IEquatable<BigDecimal>
{
	private readonly BigInteger m_mantissa;
	private readonly int m_scale;

	private BigDecimal(BigInteger mantissa, int scale)
	{
		// Worked case "1.5E+07": the string constructor passes mantissa 15 with scale 1 - 7 = -6,
		// which becomes 15000000 with scale 0.
		if (scale < 0)
		{
			mantissa *= BigInteger.Pow(10, -scale);
			scale = 0;
		}
		// 1.500 arrives as 1500 with scale 3 and leaves as 15 with scale 1; any zero gets scale 0
		// below, so 0.00 equals 0.
		while (scale > 0 && !mantissa.IsZero && (mantissa % 10).IsZero)
		{
			mantissa /= 10;
			scale--;
		}
		m_mantissa = mantissa;
		m_scale = mantissa.IsZero ? 0 : scale;
	}

	/// <summary>
	/// 接受整数、"0.###" 小数和 float/double.ToString() 的指数形式（如 "1.5E+07"），按不变区域解析；
	/// 调用方用当前区域格式化数字，所以当前区域的小数点和负号也认。
	/// </summary>
	public BigDecimal(string value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(nameof(value));
		}
		NumberFormatInfo local = NumberFormatInfo.CurrentInfo;
		string text = value.Trim().Replace(local.NumberDecimalSeparator, ".").Replace(local.NegativeSign, "-");
		int exponent = 0;
		int e = text.IndexOfAny(new[] { 'e', 'E' });
		if (e >= 0)
		{
			exponent = int.Parse(text.Substring(e + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
			text = text.Substring(0, e);
		}
		int scale = 0;
		int dot = text.IndexOf('.');
		if (dot >= 0)
		{
			// Scale counts the digits after the dot: "12.340" gives text "12340" and scale 3,
			// normalised to 1234 with scale 2.
			scale = text.Length - dot - 1;
			text = text.Remove(dot, 1);
		}
		this = new BigDecimal(BigInteger.Parse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture), scale - exponent);
	}

	/// <summary>
	/// 普通数字串：没有指数，整数不带 ".0"，有小数时保留全部小数位。
	/// </summary>
	public string GetValue()
	{
		string digits = BigInteger.Abs(m_mantissa).ToString(CultureInfo.InvariantCulture);
		string sign = m_mantissa.Sign < 0 ? "-" : string.Empty;
		if (m_scale == 0)
		{
			return sign + digits;
		}
		if (digits.Length <= m_scale)
		{
			// Pads so at least one digit stands before the point: mantissa 5 with scale 3 becomes
			// "0005", printed "0.005".
			digits = new string('0', m_scale - digits.Length + 1) + digits;
		}
		int point = digits.Length - m_scale;
		return sign + digits.Substring(0, point) + "." + digits.Substring(point);
	}

	public override string ToString()
	{
		return GetValue();
	}

	/// <summary>
	/// 把两个数放大到同一个 scale，得到可直接相加或比较的整数。
	/// </summary>
	private static int Align(BigDecimal a, BigDecimal b, out BigInteger ma, out BigInteger mb)
	{
		int scale = Math.Max(a.m_scale, b.m_scale);
		// Example: 1.5 (15, scale 1) and 2 (2, scale 0) become 15 and 20 at scale 1, so the sum is
		// 35, that is 3.5.
		ma = a.m_mantissa * BigInteger.Pow(10, scale - a.m_scale);
		mb = b.m_mantissa * BigInteger.Pow(10, scale - b.m_scale);
		return scale;
	}

	public static BigDecimal operator +(BigDecimal a, BigDecimal b)
	{
		int scale = Align(a, b, out BigInteger ma, out BigInteger mb);
		return new BigDecimal(ma + mb, scale);
	}

	public static BigDecimal operator -(BigDecimal a, BigDecimal b)
	{
		int scale = Align(a, b, out BigInteger ma, out BigInteger mb);
		return new BigDecimal(ma - mb, scale);
	}

	public static BigDecimal operator *(BigDecimal a, BigDecimal b)
	{
		// Scales add: 1.5 × 0.2 is 15 × 2 = 30 at scale 2, normalised to 3 at scale 1, that is
		// 0.3.
		return new BigDecimal(a.m_mantissa * b.m_mantissa, a.m_scale + b.m_scale);
	}

	private int CompareTo(BigDecimal other)
	{
		Align(this, other, out BigInteger ma, out BigInteger mb);
		return ma.CompareTo(mb);
	}

	public static bool operator >(BigDecimal a, BigDecimal b) { return a.CompareTo(b) > 0; }
	public static bool operator <(BigDecimal a, BigDecimal b) { return a.CompareTo(b) < 0; }
	public static bool operator ==(BigDecimal a, BigDecimal b) { return a.Equals(b); }
	public static bool operator !=(BigDecimal a, BigDecimal b) { return !a.Equals(b); }

	public bool Equals(BigDecimal other)
	{
		// Field comparison is enough only because every constructor path normalises; 1.50 and 1.5
		// share one representation.
		return m_scale == other.m_scale && m_mantissa == other.m_mantissa;
	}

	public override bool Equals(object obj)
	{
		return obj is BigDecimal other && Equals(other);
	}

	public override int GetHashCode()
	{
		return HashCode.Combine(m_mantissa, m_scale);
	}
}
