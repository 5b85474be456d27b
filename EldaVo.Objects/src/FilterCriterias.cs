/*
 * Holds an ordered, mutable list of filter criteria and gives it add, remove, copy, deep-clone and
 * XML read and write operations. Every member works on one inner List. The list-taking constructor
 * stores the caller's list itself, so later changes made through either are seen by both. ReadXml
 * consumes a wrapper element that WriteXml leaves to the caller, and inside it there is one
 * FilterCriteria element per entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class FilterCriterias : IFilterCriterias
    {
        private List<IFilterCriteria> innerList;

        public FilterCriterias()
        {
            this.innerList = new List<IFilterCriteria>();
        }

        public FilterCriterias(List<IFilterCriteria> filterCriterias)
        {
            this.innerList = filterCriterias;
        }

        public void Add(IFilterCriteria filterCriteria)
        {
            this.innerList.Add(filterCriteria);
        }

        public void Clear()
        {
            this.innerList.Clear();
        }

        public bool Contains(IFilterCriteria filterCriteria)
        {
            return this.innerList.Contains(filterCriteria);
        }

        public void CopyTo(IFilterCriteria[] filterCriterias, int index)
        {
            this.innerList.CopyTo(filterCriterias, index);
        }

        public int Count
        {
            get
            {
                return this.innerList.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(IFilterCriteria filterCriteria)
        {
            // Criteria whose key is Guid.Empty are matched by display text instead of by the
            // list's own equality. The first entry whose ToString is the same, by a
            // case-sensitive, culture-aware comparison, is removed. With two entries both printing
            // "Age is less than 30", only the earlier one goes. If no text matches, false is
            // returned without falling back to List.Remove.
            if (filterCriteria is FilterCriteria)
            {
                if ((((FilterCriteria)filterCriteria).Id.Key is Guid) && (((Guid)((FilterCriteria)filterCriteria).Id.Key) == Guid.Empty))
                {
                    for (int i = 0; i < this.innerList.Count; i++)
                    {
                        if (string.Compare(this.innerList[i].ToString(), filterCriteria.ToString()) == 0)
                        {
                            this.innerList.RemoveAt(i);
                            return true;
                        }
                    }
                    return false;
                }
            }
            return this.innerList.Remove(filterCriteria);
        }

        public object Clone()
        {
            IFilterCriterias filterCrits = new FilterCriterias();

            // Each entry is cloned through its own Clone, so the copy shares no criteria objects
            // with this collection.
            foreach (IFilterCriteria filterCrit in this.innerList)
                filterCrits.Add((IFilterCriteria)filterCrit.Clone());

            return filterCrits;
        }

        #region IEnumerable<IFilterCriteria> Members

        IEnumerator<IFilterCriteria> IEnumerable<IFilterCriteria>.GetEnumerator()
        {
            return this.innerList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.innerList.GetEnumerator();
        }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ReadXml(XmlReader reader)
        {
            FilterCriteria filterCrit = null;

            bool isEmptyElement = reader.IsEmptyElement;
            // The start tag is consumed before the check; an empty element has no end tag, so
            // returning here avoids trying to read one.
            reader.ReadStartElement();
            if (isEmptyElement)
                return;

            // Each FilterCriteria.ReadXml call has to consume its whole element, or this loop
            // would not advance. Entries are appended to whatever the list already holds.
            while (reader.IsStartElement(typeof(FilterCriteria).Name))
            {
                filterCrit = new FilterCriteria();

                filterCrit.ReadXml(reader);

                this.innerList.Add(filterCrit);
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Every entry is cast to the concrete FilterCriteria, so any other IFilterCriteria
            // implementation in the list throws InvalidCastException.
            foreach (FilterCriteria filterCrit in this.innerList)
            {
                writer.WriteStartElement(typeof(FilterCriteria).Name);

                filterCrit.WriteXml(writer);

                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
