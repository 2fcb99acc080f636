/*
 * Helpers for the business layer. Nullable numbers become DBNull.Value for database parameters.
 * Any value can be parsed and rounded to a warehouse quantity precision. Strings fall back to the
 * next alternative when empty.
 */
using Obmeno.Fwk.Enumerates;
using System;

namespace Obmeno.Fwk.Business
{
    public static class BaseTypeExtensions
    {
        /// <summary>
        /// Boxes the value, or returns DBNull.Value when it has none, so the result can be assigned
        /// directly to an ADO.NET parameter value.
        /// </summary>
        public static object ToSql(this int? value)
        {
            return value == null ? DBNull.Value : (object)value;
        }
        /// <summary>
        /// Same mapping as the int overload, for nullable decimals.
        /// </summary>
        public static object ToSql(this decimal? value)
        {
            return value == null ? DBNull.Value : (object)value;
        }

        /// <summary>
        /// Parses the value's ToString() with the current culture. Text that does not parse gives
        /// zero, and a null value throws NullReferenceException. Math.Round uses banker's rounding,
        /// so 2.5 with zero decimals gives 2. A negative precision or one above 28 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static decimal ToWarehouseQuantity(this object value, int quantityNumberOfDecimal)
        {
            if (decimal.TryParse(value.ToString(), out decimal quantity))
            {
                // A precision above five is capped in effect: the quantity is first rounded to
                // five places, so the second rounding changes nothing. For example, 1.2345678 with
                // precision 7 returns 1.23457.
                if (quantityNumberOfDecimal > 5)
                {
                    quantity = Math.Round(quantity, 5);
                }
                return Math.Round(quantity, quantityNumberOfDecimal);
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Returns s1 when the value is null or empty. Whitespace-only text counts as a value and
        /// is returned as it is.
        /// </summary>
        public static string? Coalesce(this string? value, string? s1)
        {
            if (value == null)
            {
                return s1;
            }
            else
            {
                if (string.IsNullOrEmpty(value))
                {
                    return s1;
                }
                else
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// With an empty value, s1 is taken unless it is null or empty, and then s2 is taken. For
        /// example, Coalesce("", "", "B") returns "B".
        /// </summary>
        public static string? Coalesce(this string? value, string? s1, string? s2)
        {
            if (value == null)
            {
                if (s1 == null)
                {
                    return s2;
                }
                else
                {
                    return s1;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(s1))
                    {
                        return s2;
                    }
                    else
                    {
                        return s1;
                    }
                }
                else
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// Extends the same chain to a third fallback: an empty value with empty s1 and s2 returns
        /// s3, which may itself be null.
        /// </summary>
        public static string? Coalesce(this string? value, string? s1, string? s2, string? s3)
        {
            if (value == null)
            {
                if (s1 == null)
                {
                    if (s2 == null)
                    {
                        return s3;
                    }
                    else
                    {
                        return s2;
                    }
                }
                else
                {
                    return s1;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(s1))
                    {
                        if (string.IsNullOrEmpty(s2))
                        {
                            return s3;
                        }
                        else
                        {
                            return s2;
                        }
                    }
                    else
                    {
                        return s1;
                    }
                }
                else
                {
                    return value;
                }
            }
        }

    }
}
