using System;

namespace EldaVo.Objects
{
    /// <summary>
    /// IFieldAttributes are classes which store scouting fieldtype attributes.  Common attributes
    /// are things like 'Editor Type' or 'Is Reportable'.
    /// </summary>
    public interface IFieldAttribute
    {
        /// <summary>
        /// Gets or sets the attribute value.
        /// </summary>
        /// <value>The attribute value.</value>
        object AttributeValue { get; set; }
        /// <summary>
        /// Serialized form of AttributeValue, used when the attribute is written out.
        /// </summary>
        string SerializedAttributeValue { get; }
    }
}
