using System;
using System.ComponentModel;
using System.Linq;

namespace Obmeno.Fwk.Enumerates
{
    /// <summary>
    /// Converts enum members to and from the short codes in their Description attributes. The codes
    /// are what gets stored or scanned, so a member's code must not change once data exists.
    /// </summary>
    public static class EnumerateHelper
    {
        /// <summary>
        /// Returns the first Description text, or the member name when there is none. A null
        /// argument returns null.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            if (value == null)
            {
                return null;
            }

            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return value.ToString();
            }
            else
            {
                return attributes[0].Description;
            }
        }

        /// <summary>
        /// An empty code gives the first member from Enum.GetValues, which lists members in
        /// ascending value order. Otherwise the trimmed code is matched case-insensitively against
        /// each member's code; a code that matches none gives default(T).
        /// </summary>
        public static T GetValue<T>(this string description)
        {
            if(string.IsNullOrEmpty(description))
            {
                return (T)Enum.GetValues(typeof(T)).Cast<object>().First();
            }
            else
            {
                return (T)(Enum.GetValues(typeof(T)).Cast<object>().FirstOrDefault(value => GetDescription((Enum)value).ToLower().Equals(description.Trim().ToLower())) ?? default(T));
            }
        }

        /// <summary>
        /// nullValue is cast straight to T, so it must be a boxed T. Whitespace-only input is not
        /// caught here and is trimmed by the overload it falls through to.
        /// </summary>
        public static T GetValue<T>(string description, object nullValue)
        {
            if (string.IsNullOrEmpty(description))
            {
                return (T)nullValue;
            }

            return EnumerateHelper.GetValue<T>(description);
        }

        /// <summary>
        /// Matches on the numeric value, not on the code. For InventoryAdjustmentModeType, 1 finds
        /// ByRound, whose code is "2". A value of no member gives default(T).
        /// </summary>
        public static T GetValue<T>(int value)
        {
            return (T)(Enum.GetValues(typeof(T)).Cast<object>().FirstOrDefault(v => value == Convert.ToInt32(v)) ?? default(T));
        }

        /// <summary>
        /// Looks up by the text of value.ToString(), so a boxed enum is matched by its member name
        /// against the codes.
        /// </summary>
        public static T GetValue<T>(object value)
        {
            return EnumerateHelper.GetValue<T>(value.ToString());
        }

        /// <summary>
        /// Blank input gives new T(), which is the zero-valued member, and returns false. Unlike
        /// GetValue, the code is not trimmed before matching. A code of no member also gives new T()
        /// and false.
        /// </summary>
        public static bool TryGetValue<T>(string description, out T result) where T : new()
        {
            if (string.IsNullOrEmpty(description) || string.IsNullOrWhiteSpace(description))
            {
                result = new T();
                return false;
            }
            else
            {
                object found = Enum.GetValues(typeof(T)).Cast<object>().FirstOrDefault(value => GetDescription((Enum)value).ToLower().Equals(description.ToLower()));
                result = found == null ? new T() : (T)found;
                return found != null;
            }
        }

        /// <summary>
        /// Null gives the zero-valued member and false; any other object is matched by its
        /// ToString() text.
        /// </summary>
        public static bool TryGetValue<T>(object description, out T result) where T : new()
        {
            if (description == null)
            {
                result = new T();
                return false;
            }
            else
            {
                return EnumerateHelper.TryGetValue(description.ToString(), out result);
            }
        }
    }
}
