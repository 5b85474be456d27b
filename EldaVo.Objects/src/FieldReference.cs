namespace EldaVo.Objects
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using System.Xml;
	using System.Security.Permissions;
	
	using EldaVo.ObjectModel;

	#endregion

	
	/// <summary>
	/// Represents a field reference.
	/// </summary>
	[Serializable]
	public class FieldReference : ObjectReference, IFieldReference
	{
		#region "Constructors"

		/// <summary>
		/// Initializes a new instance of the FieldReference class.
		/// </summary>
		protected FieldReference()
		{
			
		}


		/// <summary>
		/// Initializes a new instance of the FieldReference class. 
		/// </summary>
		/// <param name="key">The key of the field.</param>
		/// <param name="name">The name of the field.</param>
		/// <param name="baseType">The type of the field.</param>
		/// <param name="description">The description of the field.</param>
		/// <exception cref="ArgumentNullException">The baseType parameter is NULL.</exception>
		public FieldReference(string key, string name, Type baseType, string description)
			: base(key, name)
		{
			// BaseType is never null after construction, and GetEditorType and the serializers
			// rely on that.
			if (baseType == null)
				throw new ArgumentNullException(nameof(baseType));

			this.baseType = baseType;
			this.description = description;
		}


		/// <summary>
		/// Initializes a new instance of the FieldReference class. 'Copy constructor'
		/// </summary>
		/// <param name="other">The FieldReference object to be copied from.</param>
		/// <exception cref="ArgumentNullException">The other parameter is NULL.</exception>
		public FieldReference(IFieldReference other)
			: base(other)
		{
			// This check comes after base(other) has already run, so a null may fail first inside
			// the base constructor.
			if (other == null)
				throw new ArgumentNullException(nameof(other));

			// Copying a reference with no base type would break the rule that BaseType is always
			// set.
			if (other.BaseType == null)
				throw new ArgumentNullException("other.BaseType");


			this.baseType = other.BaseType;
			this.description = other.Description;
		}
		#endregion

		//--------------------------------------------------------------------------------------------------------
		#region "Fields & Properties"

		private Type baseType;
		private String description;

		/// <summary>
		/// Gets the key of the field.
		/// </summary>
		public string Key
		{
			get
			{
				// An unset key reads as an empty string rather than null.
				if (this.Id.Key == null)
					return string.Empty;

				return (string)this.Id;
			}
		}


		/// <summary>
		/// Gets or sets the display name of the field.
		/// </summary>
		/// <exception cref="ArgumentNullException">In a set accessor: The value is NULL.</exception>
		public virtual String DisplayName
		{
			get { return this.Name; }
			set { this.Name = value; }
		}


		/// <summary>
		/// Gets the type of the field.
		/// </summary>
		public Type BaseType
		{
			get { return this.baseType; }
		}


		/// <summary>
		/// Gets or sets the description of the field.
		/// </summary>
		public virtual String Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// Only the primitive numeric type codes count as numeric; Char, Boolean, DateTime and
		/// enums do not.
		/// </summary>
		protected static bool IsNumeric(Type baseType)
		{
			// Type.GetTypeCode on an enum returns the code of its underlying type, so an enum is
			// given Object here and does not count as numeric.
			TypeCode typeCode = baseType.IsEnum ? TypeCode.Object : Type.GetTypeCode(baseType);
			bool isNumeric = false;

			switch (typeCode)
			{
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					isNumeric = true;
					break;
			}

			return isNumeric;
		}
		#endregion

		//--------------------------------------------------------------------------------------------------------
		#region Base Type Methods

		/// <summary>
		/// Retrieves an EditorType value for the specified system type.
		/// </summary>
		/// <returns>An EditorType enumeration value that is translated for the specified base type.</returns>
		public virtual EditorTypeFieldAttribute.EditorType GetEditorType()
		{
			// The order of checks matters: numeric is tested before IsEnum, so IsNumeric must not
			// count enums, which get the DropDownList.
			if (BaseType == typeof(bool))
				return EditorTypeFieldAttribute.EditorType.CheckBox;
			if (BaseType == typeof(string) || IsNumeric(BaseType))
				return EditorTypeFieldAttribute.EditorType.AutoCompleteText;
			if (BaseType == typeof(DateTime))
				return EditorTypeFieldAttribute.EditorType.Calendar;
			if (BaseType == typeof(TimeSpan))
				return EditorTypeFieldAttribute.EditorType.Duration;
			if (BaseType.IsEnum)
				return EditorTypeFieldAttribute.EditorType.DropDownList;
			// Only the exact type List<Guid> matches; subclasses and other Guid collections get
			// None.
			if (BaseType == typeof(List<Guid>))
				return EditorTypeFieldAttribute.EditorType.PlayerParticipation;

			return EditorTypeFieldAttribute.EditorType.None;
		}
		#endregion

		//--------------------------------------------------------------------------------------------------------
		#region "Serialization"

		/// <summary>
		/// Initializes a new instance of the FieldReference class.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="ArgumentNullException">The info paramter is NULL.</exception>
		protected FieldReference(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException(nameof(info));

			// The type is stored as an assembly-qualified name, so the assembly holding it must be
			// loadable when deserializing.
			string typeName = info.GetString("BaseTypeName");

			// Passing true for throwOnError makes a bad name throw TypeLoadException instead of
			// returning null; the ignoreCase argument is false, so the match is case-sensitive.
			baseType = Type.GetType(typeName, true, false);
			if (baseType == null)
				throw new SerializationException("invalid baseTypeName");

			description = info.GetString("Description");
		}


		/// <summary>
		/// Populates a SerializationInfo object with the information required to serialize the current FieldReference object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="ArgumentNullException">The info parameter is NULL.</exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException(nameof(info));

			base.GetObjectData(info, context);

			// The assembly-qualified name is what the deserializing constructor reads back with
			// Type.GetType.
			info.AddValue("BaseTypeName", BaseType.AssemblyQualifiedName);
			// Description can be null, and the null is stored as is.
			info.AddValue("Description", Description);
		}


		/// <summary>
		/// Deserializes a FieldReference from it XML representation.
		/// </summary>
		/// <param name="reader">The XmlReader stream from which the object is desearialized.</param>
		/// <exception cref="ArgumentNullException">The reader parameter is NULL.</exception>
		/// <exception cref="SerializationException">FieldReference's BaseTypeName attribute is invalid.</exception>
		public override void ReadXml(XmlReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException(nameof(reader));

			// The base class reads its own elements first, so the order of elements here must
			// match WriteXml.
			base.ReadXml(reader);

			// ReadElementString requires the next element to be named exactly BaseTypeName,
			// otherwise XmlException is thrown.
			string typeName = reader.ReadElementString("BaseTypeName");
			baseType = Type.GetType(typeName, true, false);

			if (baseType == null)
				throw new SerializationException("invalid baseTypeName");

			description = reader.ReadElementString("Description");

			// Moves the reader past the closing tag so the caller can continue with the next
			// sibling.
			base.ReadPastEndElement(reader);
		}


		/// <summary>
		/// Converts a FieldReference object into its XML representation.
		/// </summary>
		/// <param name="writer">The XmlWriter stream to which the object is serialized.</param>
		/// <exception cref="ArgumentNullException">The writer parameter is NULL.</exception>
		public override void WriteXml(XmlWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException(nameof(writer));

			// The elements are written after the base content, in the same order that ReadXml
			// reads them.
			base.WriteXml(writer);

			writer.WriteElementString("BaseTypeName", BaseType.AssemblyQualifiedName);
			// A null Description is written as an empty element, so after a round trip it reads
			// back as an empty string.
			writer.WriteElementString("Description", Description);
		}
		#endregion
		#region ICloneable Members

		/// <summary>
		/// Clones this FieldReference object.
		/// </summary>
		/// <returns>A deep copy of this FieldReference object.</returns>
		public object Clone()
		{
			// The copy constructor copies the Type and description references; both are immutable,
			// so sharing them is enough.
			return new FieldReference(this);
		}
		#endregion
	}
}
