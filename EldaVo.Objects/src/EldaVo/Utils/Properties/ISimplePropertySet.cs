using System.Collections;

namespace EldaVo.Utils.Properties
{
    /// <summary>
    /// A bag of values by key. Reading a missing key gives null.
    /// </summary>
    public interface ISimplePropertySet
    {
        object this[object key] { get; set; }

        /// <summary>
        /// The stored value, or defaultValue when the key is missing.
        /// </summary>
        object this[string key, object defaultValue] { get; }

        ICollection Keys { get; }

        bool ContainsKey(object key);

        bool Remove(object key);

        /// <summary>
        /// True when the key is missing or holds null or an empty string.
        /// </summary>
        bool IsMissingNullOrEmpty(object key);
    }
}
