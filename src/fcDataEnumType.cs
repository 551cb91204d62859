/*
 * Builds, once per enum type, a table from each value's name hash to the value, so Convert maps a
 * name string back to its enum value.
 */
using System;
using System.Collections.Generic;

public static class fcDataEnumType<Type>
{
	private static readonly Dictionary<int, Type> _type_list;

	private static Type _first_type;

	static fcDataEnumType()
	{
		fcDataEnumType<Type>._type_list = new Dictionary<int, Type>();
		Array values = Enum.GetValues(typeof(Type));
		bool first_set = false;
		foreach (Type value in values)
		{
			if (!first_set)
			{
				fcDataEnumType<Type>._first_type = value;
				first_set = true;
			}
			fcDataEnumType<Type>._type_list[value.ToString().GetHashCode()] = value;
		}
	}

	public static Type Convert(string value)
	{
		int hashCode = value.GetHashCode();
		Type result;
		if (!fcDataEnumType<Type>._type_list.TryGetValue(hashCode, out result))
		{
			// Unmatched names fall back to the first value Enum.GetValues returned; value must be
			// non-null.
			return fcDataEnumType<Type>._first_type;
		}
		return result;
	}
}
