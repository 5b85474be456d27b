/*
 * Describes a decimal interval from MinValue to MaxValue that can be edited in a property grid as
 * an expandable object and stored as XML or through binary serialization. Both stored forms carry
 * the two bounds under the names MinValue and MaxValue. The XML form writes and reads them in that
 * fixed order inside an element named after the class. Equals and GetHashCode look at the two
 * bounds only.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
        /// ConstrainedValueRange
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public sealed class ConstrainedValueRange : IXmlSerializable, ISerializable
        {
            /// <summary>
            /// Both bounds default to 0, so a new range is 0 to 0. The setters store any value, and
            /// nothing here keeps MinValue at or below MaxValue.
            /// </summary>
            private decimal minValue;
            private decimal maxValue;
    
            /// <summary>
            /// Constructor for ConstrainedValueRange
            /// </summary>
            public ConstrainedValueRange()
            {
                
            }
    
            /// <summary>
            /// copy constructor for ConstrainedValueRange
            /// </summary>
            public ConstrainedValueRange(ConstrainedValueRange other)
            {
                // Copies both bounds; decimals are values, so the copy shares no state with other.
                if (other == null)
                {
                    throw new ArgumentNullException("other");
                }
                
                this.minValue = other.minValue;
                this.maxValue = other.maxValue;
            }
            
            /// <summary>
            /// Gets or sets the mininum value
            /// </summary>
            /// <returns></returns>
            [Description("The minimum value of the range")]
            [Browsable(true)]
            public decimal MinValue
            {
                get
                {
                    return this.minValue;
                }
                set
                {
                    this.minValue = value;
                }
            }
    
            /// <summary>
            /// Gets or sets the maximum value
            /// </summary>
            /// <returns></returns>
            [Browsable(true)]
            [Description("The maximum value of the range")]
            public decimal MaxValue
            {
                get
                {
                    return this.maxValue;
                }
                set
                {
                    this.maxValue = value;
                }
            }
    
            #region IXmlSerializable Members
    
            public XmlSchema GetSchema()
            {
                // Returning null is okay as per the W3 XML Schema specification
                // One can return a non-null when it's desirable to control how
                // the type is serialized such as in a web service.
                return null;
            }
    
            public void ReadXml(XmlReader reader)
            {
                string defaultNamespace = null;
                
                if (reader == null)
                {
                    throw new ArgumentNullException("reader");
                }

                // Consumes the wrapper element named after this class, then expects the two bounds
                // in the order WriteXml writes them.
                reader.ReadStartElement(this.GetType().Name);
                // The cast unboxes, so the element must deserialize to a decimal. defaultNamespace
                // is passed by ref to both calls, so any value the first call sets is seen by the
                // second.
                this.minValue = (decimal)XmlTypeSerializer.XmlDeserialize(reader, ref defaultNamespace);
                this.maxValue = (decimal)XmlTypeSerializer.XmlDeserialize(reader, ref defaultNamespace);
                reader.ReadEndElement();
            }
    
            public void WriteXml(XmlWriter writer)
            {
                if (writer == null)
                {
                    throw new ArgumentNullException("writer");
                }
                
                // MinValue is written before MaxValue, and ReadXml assigns the first value it
                // reads to minValue, so swapping these lines would swap the bounds after a round
                // trip.
                XmlTypeSerializer.XmlSerialize(writer, "MinValue", this.MinValue);
                XmlTypeSerializer.XmlSerialize(writer, "MaxValue", this.MaxValue);
            }
    
            #endregion
                    
            /// <summary>
            /// Binary deserialization constructor; it reads the same two keys that GetObjectData
            /// adds.
            /// </summary>
            private ConstrainedValueRange(SerializationInfo info, StreamingContext context)
            {
                if (info == null)
                {
                    throw new ArgumentNullException("info");
                }
                
                this.MinValue = info.GetDecimal("MinValue");
                this.MaxValue = info.GetDecimal("MaxValue");
            }
            
            [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                if (info == null)
                {
                    throw new ArgumentNullException("info");
                }
                
                info.AddValue("MinValue", MinValue);
                info.AddValue("MaxValue", MaxValue);
            }
    
            #region Object Overrides
            public override bool Equals(object obj)
            {
                ConstrainedValueRange valueObj = obj as ConstrainedValueRange;
                
                if (valueObj == null)
                {
                    return false;
                }
                
                // Decimal comparison ignores scale, so bounds of 1.0 and 1.00 count as equal.
                if (this.MinValue != valueObj.MinValue ||
                    this.MaxValue != valueObj.MaxValue)
                {
                    return false;
                }

                return true;
            }
            
            /// <summary>
            /// Built from both bounds, so ranges that Equals finds equal hash alike.
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                // Combines the two bound hashes with XOR. Decimals that compare equal hash alike
                // whatever their scale, and a range whose bounds are equal, such as 5 to 5, hashes
                // to 0 because x ^ x is 0.
                return this.MinValue.GetHashCode() ^ this.MaxValue.GetHashCode();
            }
            #endregion
        }
}
