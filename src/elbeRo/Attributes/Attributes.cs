/*
 * Two marker attributes for fields with no behaviour of their own. The Type passed to Preview is
 * not stored.
 */
using System;

namespace elbeRo.Attributes
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class VerifyNotNull : Attribute
	{}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class Preview : Attribute
	{
		public Preview(Type type)
		{}
	}
}
