using System;
using UnityEngine;

/// <summary>
/// A range of floats, e.g. the delay between two wobbles.
/// </summary>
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

	/// <summary>
	/// A random value between min and max, both included.
	/// </summary>
	public float RandomRange()
	{
		return UnityEngine.Random.Range(min, max);
	}
}
