// Stand-in for the phone's native bridge sound player WJSound2D (the native layer is not available here).
using UnityEngine;

public static class WJSound2D
{
	public static void StopAllEffect()
	{
		Debug.Log("WJSound2D: stop all effects");
	}
}
