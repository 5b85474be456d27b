namespace EldaVo.Objects
{
	#region Using Directives

	using System;
	using System.Runtime.Serialization;
	using System.Xml;


	#endregion


	/// <summary>
	/// Represents a field values property list attribute for a field.
	/// </summary>
	[Serializable]
	public class FieldValuesPropertyListAttribute : BaseFieldAttribute<IFieldValuesPropertyList>
	{

		#region "Constructors"

		/// <summary>
		/// Initializes a new instance of the FieldValuesPropertyListAttribute class.
		/// </summary>
		public FieldValuesPropertyListAttribute()
			: this(new FieldValuesPropertyList())
		{

		}


		/// <summary>
		/// Initializes a new instance of the FieldValuesPropertyListAttribute class.
		/// </summary>
		/// <param name="fieldValuesPropertyList">The field values property list for the attribute.</param>
		protected FieldValuesPropertyListAttribute(IFieldValuesPropertyList fieldValuesPropertyList)
			: base(fieldValuesPropertyList)
		{
		}
		#endregion
		
		//--------------------------------------------------------------------------------------------------------
		#region "Serialization"

		/// <summary>
		/// Initializes a new instance of the FieldValuesPropertyListAttribute class.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="ArgumentNullException">The info parameter is NULL.</exception>
		protected FieldValuesPropertyListAttribute(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#region IXmlSerializable Members

		/// <summary>
		/// Converts an object into its XML representation.
		/// </summary>
		/// <param name="writer">The XmlWriter stream to which the object is serialized.</param>
		public override void WriteXml(XmlWriter writer)
		{
			// Nothing is written when Value is null, so an attribute without a property list
			// becomes an empty element that ReadXml accepts.
			if (Value != null)
				Value.WriteXml(writer);
		}
		
		
		/// <summary>
		/// Generates an object from its XML representation.
		/// </summary>
		/// <param name="reader">The XmlReader stream from which the object is deserialized.</param>
		public override void ReadXml(XmlReader reader)
		{
			// Returns without reading when the reader is not on this attribute's own element, so
			// the caller's position is left unchanged.
			if (reader.LocalName != this.GetType().Name)
				return;

			// An empty element still has to be consumed so the reader moves past it; Value keeps
			// whatever it had before.
			if (reader.IsEmptyElement)
			{
				reader.ReadStartElement();
				return;
			}

			reader.ReadStartElement(this.GetType().Name);
			
			// Always replaces Value with a fresh list before reading, so entries from an earlier
			// value are not merged in.
			this.Value = new FieldValuesPropertyList();
			this.Value.ReadXml(reader);

			// Consumes the closing tag only if the list reader stopped on it, which keeps the
			// reader aligned in either case.
			if (reader.LocalName == this.GetType().Name)
				reader.ReadEndElement();
		}
		#endregion
		#endregion
	}
}
