/*
 * List of settings searched by exact, case-sensitive key. Typed reads convert the stored value for
 * enums, booleans, ints and decimals, and cast everything else directly.
 */
using System;
using System.Collections.Generic;
using Obmeno.Fwk.Enumerates;

namespace Obmeno.Fwk.Business.Models
{
    public class EnterpriseSettingModelCollection : List<EnterpriseSettingModel>
    {
        /// <summary>
        /// Overwrites the value of every entry with that key, so duplicates stay in step. An
        /// unknown key adds nothing.
        /// </summary>
        public void SetValue(string key, object value)
        {
            foreach (EnterpriseSettingModel item in this)
            {
                if (item.Key == key)
                {
                    item.Value = value;
                }
            }

        }

        /// <summary>
        /// Only the first entry with the key is read; a missing key returns default(T).
        /// </summary>
        public T? GetValue<T>(string key)
        {
            foreach (EnterpriseSettingModel item in this)
            {
                if (item.Key == key)
                {
                    Type type = typeof(T);
                    if (type.IsEnum)
                    {
                        return EnumerateHelper.GetValue<T>(item.Value);
                    }
                    //noEnum
                    switch (type.FullName)
                    {
                        // Types are chosen by FullName, so a nullable T such as int? falls through
                        // to the plain cast below. A boolean is true only when the value's text is
                        // "true" in any letter case; "1" or "yes" give false.
                        case "System.Boolean":
                            {
                                return (T)(object)(bool.TrueString.ToUpper().Equals(item.Value!.ToString()!.ToUpper()));
                            }
                        // Convert.ToInt32 parses strings with the current culture. It returns 0
                        // for null and throws FormatException for non-numeric text such as "abc".
                        case "System.Int32":
                            {
                                return (T)(object)Convert.ToInt32(item.Value);
                            }
                        case "System.Decimal":
                            {
                                return (T)(object)Convert.ToDecimal(item.Value);
                            }
                        // No conversion happens here: the stored value is cast as it is. Asking
                        // for a type other than its actual type, which is string after parsing,
                        // throws InvalidCastException.
                        default:
                            {
                                return (T)item.Value!;
                            }
                    }
                }
            }

            return default;
        }

        public bool TryGetValue(string key, out object? value)
        {
            foreach (EnterpriseSettingModel item in this)
            {
                if (item.Key == key)
                {
                    value = item.Value;
                    return true;
                }
            }

            value = null;
            return false;
        }

        /// <summary>
        /// Returns true as soon as the key is found, applying the same conversions as
        /// GetValue&lt;T&gt;. A failed conversion throws instead of returning false.
        /// </summary>
        public bool TryGetValue<T>(string key, out T? value)
        {
            foreach (EnterpriseSettingModel item in this)
            {
                if (item.Key == key)
                {
                    Type type = typeof(T);
                    if (type.IsEnum)
                    {
                        value = EnumerateHelper.GetValue<T>(item.Value);
                        return true;
                    }
                    //noEnum
                    switch (type.FullName)
                    {
                        case "System.Boolean":
                            {
                                value = (T)(object)(bool.TrueString.ToUpper().Equals(item.Value!.ToString()!.ToUpper()));
                                return true;
                            }
                        case "System.Int32":
                            {
                                value = (T)(object)Convert.ToInt32(item.Value);
                                return true;
                            }
                        case "System.Decimal":
                            {
                                value = (T)(object)Convert.ToDecimal(item.Value);
                                return true;
                            }
                        default:
                            {
                                value = (T)item.Value!;
                                return true;
                            }
                    }
                }
            }

            value = default;
            return false;
        }

    }
}
