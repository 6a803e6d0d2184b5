using UnityEngine;

/// <summary>
/// Eases a value from iMin (at time 0) to iMax (at iTotalTime); a time past either end holds
/// that end's value.
/// </summary>
public static class Easing
{
	public static float InQuad(float iTime, float iTotalTime, float iMax, float iMin)
	{
		float aT = Mathf.Clamp01(iTime / iTotalTime);
		return (iMax - iMin) * aT * aT + iMin;
	}

	public static float OutQuad(float iTime, float iTotalTime, float iMax, float iMin)
	{
		float aT = Mathf.Clamp01(iTime / iTotalTime);
		return -(iMax - iMin) * aT * (aT - 2f) + iMin;
	}
}
