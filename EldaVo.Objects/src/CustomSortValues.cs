/*
 * Holds an ordered, editable list of custom sort values and converts it to and from XML. WriteXml
 * writes one child element per entry, named after the CustomSortValue type. ReadXml reads back
 * only elements with that name, builds a CustomSortValue for each and appends it to the list.
 * Clone gives a list of copied entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
	[Serializable]
	public class CustomSortValues : ICustomSortValues
	{
		List<ICustomSortValue> innerList;

		public CustomSortValues()
		{
			this.innerList = new List<ICustomSortValue>();
		}

        /// <summary>
        /// The list passed in is kept as it is, not copied, so a change made through either
        /// reference shows in both.
        /// </summary>
        public CustomSortValues(List<ICustomSortValue> customSortValues)
        {
            this.innerList = customSortValues;
        }

		#region ICollection<ICustomSortValue> Members

		public void Add(ICustomSortValue customSortValue)
		{
			this.innerList.Add(customSortValue);
		}

		public void Clear()
		{
			this.innerList.Clear();
		}

		public bool Contains(ICustomSortValue customSortValue)
		{
			return this.innerList.Contains(customSortValue);
		}

		public void CopyTo(ICustomSortValue[] customSortValues, int index)
		{
			this.innerList.CopyTo(customSortValues, index);
		}

		public int Count
		{
			get { return this.innerList.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(ICustomSortValue customSortValue)
		{
			return this.innerList.Remove(customSortValue);
		}

		#endregion

		#region IEnumerable<ICustomSortValue> Members

		/// <summary>
		/// Returns a plain List&lt;ICustomSortValue&gt; of copies, not a CustomSortValues.
		/// </summary>
		public object Clone()
		{
			IList<ICustomSortValue> clonedList = new List<ICustomSortValue>();

			foreach (ICustomSortValue customSortValue in this.innerList)
			{
				// Each entry is copied through its own Clone, so how deep the copy goes depends on
				// the entry's type.
				clonedList.Add((ICustomSortValue)customSortValue.Clone());
			}

			return clonedList;
		}

		IEnumerator<ICustomSortValue> IEnumerable<ICustomSortValue>.GetEnumerator()
		{
			return this.innerList.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.innerList.GetEnumerator();
		}

		#endregion

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			CustomSortValue customSortValue = null;

			// This is read before ReadStartElement moves past the wrapper. An empty wrapper has no
			// end tag, so returning early avoids a ReadEndElement that would fail.
			bool isEmptyElement = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (isEmptyElement)
				return;

			// Items are appended to whatever the list already holds. Each CustomSortValue.ReadXml
			// has to move the reader past its own element, or this loop would not advance.
			while (reader.IsStartElement(typeof(CustomSortValue).Name))
			{
				customSortValue = new CustomSortValue(new ItemKey(Guid.Empty));
				customSortValue.ReadXml(reader);
				this.innerList.Add(customSortValue);
			}

			reader.ReadEndElement();
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
            foreach (ICustomSortValue customSortValue in this.innerList)
			{
				// The wrapper element is not written here; that is left to the caller. Every entry
				// must implement IXmlSerializable, or the cast below throws InvalidCastException.
				writer.WriteStartElement(typeof(CustomSortValue).Name);
                ((IXmlSerializable)customSortValue).WriteXml(writer);
				writer.WriteEndElement();
			}
		}

		#endregion
	}
}
