/*
 * Turns a string into a SQL parameter value, and a null or empty string becomes DBNull.
 */
using System;

namespace Obmeno.Fwk.Data;

public static class StringExtensions
{
	public static object ToSqlValue(this string s)
	{
		if (string.IsNullOrEmpty(s))
		{
			return DBNull.Value;
		}
		return s;
	}
}
