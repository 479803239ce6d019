using System;

namespace elbeRo.Attributes
{
	/// <summary>
	/// A field the scene must set.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class VerifyNotNull : Attribute
	{}

	/// <summary>
	/// A field whose asset the inspector shows as a preview of the given type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class Preview : Attribute
	{
		public Preview(Type type)
		{}
	}
}
