using System;

namespace EldaVo.ObjectModel
{
    /// <summary>
    /// The key of an item: a Guid or a string. Text that reads as a Guid becomes a Guid key, so a
    /// key written with ToString reads back equal. Keys compare by value.
    /// </summary>
    [Serializable]
    public sealed class ItemKey : IEquatable<ItemKey>
    {
        private readonly object key;

        public ItemKey(Guid key)
        {
            this.key = key;
        }

        public ItemKey(string key)
        {
            Guid guid;
            this.key = Guid.TryParse(key, out guid) ? (object)guid : key;
        }

        public ItemKey(ItemKey other)
        {
            key = other.key;
        }

        /// <summary>
        /// A Guid or a string.
        /// </summary>
        public object Key { get { return key; } }

        public static explicit operator Guid(ItemKey itemKey)
        {
            return (Guid)itemKey.key;
        }

        public static explicit operator string(ItemKey itemKey)
        {
            return itemKey == null ? null : itemKey.ToString();
        }

        public static bool operator ==(ItemKey left, ItemKey right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(ItemKey left, ItemKey right)
        {
            return !(left == right);
        }

        public bool Equals(ItemKey other)
        {
            return !ReferenceEquals(other, null) && Equals(key, other.key);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ItemKey);
        }

        public override int GetHashCode()
        {
            return key == null ? 0 : key.GetHashCode();
        }

        /// <summary>
        /// The key text as written to XML.
        /// </summary>
        public override string ToString()
        {
            return key == null ? string.Empty : key.ToString();
        }
    }
}
