using UnityEngine;

/// <summary>
/// 数学扩展。
/// </summary>
public static class EasyMath
{
	/// <summary>
	/// 投影到地面：(x, 0, z)。返回 Vector3，调用方拿它与 Vector3 比较。
	/// </summary>
	public static Vector3 Math_Vector3toVector2xz(this Vector3 v)
	{
		return new Vector3(v.x, 0, v.z);
	}
}
