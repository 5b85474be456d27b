using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using EldaVo.ObjectModel;
using EldaVo.Utils.Serialization;
using System.ComponentModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// ConstrainedValueStrings
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public sealed class ConstrainedValueStrings : IXmlSerializable, ISerializable
    {
        /// <summary>
        /// Can be null after deserialization, because the "as" cast on read gives null for a
        /// missing or wrongly typed list.
        /// </summary>
        private List<string> valueList;
        
        /// <summary>
        /// Constructor for ConstrainedValueStrings
        /// </summary>
        public ConstrainedValueStrings()    
            {
            this.valueList = new List<string>();
            }

        /// <summary>
        /// Copy constructor for ConstrainedValueStrings
        /// </summary>
        public ConstrainedValueStrings(ConstrainedValueStrings other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            
            // The copy gets its own list holding the source's strings, so changes to either one
            // stay in that one.
            this.valueList = new List<string>();
            this.valueList.AddRange(other.valueList);
        }


        /// <summary>
        /// ValueList
        /// </summary>
        /// <returns></returns>
        [Browsable(true)]
        [Description("The list values for this field")]
        [Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<string> ValueList
        {
            get
            {
                return this.valueList;
            }
            set
            {
                this.valueList = value;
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

            reader.ReadStartElement(this.GetType().Name);
            // The cast throws when the stored element is not a List<string>.
            this.valueList = (List<string>)XmlTypeSerializer.XmlDeserialize(reader, ref defaultNamespace);
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            
            // Writes the list under "ValueList". ReadXml consumes it by its position rather than
            // by this name.
            XmlTypeSerializer.XmlSerialize(writer, "ValueList", this.valueList);
        }

        #endregion

        #region ISerializable Members
        
        private ConstrainedValueStrings(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            this.valueList = info.GetValue("ValueList", typeof(List<string>)) as List<string>;
        }
        
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            info.AddValue("ValueList", valueList, typeof(List<string>));
        }

        #endregion
        
        #region Object Overrides
        
        public override bool Equals(object obj)
        {
            ConstrainedValueStrings valueObj = obj as ConstrainedValueStrings;
            
            if (valueObj == null)
            {
                return false;
            }
            
            // Lists are compared by their strings in order, so two separate lists with the same
            // strings are equal.
            if (this.valueList != valueObj.valueList &&
                (this.valueList == null || valueObj.valueList == null || !this.valueList.SequenceEqual(valueObj.valueList)))
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Built from the strings, so objects that Equals finds equal hash alike.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 0;
            if (this.valueList != null)
            {
                foreach (string value in this.valueList)
                {
                    hash = unchecked(hash * 31 + (value == null ? 0 : value.GetHashCode()));
                }
            }
            return hash;
        }
        
        #endregion
    }
}
