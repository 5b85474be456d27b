/*
 * Stores values of any kind by key in a Dictionary whose comparer is chosen once in the
 * constructor: the keys' own equality, or KeyComparer for case-insensitive string keys. A missing
 * key reads as null or as a given default, and when nulls are not allowed, storing null deletes
 * the key instead. Serialization writes the two flags and parallel arrays of keys and values. On
 * reading, the constructor rebuilds an empty dictionary and keeps the arrays until
 * OnDeserialization adds them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EldaVo.Utils.Properties
{
    /// <summary>
    /// A property bag that keeps its keys in the order they were added and serializes its entries.
    /// </summary>
    [Serializable]
    public class SimplePropertySet : ISimplePropertySet, ISerializable, IDeserializationCallback
    {
        private readonly bool caseSensitive;
        private readonly bool allowNullValues;
        private readonly Dictionary<object, object> values;

        /// <summary>
        /// The entries read by the serialization constructor, added once the whole graph is read.
        /// </summary>
        private object[] deserializedKeys;
        private object[] deserializedValues;

        #region Constructors

        public SimplePropertySet()
            : this(true, true)
        {
        }

        /// <param name="caseSensitive">False makes string keys match whatever their case.</param>
        /// <param name="allowNullValues">False makes storing null remove the key.</param>
        public SimplePropertySet(bool caseSensitive, bool allowNullValues)
        {
            this.caseSensitive = caseSensitive;
            this.allowNullValues = allowNullValues;
            // A null comparer makes the Dictionary use the keys' own Equals and GetHashCode. With
            // KeyComparer, storing under "Name" and reading "NAME" finds the same entry.
            values = new Dictionary<object, object>(caseSensitive ? null : new KeyComparer());
        }

        /// <summary>
        /// The flags go through the chaining constructor first, so the dictionary already has its
        /// final comparer. The arrays are only kept here because key objects in the graph may not
        /// be fully read yet, and hashing them now could file them wrongly.
        /// </summary>
        protected SimplePropertySet(SerializationInfo info, StreamingContext context)
            : this(info.GetBoolean("CaseSensitive"), info.GetBoolean("AllowNullValues"))
        {
            deserializedKeys = (object[])info.GetValue("Keys", typeof(object[]));
            deserializedValues = (object[])info.GetValue("Values", typeof(object[]));
        }

        #endregion

        #region ISimplePropertySet

        public object this[object key]
        {
            get
            {
                object value;
                // An absent key and one stored with null both read as null; ContainsKey tells them
                // apart. A null key makes the Dictionary throw ArgumentNullException.
                return values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                // With allowNullValues false, null is never kept: it removes the key, and removing
                // an absent key does nothing.
                if (value == null && !allowNullValues)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }
            }
        }

        public object this[string key, object defaultValue]
        {
            get
            {
                object value;
                // The default is used only when the key is absent; a stored null still comes back
                // as null.
                return values.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        /// <summary>
        /// This is the Dictionary's live key collection, so it shows later changes, and changing
        /// the set while enumerating it throws.
        /// </summary>
        public ICollection Keys { get { return values.Keys; } }

        public bool ContainsKey(object key)
        {
            return values.ContainsKey(key);
        }

        public bool Remove(object key)
        {
            return values.Remove(key);
        }

        public bool IsMissingNullOrEmpty(object key)
        {
            object value = this[key];
            // Gives true for a missing key, a stored null or the empty string; a string of spaces,
            // or any value that is not a string, gives false.
            return value == null || (value as string) == string.Empty;
        }

        #endregion

        #region ISerializable and IDeserializationCallback

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            object[] keys = new object[values.Count];
            object[] items = new object[values.Count];
            // Dictionary lists Keys and Values in the same order, so keys[i] and items[i] stay a
            // pair for OnDeserialization.
            values.Keys.CopyTo(keys, 0);
            values.Values.CopyTo(items, 0);
            info.AddValue("CaseSensitive", caseSensitive);
            info.AddValue("AllowNullValues", allowNullValues);
            info.AddValue("Keys", keys);
            info.AddValue("Values", items);
        }

        public void OnDeserialization(object sender)
        {
            // The null check makes a second call, or a call on a set that was not deserialized,
            // add nothing. Entries go straight into the Dictionary, not through the public setter
            // and its null rule.
            for (int i = 0; deserializedKeys != null && i < deserializedKeys.Length; i++)
            {
                values[deserializedKeys[i]] = deserializedValues[i];
            }
            deserializedKeys = deserializedValues = null;
        }

        #endregion

        /// <summary>
        /// Compares string keys without regard to case, and other keys as they compare themselves.
        /// </summary>
        private sealed class KeyComparer : IEqualityComparer<object>
        {
            /// <summary>
            /// StringComparer's object overload compares two strings ignoring case and otherwise
            /// falls back to the objects' own Equals, so keys that are not strings still work.
            /// </summary>
            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                return StringComparer.OrdinalIgnoreCase.Equals(x, y);
            }

            int IEqualityComparer<object>.GetHashCode(object obj)
            {
                return StringComparer.OrdinalIgnoreCase.GetHashCode(obj);
            }
        }
    }
}
