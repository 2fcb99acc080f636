/*
 * Turns a nullable bool into a SQL parameter value, with null becoming DBNull.
 */
using System;

namespace Obmeno.Fwk.Data;

public static class BoolExtensions
{
	public static object ToSqlValue(this bool? s)
	{
		if (!s.HasValue)
		{
			return DBNull.Value;
		}
		return s;
	}
}
