/*
 * A base class for field attributes whose value is a plain string.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public abstract class StringFieldAttribute : BaseFieldAttribute<string>
    {
        protected StringFieldAttribute() : base()
        {
        }
        
        protected StringFieldAttribute(string attributeValue) : base(attributeValue)
        {
        }
        
        protected StringFieldAttribute(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        
        /// <summary>
        /// Returns the text unchanged in place of the base parsing through a one-string
        /// constructor, so a string set through SerializedAttributeValue comes back as it was. The
        /// base getter still turns a null value into "".
        /// </summary>
        protected override string CreateValueFromString(string serializedValue)
        {
           return serializedValue;
        }
    }
}
