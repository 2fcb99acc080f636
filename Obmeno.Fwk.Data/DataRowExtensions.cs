/*
 * Reads typed values from a DataRow column and returns default(T) for a null row or a DBNull cell.
 * Enum targets go through EnumerateHelper, and other types go through GetValueFromSql.
 */
using System;
using System.Data;
using Obmeno.Fwk.Enumerates;

namespace Obmeno.Fwk.Data;

public static class DataRowExtensions
{
	public static T GetFieldValue<T>(this DataRow row, string fieldName, bool checkColumnExist)
	{
		// Only a missing column is skipped here; a null row still falls through and yields
		// default.
		if (checkColumnExist && row != null && !row.Table.Columns.Contains(fieldName))
		{
			return default(T);
		}
		return row.GetFieldValue<T>(fieldName);
	}

	public static T GetFieldValue<T>(this DataRow row, string fieldName)
	{
		if (row == null)
		{
			return default(T);
		}
		if (typeof(T).IsEnum)
		{
			return EnumerateHelper.GetValue<T>(row[fieldName]);
		}
		return GetValueFromSql<T>(row, fieldName);
	}

	public static bool TryGetFieldValue<T>(this DataRow row, string fieldName, out T value)
	{
		if (row == null)
		{
			value = default(T);
			return false;
		}
		// A missing column gives false, but a DBNull cell still gives true with default(T).
		if (!row.Table.Columns.Contains(fieldName))
		{
			value = default(T);
			return false;
		}
		if (typeof(T).IsEnum)
		{
			value = EnumerateHelper.GetValue<T>(row[fieldName]);
			return true;
		}
		value = GetValueFromSql<T>(row, fieldName);
		return true;
	}

	public static T GetValueFromSql<T>(DataRow row, string columnName)
	{
		if (row == null)
		{
			return default(T);
		}
		// DBNull becomes default(T) before Field<T> is called, so a DBNull int column reads as 0.
		if (row[columnName] == DBNull.Value)
		{
			return default(T);
		}
		return row.Field<T>(columnName);
	}
}
