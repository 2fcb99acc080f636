/*
 * Turns any object into a SQL parameter value, and both null and Guid.Empty become DBNull.
 */
using System;

namespace Obmeno.Fwk.Data;

public static class ObjectExtension
{
	public static object ToSqlValue(this object o)
	{
		if (o == null)
		{
			return DBNull.Value;
		}
		if (o is Guid || o is Guid?)
		{
			Guid? source = o as Guid?;
			if (source.HasValue && source.GetValueOrDefault().Equals(Guid.Empty))
			{
				return DBNull.Value;
			}
		}
		return o;
	}
}
