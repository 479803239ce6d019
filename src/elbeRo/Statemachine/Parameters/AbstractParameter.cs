using System;
using UnityEngine;

namespace elbeRo.Statemachine
{
	/// <summary>
	/// A field of an action or condition: a constant, or a reference to a parameter of the
	/// statemachine, whose value it then reads and writes.
	/// </summary>
	[Serializable]
	public abstract class AbstractParameter
	{
		[SerializeField]
		private StatemachineParameter parameter;

		public StatemachineParameter Parameter
		{
			get
			{
				return parameter;
			}
			set
			{
				parameter = value;
			}
		}
	}

	[Serializable]
	public abstract class AbstractParameter<T> : AbstractParameter
	{
		[SerializeField]
		private T value;

		public T Value
		{
			get
			{
				if(Parameter)
					return Parameter.Value is T t ? t : default(T);
				return value;
			}
			set
			{
				if(Parameter)
					Parameter.Value = value;
				else
					this.value = value;
			}
		}

		public static implicit operator T(AbstractParameter<T> parameter)
		{
			return parameter.Value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ParameterAttribute : Attribute
	{
		public enum Type
		{
			Any,
			Constant,
			ParameterReference,
		}

		public Type AllowedType { get; set; }

		public bool Optional { get; set; }
	}
}
