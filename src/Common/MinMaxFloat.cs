/*
 * A serializable float range; RandomRange returns a value between min and max, both included.
 */
using System;
using UnityEngine;

[Serializable]
public struct MinMaxFloat
{
	public float min;
	public float max;

	public MinMaxFloat(float min, float max)
	{
		this.min = min;
		this.max = max;
	}

	public float RandomRange()
	{
		return UnityEngine.Random.Range(min, max);
	}
}
