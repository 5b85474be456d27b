/*
 * Describes a field whose settings are stored almost entirely as typed attribute objects. Most
 * properties read the attribute of one exact runtime type and write by replacing it, raising
 * PropertyChange events as they go. LoadTeamSpecificValues runs after construction and after
 * ReadXml, and binds a FieldValuesPropertyList that records which parent values and teams each
 * list value belongs to. GetFieldValues uses those links to filter the value list for the current
 * log item, and GetEditorType derives an editor from the base type, constraints, key and value
 * type. The object persists through binary serialization or through XML, where each attribute is
 * written under its runtime type name; AddFieldValue also raises a static FieldUpdated event
 * shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;
using EldaVo.ObjectModel;
using EldaVo.Utils.Events;

// ReSharper disable once CheckNamespace
namespace EldaVo.Objects
{
	/// <summary>
	/// Represents the implementation of IField
	/// </summary>
    [Serializable]
	public sealed class FieldObject : FieldReference, IField
	{
		#region Member Variables
		/// <summary>
		/// Built in the public constructor for this instance and restored by the serialization
		/// constructor; Clone copies this reference into the new object, so the clone and its
		/// source share one metadata object.
		/// </summary>
		private IObjectMetadata objectMetadata;

		/// <summary>
		/// Read directly by CanEdit and WriteXml, and through the Category property by IsCategory;
		/// null is allowed but makes IsCategory return false.
		/// </summary>
		private string category;
		/// <summary>
		/// Stays null until first needed; InternalAttributes creates it lazily. Because
		/// AddAttribute removes the same exact type before adding, it normally holds at most one
		/// attribute per runtime type.
		/// </summary>
		private IList<IFieldAttribute> attributes;
        /// <summary>
        /// Marked NonSerialized so handlers are not carried through binary serialization; a
        /// deserialized instance starts with no PropertyChange listeners.
        /// </summary>
        [NonSerialized]
        private EventHandler<PropertyValueChangedEventArgs<FieldProperty>> propertyChangeListeners;
	    /// <summary>
	    /// Static, so a single handler list serves all instances: a subscriber hears about updates
	    /// from every FieldObject and stays referenced until it unsubscribes.
	    /// </summary>
	    private static EventHandler<FieldObjectUpdatedEvent> fieldUpdatedListeners;
		#endregion
		#region Methods

        /// <summary>
        /// Gets a system type from the type name.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        /// <returns></returns>
        public static Type GetType(string typeName)
        {
            // Type.GetType(string) returns null rather than throwing when the name does not
            // resolve, so callers must check the result. This overload takes a string and does not
            // replace object.GetType().
            return Type.GetType(typeName);
        }

        /// <summary>
        /// Occurs when [field updated].
        /// </summary>
	    public static event EventHandler<FieldObjectUpdatedEvent> FieldUpdated
	    {
	        add { fieldUpdatedListeners += value; }
	        remove { fieldUpdatedListeners -= value; }
	    }

		public static IField PlayerParticipationField
		{
			get
			{
				// Each read builds a new object, so changes made to one result never reach the
				// next read. Its key is one of the four participation keys, so GetEditorType
				// returns PlayerParticipation even though the value type is FixedList.
				var field = new FieldObject(FieldMetaKeys.PlayerParticipation.All, "Player Participation", typeof(Guid), "Player Participation", "Play.PlayerParticipation");
				field.FieldName = "PlayerParticipation";
				field.ValueType = FieldValueType.FixedList;
				return field;
			}
		}

        public static IField PlayerParticipationOffenseField
        {
            get
            {
                // Follows the same pattern with the offense key; all four participation fields
                // share the Play.PlayerParticipation category and a Guid base type.
                var field = new FieldObject(FieldMetaKeys.PlayerParticipation.Offense, "Player Participation Offense", typeof(Guid), "Player Participation Offense", "Play.PlayerParticipation");
                field.FieldName = "PlayerParticipationOffense";
                field.ValueType = FieldValueType.FixedList;
                return field;
            }
        }

        public static IField PlayerParticipationOfficiatingField
        {
            get
            {
                var field = new FieldObject(FieldMetaKeys.PlayerParticipation.Officiating, "Player Participation Officiating", typeof(Guid), "Player Participation Officiating", "Play.PlayerParticipation");
                field.FieldName = "PlayerParticipationOfficiating";
                field.ValueType = FieldValueType.FixedList;
                return field;
            }
        }

        public static IField PlayerParticipationDefenseField
        {
            get
            {
                var field = new FieldObject(FieldMetaKeys.PlayerParticipation.Defense, "Player Participation Defense", typeof(Guid), "Player Participation Defense", "Play.PlayerParticipation");
                field.FieldName = "PlayerParticipationDefense";
				field.ValueType = FieldValueType.FixedList;
				return field;
			}
		}

		public static IField ClipTypeField
		{
			get
			{
				// This key is not a participation key, so the editor comes from the value type.
				// Trace: a string base with no MaxLength gives AutoCompleteText, and the FixedList
				// value type then overrides it to ComboBoxCellEditor.
				var field = new FieldObject(FieldMetaKeys.Play.ClipType, "Clip Type", typeof(string), "Clip Type", "Play.Shared");
				field.FieldName = "PlayClipType";
				field.ValueType = FieldValueType.FixedList;
				return field;
			}
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the FieldObject class.
		/// </summary>
		public FieldObject()
			: this("NewField", "NewField", typeof(string), string.Empty, string.Empty)
		{}

		/// <summary>
		/// Initializes a new instance of the FieldObject class.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="name"></param>
		/// <param name="baseType"></param>
		/// <param name="description"></param>
		/// <param name="category"></param>
		public FieldObject(string key, string name, Type baseType, string description, string category)
			: this(key, name, baseType, description, category, string.Empty, null)
		{}

		/// <summary>
		/// Initializes a new instance of the FieldObject class.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="name"></param>
		/// <param name="baseType"></param>
		/// <param name="description"></param>
		/// <param name="category"></param>
		/// <param name="attributes"></param>
		public FieldObject(string key, string name, Type baseType, string description, string category, IEnumerable<IFieldAttribute> attributes)
			: this(key, name, baseType, description, category, string.Empty, attributes)
		{ }

		/// <summary>
		/// Initializes a new instance of the FieldObject class.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="name"></param>
		/// <param name="baseType"></param>
		/// <param name="description"></param>
		/// <param name="category"></param>
		/// <param name="defaultFormat"></param>
		public FieldObject(string key, string name, Type baseType, string description, string category, string defaultFormat)
			: this(key, name, baseType, description, category, defaultFormat, null)
		{}

        /// <summary>
        /// This initializer runs before every constructor body; LoadTeamSpecificValues later
        /// replaces it with the instance held by FieldValuesPropertyListAttribute, so the field and
        /// the attribute share one object.
        /// </summary>
        private FieldValuesPropertyList fieldValuesPropertyList = new FieldValuesPropertyList(); 

    	/// <summary>
		/// Initializes a new instance of the FieldObject class.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="name"></param>
		/// <param name="baseType"></param>
		/// <param name="description"></param>
		/// <param name="category"></param>
		/// <param name="defaultFormat"></param>
		/// <param name="attributes"></param>
		public FieldObject(string key, string name, Type baseType, string description, string category, string defaultFormat, IEnumerable<IFieldAttribute> attributes)
			: base(key, name, baseType, description)
		{
			this.category = category;
			
			// Each new instance gets its own metadata tied to itself; Clone overwrites this
			// afterwards with the source's metadata.
			objectMetadata = new ObjectMetadata(this, ObjectTypeReference.FieldType, null);

			// Only a non-empty format creates an attribute. A null format reaches the setter, but
			// DefaultFormat already reads null there, so no attribute is added.
			if(string.Empty != defaultFormat)
			{
				DefaultFormat = defaultFormat;
			}

			// The sequence is copied into a new list, so later attribute edits here do not change
			// the caller's collection; the attribute objects themselves are still shared.
			if(null != attributes)
			{
				this.attributes = new List<IFieldAttribute>(attributes);
			}

		    // Must run after the attributes are copied, because it reads any supplied
		    // FieldValuesPropertyListAttribute and ConstrainedValueStringsFieldAttribute to bind
		    // the property list.
		    LoadTeamSpecificValues();
		}

		/// <summary>
		/// Returns the Object Metdata
		/// </summary>
		public IObjectMetadata ObjectMetadata
		{
			get
			{
				return objectMetadata;
			}
		}
		#endregion

		#region Serialization & Cloning methods
		/// <summary>
		/// Serialize this reference to the specified writer for compare with another object.
		/// </summary>
		/// <param name="writer"/>
		public void SerializeReference(XmlWriter writer)
		{
			if(null == writer)
			{
				throw new ArgumentNullException("writer");
			}

			// Wraps only what FieldReference.WriteXml produces in an element named after
			// FieldReference; the category and attributes are not written.
			writer.WriteStartElement(typeof(FieldReference).Name);
			base.WriteXml(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Creates a Reference to this object
		/// </summary>
		/// <returns></returns>
		public IObjectReference CreateReference()
		{
			return new FieldReference(this);
		}

		/// <summary>
		/// Creates a string representation of this reference.
		/// </summary>
		/// <returns></returns>
		public string CreateSerializedReferenced()
		{
			var stream = new MemoryStream();
			// Entitize writes newline characters as character references, so they survive a
			// reader's line-end normalization.
			var settings = new XmlWriterSettings
								{
									OmitXmlDeclaration = true,
									Encoding = System.Text.Encoding.Unicode,
									NewLineHandling = NewLineHandling.Entitize
								};

			var writer = XmlWriter.Create(stream, settings);
			string serializedReference = null;
			try
			{
				SerializeReference(writer);
				writer.Flush();
				stream.Position = 0;
				// With Encoding.Unicode the writer puts a two-byte UTF-16 byte order mark at the
				// start of the stream; starting at offset 2 and reading Length-2 bytes drops it.
				// GetBuffer can be longer than the data, so Length bounds the read.
				serializedReference = System.Text.Encoding.Unicode.GetString(stream.GetBuffer(), 2, (int)stream.Length-2);
				writer.Close();
			}
			finally
			{
				writer.Close();
				stream.Close();
			}
			return serializedReference;
		}

		#endregion

		#region IField Members

		/// <summary>
		/// Returns the Category that this field object belongs to
		/// </summary>
		public string Category
		{
			get
			{
				return category;
			}
			set
			{
				// An event is raised only on a real change; assigning the current value does
				// nothing.
				if(category != value)
				{
					category = value;
					OnPropertyChange(FieldProperty.Category, value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the description of the FieldObject.
		/// </summary>
		public override string Description
		{
			get { return base.Description; }
			set
			{
				// Compared through the getter, so setting the same description raises no
				// Description event.
				if(Description != value)
				{
					base.Description = value;
					OnPropertyChange(FieldProperty.Description, value);
				}
			}
		}

		/// <summary>
		/// Gets the ContextDefinedIAttributes
		/// </summary>
		public IEnumerable<IFieldAttribute> Attributes
		{
			// Returns the live internal list, created on demand, so it is never null; callers that
			// enumerate it while adding or removing attributes would modify it during enumeration.
			get { return InternalAttributes; }
		}

		#region Attribute Lookup
		/// <summary>
		/// Determines whether this instance has a specific attribute type.
		/// </summary>
		/// <param name="attributeType">Type of the attribute.</param>
		/// <returns>
		///   <c>true</c> if the specified attribute type is found; otherwise, <c>false</c>.
		/// </returns>
		public bool HasAttribute(Type attributeType)
		{
			// Uses the same exact-type match as GetAttribute, so an attribute of a derived type
			// does not count.
			return null != GetAttribute(attributeType);
		}

		/// <summary>
		/// Gets the IFieldAttribute of a specific type.
		/// </summary>
		/// <param name="attributeType">Type of the attribute.</param>
		/// <returns>Returns the attribute, or null if it is not found.</returns>
		public IFieldAttribute GetAttribute(Type attributeType)
		{
			// Compares runtime types exactly, so a subclass instance does not match its base type;
			// the first match in list order is returned.
			foreach(IFieldAttribute attr in Attributes)
			{
				if(attr.GetType() == attributeType)
				{
					return attr;
				}
			}
			return null;
		}
	    #endregion

        /// <summary>
        /// Builds the values a user may pick for this field in the current log item, filtering
        /// ValueList by the current parent value and by the team that applies to this field.
        /// </summary>
        public IAvailableFieldValueList GetFieldValues(ICurrentLogItemInfo currentLogItemInfo)
        {
            var values = new List<IAvailableFieldValue>();
            ItemKey team = null;


            // Both offensive and defensive flags default to true when their attributes are absent,
            // so an unmarked field takes the offensive team. The empty key is used only when both
            // flags are explicitly false.
            if (IsOffensiveField)
            {
                team = currentLogItemInfo.OffensiveTeamId;
            }
            else if (IsDefensiveField)
            {
                team = currentLogItemInfo.DefensiveTeamId;
            }
            else
            {
                team = new ItemKey(Guid.Empty);
            }

            // A log item without a team id is treated like the empty key, which later admits every
            // team-restricted value.
            if (null == team)
            {
                team = new ItemKey(Guid.Empty);
            }

            var parentValue = string.Empty;
            // The parent value is the string form of the log item's value for ParentKey; it stays
            // empty when there is no parent key or no value.
            if (ParentKey != string.Empty)
            {
                var parent = currentLogItemInfo.GetFieldValue(ParentKey);
                if (parent != null)
                {
                    parentValue = parent.ToString();
                }
            }

            if (ValueList != null)
            {
                foreach (var rawValue in ValueList)
                {
                    // A value passes the parent test when it has no parents recorded, or when the
                    // current parent value is among them. For example, a value linked to parent
                    // "Run" is hidden while the parent field holds "Pass".
                    var parentsForValue = FieldValuesPropertyList.GetParentsForValue(rawValue);
                    if (parentsForValue.Count == 0 || parentsForValue.Contains(parentValue))
                    {
                        var teamsForValue = FieldValuesPropertyList.GetTeamsForValue(rawValue);
                        // A value with no team links is offered untagged. For example, a value
                        // linked only to team A is offered tagged with A when the team is A,
                        // dropped when the team is B, and offered tagged with the empty key when
                        // the team is empty.
                        if( teamsForValue.Count == 0)
                        {
                            values.Add(new AvailableFieldValue(rawValue));
                        }
                        else
                        {
                            if (teamsForValue.Contains(team) || team == new ItemKey(Guid.Empty))
                            {
                                values.Add(new AvailableFieldValue(rawValue, team));
                            }
                        }
                        
                    }
                }
            }

            // The result may be empty, for example when ValueList is null or every value is
            // filtered out.
            return new AvailableFieldValueList(values);
        }

        /// <summary>
        /// Add a value to the value list for the field.
        /// </summary>
        /// <param name="newValue"></param>
        /// <param name="currentLogItemInfo"></param>
        /// <param name="allowFixedList"></param>
        /// <returns>returns true if the value was added, false otherwise</returns>
		public bool AddFieldValue(string newValue, ICurrentLogItemInfo currentLogItemInfo, bool allowFixedList = false)
        {
            var success = false;
			// An OpenList takes any value. A FixedList takes a value only when allowFixedList is
			// true and the value is not blank. Every other value type is refused.
			if (ValueType == FieldValueType.OpenList || (ValueType == FieldValueType.FixedList && allowFixedList && !string.IsNullOrWhiteSpace(newValue)))
            {
                var list = ValueList;
                if (list == null)
                {
                    list = new List<string>();                    
                }

                // A duplicate is refused and the method returns false without raising any event.
                if (!list.Contains(newValue))
                {
                    list.Add(newValue);
                    // Reassigning runs SetValueList, which replaces the constraint attribute and
                    // pushes the list into the property list. This raises RemoveAttribute and
                    // AddAttribute PropertyChange events before FieldUpdated fires.
                    ValueList = list;

					if (fieldUpdatedListeners != null)
					{
						fieldUpdatedListeners(this, new FieldObjectUpdatedEvent(this));
					}

                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Read or update whether this is an offensive field.
        /// </summary>
        public bool IsOffensiveField
        {
            get
            {
                // A missing attribute means offensive, so fields default to applying to the
                // offensive team.
                var attr = GetAttribute(typeof(IsOffensiveFieldAttribute));
                if (attr == null)
                {
                    return true;
                }
                return (bool)attr.AttributeValue;
            }

            set
            {
                // The explicit RemoveAttribute raises a RemoveAttribute change first; AddAttribute
                // by itself would replace the old attribute silently and raise only its
                // AddAttribute change.
                if (HasAttribute(typeof(IsOffensiveFieldAttribute)))
                {
                    RemoveAttribute(typeof(IsOffensiveFieldAttribute));
                }

                AddAttribute(new IsOffensiveFieldAttribute(value));
            }
        }

        /// <summary>
        /// Read or update whether this is an defensive field.
        /// </summary>
        public bool IsDefensiveField
        {
            get
            {
                // Defaults to true like IsOffensiveField, so an unmarked field counts as both
                // offensive and defensive.
                var attr = GetAttribute(typeof(IsDefensiveFieldAttribute));
                if (attr == null)
                {
                    return true;
                }
                return (bool)attr.AttributeValue;
            }

            set
            {
                if (HasAttribute(typeof(IsDefensiveFieldAttribute)))
                {
                    RemoveAttribute(typeof(IsDefensiveFieldAttribute));
                }

                AddAttribute(new IsDefensiveFieldAttribute(value));
            }
        }

        /// <summary>
        /// Read or update whether this is an officiating field.
        /// </summary>
        public bool IsOfficiatingField
        {
            get
            {
                var attr = GetAttribute(typeof(IsOfficiatingFieldAttribute));
                if (attr == null)
                {
                    // Unlike the offensive and defensive flags, a missing officiating attribute
                    // means false.
                    return false;
                }
                return (bool)attr.AttributeValue;
            }

            set
            {
                if (HasAttribute(typeof(IsOfficiatingFieldAttribute)))
                {
                    RemoveAttribute(typeof(IsOfficiatingFieldAttribute));
                }

                AddAttribute(new IsOfficiatingFieldAttribute(value));
            }
        }

		public void AddAttribute(IFieldAttribute newAttr)
		{
			// Delegates to the two-argument overload with change events switched on.
			AddAttribute(newAttr, true);
		}
        /// <summary>
        /// Adds the attribute.
        /// </summary>
        /// <param name="newAttr">The new attr.</param>
        /// <param name="firePropertyChangeEvent">if set to <c>true</c> [fire property change event].</param>
        public void AddAttribute(IFieldAttribute newAttr, bool firePropertyChangeEvent)
		{
            // Removing any attribute of the same exact type first keeps one attribute per type.
            // This removal is silent: it raises no RemoveAttribute event even when events are on.
            InternalRemoveAttribute(newAttr.GetType());
			InternalAttributes.Add(newAttr);
		    if (firePropertyChangeEvent)
		    {
		        OnPropertyChange(FieldProperty.AddAttribute, newAttr);
		    }
		}

        /// <summary>
        /// Stops at the first attribute of the exact type and reports whether it removed one, so
        /// callers can raise an event only on a real removal.
        /// </summary>
        private bool InternalRemoveAttribute(Type removeAttrType)
        {
            var removed = false;
            if (null != attributes)
            {
                for (int index = 0; index < attributes.Count; index++)
                {
                    if (attributes[index].GetType() == removeAttrType)
                    {
                        attributes.RemoveAt(index);
                        removed = true;
                        break;
                    }
                }
            }
            return removed;
        }

		public void RemoveAttribute(Type removeAttrType)
		{
            // Raises RemoveAttribute only when an attribute was actually removed, so removing an
            // absent type is silent.
            if(InternalRemoveAttribute(removeAttrType))
            {
                OnPropertyChange(FieldProperty.RemoveAttribute, removeAttrType);
            }            
		}

	    /// <summary>
	    /// copies the attributes from the source object.
	    /// </summary>
	    /// <param name="sourceFieldObject"></param>
	    public void CopyAttributes(FieldObject sourceFieldObject)
	    {
            // Copies the attributes without change events, replacing any of the same type; the
            // attribute objects are shared with the source, not duplicated.
            foreach (var source in sourceFieldObject.Attributes)
	        {
                AddAttribute(source, false);
	        }
            // Takes the source's property list instance itself, so later parent or team edits made
            // through either field show in both.
            fieldValuesPropertyList = sourceFieldObject.fieldValuesPropertyList;
	    }

        /// <summary>
        /// Determines if this field can be selected to display as a playlist item.
        /// </summary>
        /// <returns></returns>
	    public bool IsPlaylistField()
	    {
	        var categoryNames = SportContextInstance.Sport.PlayFieldCategories;
	        // A suppressed field is never offered, whatever its category.
	        if (HasAttribute(typeof(SuppressDisplayFieldAttribute)))
	        {
                return false;
	        }

            foreach (var categoryName in categoryNames)
            {
                if (IsCategory(categoryName))
                {
                    return true;
                }
            }
	        return false;
	    }

        private bool IsCategory(string category)
        {
            if(Category == null || category == null)
            {
                return false;
            }
            // A category matches itself or any dotted child. For example, "Play.Shared" matches
            // "Play", but "PlayShared" does not, because the prefix must be followed by a dot.
            return Category == category || Category.StartsWith(category + '.');
        } 

        /// <summary>
        /// Read or update whether this field should be read only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return HasAttribute(typeof(ReadonlyFieldAttribute));
            }
            set
            {
                // Turning the flag off raises a RemoveAttribute event only if the attribute
                // existed; turning it on replaces any existing one.
                if(!value)
                {
                    RemoveAttribute(typeof(ReadonlyFieldAttribute));
                }
                else
                {
                    AddAttribute(new ReadonlyFieldAttribute());
                }
            }
        }

        /// <summary>
        /// Read or update whether this field should be in use.
        /// </summary>
        public bool IsInUse
        {
            get
            {
                // A missing attribute means the field is in use; only an explicit attribute can
                // turn it off.
                var attribute = GetAttribute(typeof (InUseFieldAttribute)) as InUseFieldAttribute;
                if(attribute == null)
                {
                    return true;
                }

                return attribute.Value;
            }
            set
            {
                if (HasAttribute(typeof(InUseFieldAttribute)))
                {
                    RemoveAttribute(typeof(InUseFieldAttribute));
                }
                AddAttribute(new InUseFieldAttribute(value));
            }
        }

        /// <summary>
        /// Read or update whether this field should be searchable.
        /// </summary>
        public bool IsSearchable
        {
            get
            {
                return HasAttribute(typeof(SearchableValueFieldAttribute));
            }
            set
            {
                if (!value)
                {
                    RemoveAttribute(typeof(SearchableValueFieldAttribute));
                }
                else
                {
                    AddAttribute(new SearchableValueFieldAttribute());
                }
            }
        }

        /// <summary>
        /// Read or update whether this field should be considred obsolete.
        /// </summary>
        public bool IsObsolete
        {
            get
            {
                return HasAttribute(typeof(ObsoleteFieldAttribute));
            }
            set
            {
                if (!value)
                {
                    RemoveAttribute(typeof(ObsoleteFieldAttribute));
                }
                else
                {
                    AddAttribute(new ObsoleteFieldAttribute());
                }
            }
        }

        /// <summary>
        /// Read or update whether or not this field should be suppressed from display.
        /// </summary>
        public bool IsDisplayable
        {
            get
            {
                // The flag is inverted: displayable means no SuppressDisplayFieldAttribute, so
                // setting true removes that attribute.
                return !HasAttribute(typeof(SuppressDisplayFieldAttribute));
            }
            set
            {
                if (value)
                {
                    RemoveAttribute(typeof(SuppressDisplayFieldAttribute));
                }
                else
                {
                    AddAttribute(new SuppressDisplayFieldAttribute());
                }
            }
        }

        /// <summary>
        /// Read or update whether or not this field should be considred a system field.
        /// </summary>
        public bool IsSystemField
        {
            get
            {
                return HasAttribute(typeof(SystemFieldAttribute));
            }

            set
            {
                if (!value)
                {
                    RemoveAttribute(typeof(SystemFieldAttribute));
                }
                else
                {
                    AddAttribute(new SystemFieldAttribute());
                }
            }
        }

        /// <summary>
        /// Determine if this field has a value list.
        /// </summary>
        public bool HasValueList
        {
            get
            {
                // The attribute exists only while a non-null list is set, because SetValueList
                // adds it back only for non-null lists.
                return HasAttribute(typeof(ConstrainedValueStringsFieldAttribute));
            }
        }


        /// <summary>
        /// Read or updat the list of associated values.
        /// </summary>
        public IList<string> ValueList
        {
            get
            {
                if (!HasAttribute(typeof(ConstrainedValueStringsFieldAttribute)))
                {
                    return null;
                }
                // If the attribute's value is not an IList<string>, the cast yields null, the same
                // result as having no list.
                return GetAttribute(typeof(ConstrainedValueStringsFieldAttribute)).AttributeValue as IList<string>;
            }

            set
            {
                SetValueList(value);
                
            }
        }

        private void SetValueList(IList<string> newValueList)
        {
            if (HasAttribute(typeof(ConstrainedValueStringsFieldAttribute)))
            {
                RemoveAttribute(typeof(ConstrainedValueStringsFieldAttribute));
            }
            // The property list is updated even for null, so it always follows the latest
            // assignment.
            fieldValuesPropertyList.SetValueList(newValueList);
            if (newValueList == null)
            {
                // A null list leaves no constraint attribute, so HasValueList becomes false and
                // ValueList reads null.
                return;
            }

            AddAttribute(new ConstrainedValueStringsFieldAttribute(newValueList));

        }

        /// <summary>
        /// Read or update whether this field should be read only.
        /// </summary>
        public bool ReadOnlyValuesList
        {
            get
            {
                return HasAttribute(typeof(ReadonlyValueListFieldAttribute));
            }
            set
            {
                if (!value)
                {
                    RemoveAttribute(typeof(ReadonlyValueListFieldAttribute));
                }
                else
                {
                    AddAttribute(new ReadonlyValueListFieldAttribute());
                }
            }
        }

        /// <summary>
        /// Read or update the schema type for this field.
        /// </summary>
        public FieldValueType ValueType
        {
            get
            {
                var attribute = GetAttribute(typeof(FieldValueTypeFieldAttribute));
                if (attribute == null)
                {
                    return FieldValueType.NotSpecified;
                }
                else
                {
                    // The attribute stores the enum name as a string, which is parsed back here;
                    // Enum.Parse throws on a name that is not a FieldValueType member.
                    return (FieldValueType)Enum.Parse(typeof(FieldValueType), (string)attribute.AttributeValue);
                }
            }
            set
            {
                if (HasAttribute(typeof(FieldValueTypeFieldAttribute)))
                {
                    RemoveAttribute(typeof(FieldValueTypeFieldAttribute));
                }

                AddAttribute(new FieldValueTypeFieldAttribute(value));
            }
        }

        /// <summary>
        /// Read or update whether this field is of a text field type.
        /// </summary>
        public bool IsTextFieldType
        {
            get
            {
                // Text kinds and list kinds both require a string base type. For example, a
                // FixedList over Guid, like the participation fields, is not a text field.
                switch (ValueType)
                {
                    case FieldValueType.Text:
                    case FieldValueType.TextSingleline:
                    case FieldValueType.TextMultiline:
                        return (Type.GetTypeCode(BaseType) == TypeCode.String);
                    case FieldValueType.List:
                    case FieldValueType.FixedList:
                    case FieldValueType.OpenList:
                    case FieldValueType.OpenListRestricted:
                        return (Type.GetTypeCode(BaseType) == TypeCode.String);
                }
                return false;
            }
        }

        /// <summary>
        /// Determine if this is a player guid field type.
        /// </summary>
        public bool IsPlayerGuidFieldType
        {
            get
            {
                switch (ValueType)
                {
                    case FieldValueType.PlayerFieldValue:
                    case FieldValueType.PlayerFieldValueOffense:
                    case FieldValueType.PlayerFieldValueDefense:
                    case FieldValueType.PlayerFieldValueBoth:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Read or update whether or not this field should be considered to represents unique values.
        /// </summary>
        public bool RepresentsUniqueValues
        {
            get
            {
                return HasAttribute(typeof(RepresentsUniqueValuesFieldAttribute));
            }
            set
            {
                if(!value)
                {
                    RemoveAttribute(typeof(RepresentsUniqueValuesFieldAttribute));
                }
                else
                {
                    AddAttribute(new RepresentsUniqueValuesFieldAttribute());
                }
            }
        }

        /// <summary>
        /// Read or update whether this is a calculated field.
        /// </summary>
        /// <remarks>A calculated field is a dynamic field (currently only used for editing) and can't be assigned a value directly can only display the result of the value.</remarks>
        public bool IsCalculated
        {
            get
            {
                return HasAttribute(typeof (CalculatedValueFieldAttribute));
            }
            set
            {
                if (!value)
                {
                    RemoveAttribute(typeof(CalculatedValueFieldAttribute));
                }
                else
                {
                    AddAttribute(new CalculatedValueFieldAttribute());
                }
            }
        }

        /// <summary>
        /// Read whether this field can be edited.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                // Meta key fields are never editable; this check comes before the calculated and
                // editor checks.
                if (IsMetaKey)
                {
                    return false;
                }

                if(IsCalculated)
                {
                    // ToUpper makes the category comparison case-insensitive; only calculated
                    // fields in the Play.Practice category stay editable.
                    if (category.ToUpper() == "PLAY.PRACTICE")
                    {
                        return true;
                    }
                    return false;
                }

                // Any other field is editable exactly when GetEditorType resolves to something
                // other than None.
                return (GetEditorType() != EditorTypeFieldAttribute.EditorType.None);
            }
        }

        /// <summary>
        /// Read the parent key for
        /// </summary>
        public string ParentKey
        {
            get
            {
                var parentAttrib = GetAttribute(typeof(ParentFieldAttribute)) as ParentFieldAttribute;
                if(parentAttrib == null)
                {
                    // The empty string means no parent; GetFieldValues and SetParentKey both test
                    // for it.
                    return string.Empty;
                }
                return parentAttrib.Value;
            }
        }

        /// <summary>
        /// Set the parentkey for this field.
        /// </summary>
        /// <param name="parentKey"></param>
        /// <returns></returns>
        public bool SetParentKey(string parentKey)
        {
             
            var oldParentKey = ParentKey;
            // Parent links are cleared only when a non-empty key is replaced by a different one;
            // setting the first parent, or the same parent again, keeps them.
            if(string.Empty != oldParentKey && oldParentKey != parentKey)
            {
                //clear parent list
                fieldValuesPropertyList.ClearAllParentValues();
            }
            
            if (string.Empty == parentKey)
            {
                RemoveAttribute(typeof(ParentFieldAttribute));
                return true;
            }
            
            // Removing before adding raises a RemoveAttribute event when an old key existed; the
            // method returns true on every path.
            RemoveAttribute(typeof(ParentFieldAttribute));
            AddAttribute(new ParentFieldAttribute(parentKey));
            return true;
        }

        /// <summary>
        /// Exposes the same instance that GetFieldValues reads and that CopyAttributes may share
        /// with another field.
        /// </summary>
        public IFieldValuesPropertyList FieldValuesPropertyList { get { return fieldValuesPropertyList; } }

        /// <summary>
        /// Determines if this is a metakey field.
        /// </summary>
        public bool IsMetaKey
        {
            get
            {
                return HasAttribute(typeof(MetaKeyFieldAttribute));
            }
        }
        /// <summary>
        /// Gets the editor type for this field object.
        /// </summary>
        /// <returns></returns>
        public override EditorTypeFieldAttribute.EditorType GetEditorType()
        {
            // Resolution order: an edit scenario of None wins, then an explicit editor type, then
            // a choice from the base type, then the participation keys, and finally the value
            // type, which can override the base type choice.
            var editorType = EditorTypeFieldAttribute.EditorType.None;

            var editScenarioAttribute = GetAttribute(typeof(EditScenarioFieldAttribute)) as EditScenarioFieldAttribute;
            // An EditScenario of None disables editing outright, whatever other attributes say.
            if (editScenarioAttribute != null && editScenarioAttribute.Value == EditScenarioFieldAttribute.EditScenario.None)
            {
                return EditorTypeFieldAttribute.EditorType.None;
            }

            var editAttribute = GetAttribute(typeof(EditorTypeFieldAttribute)) as EditorTypeFieldAttribute;
            // An explicit editor attribute set to Default counts as unset and falls through to
            // derivation.
            if(editAttribute != null && editAttribute.Value != EditorTypeFieldAttribute.EditorType.Default)
            {        
                return editAttribute.Value;
            }

            if (BaseType == typeof (string))
            {
                var length = GetAttribute(typeof (MaxLengthFieldAttribute)) as MaxLengthFieldAttribute;
                // For example, a string with MaxLength 200 gets MultilineText, while MaxLength 64
                // or no MaxLength gets AutoCompleteText.
                if (length != null && length.Value > 64)
                {
                    editorType = EditorTypeFieldAttribute.EditorType.MultilineText;
                }
                else
                {
                    editorType = EditorTypeFieldAttribute.EditorType.AutoCompleteText;    
                }
            }
            else if(IsNumeric(BaseType))
            {
                editorType = EditorTypeFieldAttribute.EditorType.AutoCompleteText;
                var constraint = GetAttribute(typeof (ConstrainedValueRangeFieldAttribute)) as ConstrainedValueRangeFieldAttribute;
                if(constraint != null)
                {
                    // A narrow range gets an up-down control. For example, a range from 1 to 10
                    // has a span of 9 and becomes NumericUpDown, while 0 to 100 stays
                    // AutoCompleteText.
                    if(Math.Abs(constraint.Value.MaxValue - constraint.Value.MinValue) <= 10)
                    {
                        editorType = EditorTypeFieldAttribute.EditorType.NumericUpDown;
                    }
                }
            }
            else
            {
                // Types that are neither string nor numeric use FieldReference's own rule.
                editorType = base.GetEditorType();
            }
            
            // The four participation keys override anything derived above and return at once,
            // skipping the value type step.
            if(Key == FieldMetaKeys.PlayerParticipation.All || Key == FieldMetaKeys.PlayerParticipation.Offense || Key == FieldMetaKeys.PlayerParticipation.Defense
			|| Key == FieldMetaKeys.PlayerParticipation.Officiating)
            {
				editorType = EditorTypeFieldAttribute.EditorType.PlayerParticipation;
				return editorType;
            }
            
			var fieldValueTypeAttribute = GetAttribute(typeof(FieldValueTypeFieldAttribute)) as FieldValueTypeFieldAttribute;
            if (fieldValueTypeAttribute != null)
            {
                // This matches the stored enum name. Names not listed here, such as
                // TextSingleline, keep the editor derived from the base type.
                switch (fieldValueTypeAttribute.AttributeValue.ToString())
                {
                    case "FixedList":
                    case "List":
                    case "OpenList":
					case "OpenListRestricted":
                    case "Player":
                    case "PlayerBoth":
                    case "PlayerDefense":
                    case "PlayerOffense":
                    case "Team":
                    case "TeamFromGame":
                    case "TeamValues":
                    case "TeamValuesDefense":
                    case "TeamValuesOffense":
			        case "Custom":
                        editorType = EditorTypeFieldAttribute.EditorType.ComboBoxCellEditor;
                        break;
                    case "Text":
                        editorType = EditorTypeFieldAttribute.EditorType.AutoCompleteText;
                        break;
                    case "TextMultiline":
                        editorType = EditorTypeFieldAttribute.EditorType.MultilineText;
                        break;
                    case "PlayerParticipation":
                        editorType = EditorTypeFieldAttribute.EditorType.PlayerParticipation;
                        break;
                    case "PlayerFieldValue":
                    case "PlayerFieldValueOffense":
                    case "PlayerFieldValueDefense":
                    case "PlayerFieldValueOfficiating":
                    case "PlayerFieldValueBoth":
                        editorType = EditorTypeFieldAttribute.EditorType.PlayerFieldValue;
                        break;
                    case "MultiValueList":
                        editorType = EditorTypeFieldAttribute.EditorType.MultiValueList;
                        break;
                }
            }
				
            return editorType;
        }

		#region Event Members
        public event EventHandler<PropertyValueChangedEventArgs<FieldProperty>> PropertyChange
		{
            add { propertyChangeListeners += value; }
            remove { propertyChangeListeners -= value; }
		}

        private void OnPropertyChange(FieldProperty property, object value)
        {
            // Does nothing when no handler is attached, which is the case during construction and
            // after deserialization.
            if(propertyChangeListeners != null)
            {
                propertyChangeListeners(this, new PropertyValueChangedEventArgs<FieldProperty>(property, value));
            }
        }

		#endregion

		#endregion

		#region IXmlSerializable members
		/// <summary>
		/// Restores state with the same keys GetObjectData writes. Field initializers run here too,
		/// so fieldValuesPropertyList starts as a new empty list and is not linked to any attribute
		/// read below.
		/// </summary>
		private FieldObject(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			objectMetadata = info.GetValue("ObjectMetadata", typeof(IObjectMetadata)) as IObjectMetadata;

			category = info.GetString("Category");
			attributes = info.GetValue("Attributes", typeof(List<IFieldAttribute>)) as IList<IFieldAttribute>;
		}

		/// <summary>
		/// Callers must hold permission to act as a serialization formatter where code access
		/// security is enforced.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ObjectMetadata", objectMetadata);
			info.AddValue("Category", category);
			info.AddValue("Attributes", attributes);
		}

        private void LoadTeamSpecificValues()
        {
            // Makes sure every field carries this attribute, so the property list is among the
            // attributes that WriteXml writes.
            if(!HasAttribute(typeof(FieldValuesPropertyListAttribute)))
            {
                AddAttribute(new FieldValuesPropertyListAttribute());
            }

            fieldValuesPropertyList = GetAttribute(typeof(FieldValuesPropertyListAttribute)).AttributeValue as FieldValuesPropertyList;
            // Falls back to a new list when the attribute's value is not a
            // FieldValuesPropertyList, for example when it is null.
            if (fieldValuesPropertyList == null)
            {
                fieldValuesPropertyList = new FieldValuesPropertyList();
            }

            // Reapplying the current value list pushes it into that property list and re-adds the
            // constraint attribute, so after construction or ReadXml the two views of the list
            // agree. A null list leaves no ConstrainedValueStringsFieldAttribute.
            SetValueList(ValueList);
        }

        private IList<IFieldAttribute> InternalAttributes
        {
            get
            {
                // Creating the list on first access lets every reader and AddAttribute rely on a
                // non-null list.
                if(attributes == null)
                {
                    attributes = new List<IFieldAttribute>();
                }

                return attributes;
            }
        }

		/// <see cref="IField.DisplayName"/>
		public override string DisplayName
		{
			get
			{
				return base.DisplayName;
			}
			set
			{
				// An event is raised only when the name actually changes.
				if (base.DisplayName != value)
				{
					base.DisplayName = value;
		            OnPropertyChange(FieldProperty.DisplayName, value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the default format
		/// </summary>
		public string DefaultFormat
		{
			get
			{
				var attribute = GetAttribute(typeof (DefaultFormatFieldAttribute)) as DefaultFormatFieldAttribute;
				if(attribute == null)
				{
					return null;
				}
				return attribute.Value;
			}
			set
			{
				// AddAttribute replaces any existing DefaultFormatFieldAttribute; the event is
				// raised only on a real change. The same pattern applies to RegularExpression,
				// Abbreviation, Length and FieldName.
				if(DefaultFormat != value)
				{
					AddAttribute(new DefaultFormatFieldAttribute(value));
					OnPropertyChange(FieldProperty.DefaultFormat, value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the regular expression.
		/// </summary>
		/// <value>The regular expression.</value>
		public string RegularExpression
		{
			get
			{
				var attribute = GetAttribute(typeof (RegularExpressionFieldAttribute)) as RegularExpressionFieldAttribute;
				if(attribute == null)
				{
					return null;
				}
				return attribute.Value;
			}
			set
			{
				if(RegularExpression != value)
				{
					AddAttribute(new RegularExpressionFieldAttribute(value));
					OnPropertyChange(FieldProperty.RegularExpression, value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the abbreviation.
		/// </summary>
		public string Abbreviation
		{
			get
			{
				var attribute = GetAttribute(typeof (AbbreviationFieldAttribute)) as AbbreviationFieldAttribute;
				if(attribute == null)
				{
					return null;
				}
				return attribute.Value;
			}
			set
			{
				if(Abbreviation != value)
				{
					AddAttribute(new AbbreviationFieldAttribute(value));
					OnPropertyChange(FieldProperty.Abbreviation, value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the length of the field value.
		/// </summary>
		public int Length
		{
			get
			{
				var attribute = GetAttribute(typeof (LengthFieldAttribute)) as LengthFieldAttribute;
				if(attribute == null)
				{
					// Zero means no length was set; setting 0 while no attribute exists adds
					// nothing, because the values compare equal.
					return 0;
				}
				return attribute.Value;
			}
			set
			{
				if(Length != value)
				{
					AddAttribute(new LengthFieldAttribute(value));
					OnPropertyChange(FieldProperty.Length, value);
				}
			}
		}

       /// <summary>
       /// Gets or sets the name of the field.
       /// </summary>
       public string FieldName
	   {
	       get
	       {
	           var fieldAttribute = GetAttribute(typeof (NameFieldAttribute)) as NameFieldAttribute;
	           if( fieldAttribute == null)
	           {
	               return null;
	           }

	           return fieldAttribute.Value;
	       }
	       set
	       {
	           if (FieldName != value)
	           {
	               AddAttribute(new NameFieldAttribute(value));
	               OnPropertyChange(FieldProperty.FieldName, value);
	           }
	       }
	   }

		/// <summary>
		/// Deserializes the FieldObject object.
		/// </summary>
		/// <param name="reader"></param>
		public override void ReadXml(XmlReader reader)
		{
			// The read order must match WriteXml: base content, then Category, then Attributes.
			base.ReadXml(reader);
			category = reader.ReadElementString("Category");
			// The Attributes element is optional on read; without it the field keeps whatever
			// attributes it already had.
			if(reader.LocalName == "Attributes")
			{
				reader.ReadStartElement("Attributes");
				while(reader.LocalName == "Attribute")
				{
					// The Type attribute holds the name that WriteXml recorded, which is resolved
					// back to a runtime type below.
					string attributeType = reader.GetAttribute("Type");
					reader.ReadStartElement("Attribute");
					Type type = Type.GetType(attributeType);
					// A type that does not resolve, or does not implement IFieldAttribute, is
					// rejected before any XmlSerializer is built for it.
					if(type == null || !typeof(IFieldAttribute).IsAssignableFrom(type))
					{
						throw new XmlException("Unsupported attribute type: " + attributeType);
					}
					var serializer = new XmlSerializer(type);
					// The attribute is added without change events, replacing any existing
					// attribute of the same type.
					AddAttribute(serializer.Deserialize(reader) as IFieldAttribute, false);
					// The closing tag is consumed only when the reader is positioned on it, which
					// allows for deserialization that already moved past it.
					if(reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "Attribute")
					{
						reader.ReadEndElement();
					}
				}
				if(reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "Attributes")
				{
					reader.ReadEndElement();
				}
			}
			ReadPastEndElement(reader);
            // Rebinds the property list from the freshly read attributes and reapplies the value
            // list.
            LoadTeamSpecificValues();
		}

		/// <summary>
		/// Serializes the FieldObject object.
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElementString("Category", category);
			// The Attributes element is always written, even when the list is empty, so ReadXml
			// finds it.
			writer.WriteStartElement("Attributes");
			foreach(IFieldAttribute attr in Attributes)
			{
				writer.WriteStartElement("Attribute");
				// FullName carries no assembly name, so Type.GetType in ReadXml resolves it only
				// from this assembly or the core library.
				writer.WriteAttributeString("Type", attr.GetType().FullName);
				// A new serializer is built for each attribute's runtime type, so each attribute
				// is written with its own members.
				var serializer = new XmlSerializer(attr.GetType());
				serializer.Serialize(writer, attr);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
        #endregion

        /// <summary>
        /// Returns this object represented as a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the display name, which can be null if none was set.
            return DisplayName;
        }

		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// The constructor copies the attribute list, but the attribute objects themselves are
			// shared with the source. The object initializer then replaces the clone's new
			// metadata with the source's metadata.
			return new FieldObject(Id.Key.ToString(), Name, BaseType, Description, category, DefaultFormat, attributes)
					{ objectMetadata = objectMetadata };			
		}
	}
}
