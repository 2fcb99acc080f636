/*
 * Ordered, list-backed collection of BusinessKey entries. It can be built from a dictionary or
 * from "name|value" strings, and turned back into arrays, a pipe-joined string or a DataTable
 * filter expression. Lookups by name take the first key whose KeyName matches case-sensitively,
 * while Remove and IndexOf match the BusinessKey instance itself. Duplicate names are allowed, but
 * name-based accessors see only the first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Obmeno.Fwk.Business
{
    public sealed class BusinessKeyCollection : IList<BusinessKey>
    {
        private readonly List<BusinessKey> _list = new();

        public BusinessKeyCollection()
        {
        }

        /// <summary>
        /// Each dictionary entry becomes a key with a string value, in the dictionary's enumeration
        /// order.
        /// </summary>
        public BusinessKeyCollection(Dictionary<string, string> dictionary)
        {
            foreach (string name in dictionary.Keys)
            {
                _list.Add(new BusinessKey(name, dictionary[name]));
            }
        }

        /// <summary>
        /// Parses each item as "name|value". An item without "|" throws IndexOutOfRangeException,
        /// and any text after a second "|" is dropped. This is the format ToArrayString produces,
        /// so values come back as strings: a Guid key round-trips as its text.
        /// </summary>
        public BusinessKeyCollection(List<string> keys)
        {
            foreach (var item in keys)
            {
                string[] parts = item.Split('|');
                string name = parts[0];
                string val = parts[1];
                BusinessKey key = new(name, val);
                _list.Add(key);
            }
        }

        public int IndexOf(BusinessKey item)
        {
            return _list.IndexOf(item);
        }

        public object?[] ToObjectArray()
        {
            object?[] res = new object[_list.Count];
            for (int i = 0; i < _list.Count; i++)
            {
                res[i] = _list[i].KeyValue;
            }
            return res;
        }

        /// <summary>
        /// Holds the same values as ToObjectArray. The non-null element type is only declared, so
        /// an entry whose KeyValue is null still appears as null.
        /// </summary>
        public object[] ToListObject()
        {
            object[] res = new object[_list.Count];
            for (int i = 0; i < _list.Count; i++)
            {
                res[i] = _list[i].KeyValue!;
            }
            return res;
        }

        /// <summary>
        /// Each entry becomes "name|value"; a null value gives "name|".
        /// </summary>
        public string[] ToArrayString()
        {
            string[] res = new string[_list.Count];
            for (int i = 0; i < _list.Count; i++)
            {
                res[i] = $"{_list[i].KeyName}|{_list[i].KeyValue}";
            }
            return res;
        }
        /// <summary>
        /// Joins all pairs with "|", so keys a=1 and b=2 give "a|1|b|2". It hides object.ToString
        /// rather than overriding it, so it runs only when called through this type.
        /// </summary>
        public new string ToString()
        {
            StringBuilder res = new();
            for (int i = 0; i < _list.Count; i++)
            {
                if (i == 0)
                {
                    res.Append($"{_list[i].KeyName}|{_list[i].KeyValue}");
                }
                else
                {
                    res.Append($"|{_list[i].KeyName}|{_list[i].KeyValue}");
                }
            }
            return res.ToString();
        }




        public void Insert(int index, BusinessKey item)
        {
            _list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        public BusinessKey this[int index]
        {
            get => _list[index];
            set => _list[index] = value;
        }

        /// <summary>
        /// Returns the first key whose KeyName equals name (ordinal, case-sensitive), or null when
        /// none does. There is no setter.
        /// </summary>
        public BusinessKey? this[string name]
        {
            get
            {
                return _list.FirstOrDefault(key => key.KeyName.Equals(name));
            }
        }

        public void Add(BusinessKey item)
        {
            _list.Add(item);
        }

        public void Add(string keyName, object value)
        {
            _list.Add(new BusinessKey(keyName, value));
        }

        public void Add(string keyName)
        {
            _list.Add(new BusinessKey(keyName, null));
        }

        public void Add(string tableName, string keyName)
        {
            BusinessKey b = new(keyName)
            {
                TableName = tableName,
            };
            _list.Add(b);
        }
        public void Add(string tableName, string keyName, object value)
        {
            BusinessKey b = new(keyName, value)
            {
                TableName = tableName,
            };
            _list.Add(b);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Matches by KeyName rather than by instance, so a different key object with the same name
        /// counts as contained. A null item returns false.
        /// </summary>
        public bool Contains(BusinessKey? item)
        {
            if (item == null)
            {
                return false;
            }
            return _list.Any(i => i.KeyName.Equals(item.KeyName));
        }

        public bool ContainsByKeyName(string keyName)
        {
            return _list.Any(i => i.KeyName.Equals(keyName));
        }

        public void CopyTo(BusinessKey[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count => _list.Count;

        public bool IsReadOnly => false;

        /// <summary>
        /// Removes by instance, since BusinessKey does not override Equals. A separate object with
        /// the same name is not removed.
        /// </summary>
        public bool Remove(BusinessKey item)
        {
            return _list.Remove(item);
        }

        public IEnumerator<BusinessKey> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// Returns true as soon as one key has a value whose string form is not null, empty or
        /// whitespace.
        /// </summary>
        public bool HasValues()
        {
            foreach (BusinessKey key in _list)
            {
                if (!string.IsNullOrWhiteSpace(key.KeyValue?.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a DataTable.Select-style filter that quotes every value and doubles single
        /// quotes. For example, code=O'Neil and year=2024 give "code='O''Neil' AND year='2024'". A
        /// null value yields "name=''", and an empty collection yields an empty string.
        /// </summary>
        public string GetWhereString()
        {
            StringBuilder sb = new();
            foreach (BusinessKey key in _list)
            {
                if (sb.Length > 0)
                {
                    sb.Append(" AND ");
                }

                sb.Append($"{key.KeyName}='{key.KeyValue?.ToString()?.Replace("'", "''")}'");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns default(T) when the name is absent. Otherwise it casts through
        /// BusinessKey.GetValue, so a type mismatch throws.
        /// </summary>
        public T? GetValue<T>(string keyName)
        {
            if (ContainsByKeyName(keyName))
            {
                return this[keyName]!.GetValue<T>();
            }
            return default;
        }

        public string[] GetNameArray()
        {
            string[] v = new string[Count];
            for (int i = 0; i < Count; i++)
            {
                v[i] = this[i].KeyName;
            }
            return v;
        }

        public object?[] GetValueArray()
        {
            object?[] v = new object[Count];
            for (int i = 0; i < Count; i++)
            {
                v[i] = this[i].KeyValue;
            }
            return v;
        }

        /// <summary>
        /// The initializer calls Add(string, object), so the Guid is stored boxed and
        /// GetValue&lt;Guid&gt; later returns it directly.
        /// </summary>
        public static BusinessKeyCollection Factory(string name, Guid value)
        {
            return new BusinessKeyCollection()
            {
                { name, value }
            };
        }

        public static BusinessKeyCollection Factory(string name1, Guid value1, string name2, Guid value2)
        {

            return new BusinessKeyCollection()
            {
                { name1, value1 },
                { name2, value2 }
            };
        }
    }
}
