using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace EldaVo.Objects
{
    /// <summary>
    /// Ordered list of sort criteria that reads and writes itself as a sequence of SortCriteria
    /// XML elements, mirroring FilterCriterias for sort rules.
    /// </summary>
    [Serializable]
    public class SortCriterias : List<ISortCriteria>, ISortCriterias, IXmlSerializable
    {
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Each entry is cloned, so the new collection shares no criteria with this one.
        /// </summary>
        public object Clone()
        {
            ISortCriterias sortCrits = new SortCriterias();

            foreach (ISortCriteria sortCrit in this)
                sortCrits.Add((ISortCriteria)sortCrit.Clone());

            return sortCrits;
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the wrapper's start tag, then one SortCriteria per child element of that name,
        /// stopping at the first element with another name. An empty wrapper holds no criteria.
        /// Existing entries are kept and new ones are appended.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            SortCriteria sortCrit = null;

            reader.MoveToContent();

            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement();
                return;
            }

            reader.ReadStartElement();

            while (reader.IsStartElement(typeof(SortCriteria).Name))
            {
                sortCrit = new SortCriteria();

                sortCrit.ReadXml(reader);

                this.Add(sortCrit);
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Every entry must be a SortCriteria, because the loop variable casts each one. An
            // empty list writes nothing.
            foreach (SortCriteria sortCrit in this)
            {
                writer.WriteStartElement(typeof(SortCriteria).Name);

                sortCrit.WriteXml(writer);

                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
