using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Report headings, each looked up by field key.
    /// </summary>
    public interface IHeadingGroupReference : IObjectReference,
                                                IObjectSerialization
    {

        IEnumerable<HeadingItem> HeadingItems { get; }

        /// <summary>
        /// Item for the given field key.
        /// </summary>
        HeadingItem this[ItemKey fieldKey] { get; }

        /// <summary>
        /// Returns true if the report contains the given field.
        /// </summary>
        /// <remarks>This method takes a field guid, because both FieldKeyObject and PlayFieldKeyObject
        /// use fields, and the FieldKeys should remain independent of where they are being used.
        /// </remarks>
        /// <param name="fieldKey"></param>
        /// <returns></returns>
        bool Contains(ItemKey fieldKey);

        /// <summary>
        /// Checks for a whole heading item, while the other overload checks by field key.
        /// </summary>
        bool Contains(HeadingItem headingItem);

        /// <summary>
        /// True when the group holds no headings.
        /// </summary>
        bool IsEmpty { get; }
    }

}
