/*
 * Attribute carrying the lower and upper limits for the min/max slider; they default to 0 and 1.
 */
using UnityEngine;


/// <summary>
/// 功能：在面板上显示最小/最大值滑动条
/// </summary>
public class MinMaxRangeAttribute: PropertyAttribute
{
	public float minLimit = 0.0f;
	public float maxLimit = 1.0f;

	public MinMaxRangeAttribute(float minLimit, float maxLimit)
	{
		this.minLimit = minLimit;
		this.maxLimit = maxLimit;
	}
}
