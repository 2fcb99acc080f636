/*
 * Turns a nullable DateTime into a SQL parameter value, with null becoming DBNull.
 */
using System;

namespace Obmeno.Fwk.Data;

public static class DateTimeExtensions
{
	public static object ToSqlValue(this DateTime? s)
	{
		if (!s.HasValue)
		{
			return DBNull.Value;
		}
		return s.Value;
	}
}
