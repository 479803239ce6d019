/*
 * Concrete serializable parameter types, one per value type, built on AbstractParameter<T>. Each
 * value is either a constant or a reference to a statemachine parameter.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine
{
	[Serializable]
	public class BoolParameter : AbstractParameter<bool>
	{
		public static implicit operator BoolParameter(bool value)
		{
			// With no statemachine parameter set, the Value setter stores a constant. So
			// BoolParameter p = true gives a constant true.
			return new BoolParameter { Value = value };
		}
	}

	[Serializable]
	public class IntParameter : AbstractParameter<int>
	{}

	[Serializable]
	public class FloatParameter : AbstractParameter<float>
	{
		public static implicit operator FloatParameter(float value)
		{
			// Same as the bool conversion. For example, FloatParameter f = 2.5f gives a constant
			// 2.5.
			return new FloatParameter { Value = value };
		}
	}

	[Serializable]
	public class StringParameter : AbstractParameter<string>
	{}

	[Serializable]
	public class ColorParameter : AbstractParameter<Color>
	{}

	[Serializable]
	public class Vector2Parameter : AbstractParameter<Vector2>
	{}

	[Serializable]
	public class Vector3Parameter : AbstractParameter<Vector3>
	{}

	[Serializable]
	public class QuaternionParameter : AbstractParameter<Quaternion>
	{}

	[Serializable]
	public class ObjectParameter : AbstractParameter<UnityEngine.Object>
	{}

	/// <summary>
	/// Takes any object. The value is read back with an is-test against object.
	/// </summary>
	[Serializable]
	public class InstanceParameter : AbstractParameter<object>
	{}

	/// <summary>
	/// Holds a bool like BoolParameter but is a separate type, with no implicit conversion from
	/// bool.
	/// </summary>
	[Serializable]
	public class TriggerParameter : AbstractParameter<bool>
	{}

	[Serializable]
	public class GameObjectParameter : AbstractParameter<GameObject>
	{}
}
