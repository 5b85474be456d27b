/*
 * Builds a named, owned set that maps tag-and-distribute group names to colours on top of
 * ObjectReference, which keeps the set's name and id. Binary serialization writes name, owner and
 * the dictionary after the base data, and the deserializing constructor reads them back under the
 * same keys. XML reading and writing only pass through to the base, so owner and dictionary travel
 * only in the binary form.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using EldaVo.ObjectModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EldaVo.Objects
{
    [Serializable]
    public class TagAndDistributeSetObject : ObjectReference
    {
        /// <summary>
        /// The deserializing constructor ensures a non-null dictionary; the three-argument
        /// constructor and the setter keep the caller's own instance, so the caller's later changes
        /// show here.
        /// </summary>
        private Dictionary<string, Color> tagAndDistributeObjects;
        private string tagAndDistributeSetOwner;

        public TagAndDistributeSetObject()
        {
            tagAndDistributeObjects = new Dictionary<string, Color>();
            TagAndDistributeSetName = String.Empty;
            TagAndDistributeSetOwner = string.Empty;
        }

        public TagAndDistributeSetObject(string tdSetName, string tdSetOwner, Dictionary<string, Color> tdObjects)
        {
            this.tagAndDistributeObjects = tdObjects;
            this.TagAndDistributeSetName = tdSetName;
            this.TagAndDistributeSetOwner = tdSetOwner;
        }

        protected TagAndDistributeSetObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Any failure while reading leaves the fields that were not reached at their defaults;
            // a dictionary not read is left empty, as a new set has it.
            try
            {
                TagAndDistributeSetName = (string)info.GetValue("TagAndDistributeSetName", typeof(string));
                TagAndDistributeSetOwner = (string)info.GetValue("TagAndDistributeSetOwner", typeof(string));
                // The as cast turns a value of another type into null instead of throwing, and
                // null is replaced below.
                tagAndDistributeObjects = info.GetValue("TagAndDistributeObjects", typeof(Dictionary<string, Color>)) as Dictionary<string, Color>;
            }
            catch (Exception )
            {
                //ignore......
            }

            if (tagAndDistributeObjects == null)
            {
                tagAndDistributeObjects = new Dictionary<string, Color>();
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first, and the key names written here must match those read in the
            // deserializing constructor.
            base.GetObjectData(info, context);
            info.AddValue("TagAndDistributeSetName", TagAndDistributeSetName);
            info.AddValue("TagAndDistributeSetOwner", TagAndDistributeSetOwner);
            info.AddValue("TagAndDistributeObjects", tagAndDistributeObjects);
        }

        public Dictionary<string, Color> TagAndDistributeObjects
        {
            get
            {
      
                    return tagAndDistributeObjects;
                
            }
            set
            {
                tagAndDistributeObjects = value;
            }
        }
        public String TagAndDistributeSetName
        {
            get
            {
                // The set name is the base Name, so renaming the set renames the reference as
                // well.
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        public String TagAndDistributeSetOwner
        {
            get 
            {
                return tagAndDistributeSetOwner;
            }
            set
            {
                tagAndDistributeSetOwner = value;
            }
        }
        public ItemKey TagAndDistributeSetId
        {
            get 
            {
                // Read-only here; the id is whatever ObjectReference holds.
                return base.Id;
            }
        }
        /// <summary>
        /// Shows the set name, which is empty for a set made by the parameterless constructor.
        /// </summary>
        public override string ToString()
        {
            return TagAndDistributeSetName;
        }

        #region IXmlSerializable Members

        public override System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Only the base reads and writes XML, so owner and dictionary are not part of the XML
        /// form.
        /// </summary>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
        }

        #endregion
    }
}
