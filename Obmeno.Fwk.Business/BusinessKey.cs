/*
 * Serializable name/value pair that identifies a record by a key column, optionally qualified by a
 * table name. It has helpers for an SQL parameter name, a blank-value test and typed retrieval.
 */
using System;

namespace Obmeno.Fwk.Business
{
    [Serializable]
    public sealed class BusinessKey
    {
        public BusinessKey()
        {
            TableName = string.Empty;
            KeyName = string.Empty;
            KeyValue = null;
        }
        public BusinessKey(string keyName)
        {
            TableName = string.Empty;
            KeyName = keyName;
            KeyValue = null;
        }
        public BusinessKey(string keyName, object value)
        {
            TableName = string.Empty;
            KeyName = keyName;
            KeyValue = value;
        }
        public BusinessKey(string keyName, Guid value)
        {
            TableName = string.Empty;
            KeyName = keyName;
            KeyValue = value;
        }

        public string TableName { get; set; } = null!;
        public string KeyName { get; set; } = null!;

        public string SqlKeyName => "@" + KeyName;

        public object? KeyValue { get; set; }

        /// <summary>
        /// True when KeyValue is null or its string form is empty or only whitespace, so a key
        /// holding " " counts as missing.
        /// </summary>
        public bool IsKeyValueNull
        {
            get
            {
                if (KeyValue == null)
                {
                    return true;
                }
                if (string.IsNullOrEmpty(KeyValue.ToString()))
                {
                    return true;
                }
                if (string.IsNullOrWhiteSpace(KeyValue.ToString()))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A plain cast with no conversion. A key built from text holds a string, so
        /// GetValue&lt;int&gt;() on it throws InvalidCastException.
        /// </summary>
        public T GetValue<T>()
        {
            return (T)KeyValue!;
        }


    }
}
