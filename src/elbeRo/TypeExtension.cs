/*
 * Uses reflection to gather the fields of a type and of every base type whose declared type can
 * hold a T, including fields typed as subclasses or implementations of T.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace elbeRo
{
	public static class TypeExtension
	{
		public static FieldInfo[] GetAllFields<T>(this Type type, BindingFlags flags)
		{
			List<FieldInfo> fields = new List<FieldInfo>();
			for(Type t = type; t != null; t = t.BaseType)
			{
				// Declared fields are read level by level, so private fields of base classes are
				// found and no field appears twice.
				foreach(FieldInfo field in t.GetFields(flags | BindingFlags.DeclaredOnly))
				{
					if(typeof(T).IsAssignableFrom(field.FieldType))
						fields.Add(field);
				}
			}
			return fields.ToArray();
		}
	}
}
