namespace EldaVo.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using System.Xml;
    using EldaVo.ObjectModel;

    /// <summary>
    /// Contains the event that is raised when a field is updated.
    /// </summary>
    public class PlayerCustomPropertyFieldUpdated : EventArgs
    {
        /// <summary>
        /// The simple field object that has been updated.
        /// </summary>
        private PlayerCardCustomProperty playerCardCustomProperty;
        /// <summary>
        /// Defines the type of update that has occurred.
        /// </summary>
        private PlayerCustomPropertyFieldUpdatedType updateType;

        /// <summary>
        /// Initializes a new instance of the PlayerCustomPropertyFieldUpdated class.
        /// </summary>
        /// <param name="playerCardCustomProperty"></param>
        /// <param name="updateType"></param>
        public PlayerCustomPropertyFieldUpdated(PlayerCardCustomProperty playerCardCustomProperty, PlayerCustomPropertyFieldUpdatedType updateType)
        {
            this.playerCardCustomProperty = playerCardCustomProperty;
            this.updateType = updateType;
        }

        /// <summary>
        /// Gets the updated simple field object.
        /// </summary>
        public PlayerCardCustomProperty PlayerCardCustomProperty
        {
            get
            {
                return playerCardCustomProperty;
            }
        }

        /// <summary>
        /// Gets the type of update that has taken place.
        /// </summary>
        public PlayerCustomPropertyFieldUpdatedType UpdateType
        {
            get
            {
                return updateType;
            }
        }
    }

    /// <summary>
    /// Represents the field on a player card.
    /// </summary>
    [Serializable]
    public class PlayerCardCustomProperty : ObjectReference, IPlayerCardProperty, EldaVo.IObjectReference, IObjectSerialization, ISerializable, IXmlSerializable
    {
        /// <summary>
        /// Registry of every custom field created in this process, keyed by FieldKey. Entries are
        /// never removed, so each key maps to one shared instance for the life of the process.
        /// </summary>
        private static Dictionary<string, PlayerCardCustomProperty> customPropertiesDictionary = new Dictionary<string, PlayerCardCustomProperty>();

        /// <summary>
        /// Contains the event listener for when a field is updated.
        /// </summary>
        private static EventHandler<PlayerCustomPropertyFieldUpdated> fieldUpdatedEventListeners;

        /// <summary>
        /// The field key attribute describing the field.
        /// </summary>
        private FieldKeyAttribute fieldKeyAttribute;

        /// <summary>
        /// The key identifying the field.
        /// </summary>
        private ItemKey itemKey;

        /// <summary>
        /// Gets a string that represents the custom property.
        /// </summary>
        public static string CustomPropertyString
        {
            get
            {
                return "Player.CustomFieldValue";
            }
        }

        #region serialization strings
        /// <summary>
        /// Gets the string used to store the state of the FieldKey within the serialization stream.
        /// </summary>
        private static string FieldKeyString
        {
            get
            {
                return "FieldKeyString";
            }
        }

        /// <summary>
        /// Gets the string used to store the state of the internally referenced item within the serialization
        /// stream
        /// </summary>
        private static string ShortDisplayString
        {
            get
            {
                return "ShortDisplayString";
            }
        }

        /// <summary>
        /// Gets the string used to store the state of the internally referenced item within the serialization
        /// stream
        /// </summary>
        private static string FullDisplayString
        {
            get
            {
                return "FullDisplayString";
            }
        }

        /// <summary>
        /// Gets the string used to store the state of the internally referenced item within the serialization
        /// stream
        /// </summary>
        private static string IsInUseString
        {
            get
            {
                return "IsInUseString";
            }
        }

        /// <summary>
        /// Gets the string used to store the state of the internally referenced item within the serialization
        /// stream
        /// </summary>
        private static string GuidString
        {
            get
            {
                return "GuidString";
            }
        }
        #endregion // serialization strings

        #region event raising code
        /// <summary>
        /// Invoked when the fieldkey changes.
        /// </summary>
        public static event EventHandler<PlayerCustomPropertyFieldUpdated> FieldUpdatedEvent
        {
            add
            {
                fieldUpdatedEventListeners += value;
            }
            remove
            {
                fieldUpdatedEventListeners -= value;
            }
        }
        #endregion // event raising code

        /// <summary>
        /// Invoked to update or add a new field to the list.
        /// </summary>
        /// <param name="field"></param>
        private static void UpdateOrAddNewField(PlayerCardCustomProperty field)
        {
            PlayerCustomPropertyFieldUpdatedType updateType = PlayerCustomPropertyFieldUpdatedType.Add;

            if (customPropertiesDictionary.ContainsKey(field.FieldKeyAttribute.FieldKey))
            {
                updateType = PlayerCustomPropertyFieldUpdatedType.Update;

                PlayerCardCustomProperty playerCardCustomPropertyInDictionary = customPropertiesDictionary[field.FieldKeyAttribute.FieldKey];

                // A new instance with an existing key takes the registered instance's ItemKey, so
                // its Id matches the one already known instead of a fresh Guid.
                field.itemKey = playerCardCustomPropertyInDictionary.itemKey;

                // The registered instance takes the incoming attribute (display strings, IsInUse),
                // so holders of the registered object see the change without being handed a new
                // object.
                customPropertiesDictionary[field.FieldKeyAttribute.FieldKey].CopyFieldKey(field);

                // Listeners are handed the registered instance, not the newcomer, so they always
                // receive the object held in the dictionary.
                field = customPropertiesDictionary[field.FieldKeyAttribute.FieldKey];
            }
            else
            {
                customPropertiesDictionary.Add(field.FieldKeyAttribute.FieldKey, field);
            }

            // The delegate is null while no handler is attached; invoking it then would throw.
            if (fieldUpdatedEventListeners != null)
            {
                fieldUpdatedEventListeners(field, new PlayerCustomPropertyFieldUpdated(field, updateType));
            }
        }

        /// <summary>
        /// Returns null when the key was never registered.
        /// </summary>
        public static PlayerCardCustomProperty GetCustomPlayerCard(string fieldKey)
        {
            PlayerCardCustomProperty customPlayerCardField = null;

            if (customPropertiesDictionary.ContainsKey(fieldKey))
            {
                customPlayerCardField = customPropertiesDictionary[fieldKey];
            }

            return customPlayerCardField;
        }

        /// <summary>
        /// Gets all the player card key attributes for the all the available card fields.
        /// </summary>
        public static  IEnumerable<PlayerCardCustomProperty> PlayerCardCustomProperties
        {
            get
            {
                // This is a live view of the dictionary's values; constructing a new
                // PlayerCardCustomProperty while a caller enumerates it will throw during
                // enumeration.
                return customPropertiesDictionary.Values;
            }
        }

        #region constructors
        /// <summary>
        /// Initializes a new instance of the PlayerCardCustomProperty class.
        /// </summary>
        /// <param name="fieldKeyAttribute"></param>
        public PlayerCardCustomProperty(FieldKeyAttribute fieldKeyAttribute)
            : base()
        {
            // Every construction registers itself, so constructing a duplicate key replaces the
            // registered field's attribute as a side effect.
            this.itemKey = new ItemKey(Guid.NewGuid());

            this.fieldKeyAttribute = fieldKeyAttribute;

            UpdateOrAddNewField(this);
        }

        /// <summary>
        /// Initializes a new instance of the PlayerCardCustomProperty class using the
        /// specified serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected PlayerCardCustomProperty(SerializationInfo info, StreamingContext context)
        {
            // GuidString and FieldKeyString are required; a stream without them throws here.
            this.itemKey = new ItemKey(info.GetString(GuidString));

            string fieldKeyString = info.GetString(FieldKeyString);
            // For compatibility, these strings are optional, and may not be present in the stored serialized 
            // data 
            string shortDisplayString = String.Empty;
            string fullDisplayString = String.Empty;
            bool isInUse = true;

            // One try covers all three optional values, so once one is missing, the ones after it
            // also keep their defaults even if present (for example, a missing FullDisplayString
            // leaves isInUse true).
            try
            {
                shortDisplayString = info.GetString(ShortDisplayString);
                fullDisplayString = info.GetString(FullDisplayString);
                isInUse = info.GetBoolean(IsInUseString);
            }
            catch (Exception)
            {
                // do nothing, we'll keep the default strings
            }

            this.fieldKeyAttribute = new FieldKeyAttribute(fieldKeyString, shortDisplayString,
                    fullDisplayString, isInUse);

            // Deserialization registers too, so a loaded field with a known key merges into the
            // existing entry and adopts that entry's ItemKey.
            UpdateOrAddNewField(this);
        }
        #endregion // constructors

        #region Property accessors

        /// <summary>
        /// Gets the field key attribute used to reference the field in the serialization stream.
        /// </summary>
        public FieldKeyAttribute FieldKeyAttribute
        {
            get
            {
                return this.fieldKeyAttribute;
            }
        }
        #endregion // Property accessors

        #region IPlayerCardProperty methods
        /// <summary>
        /// Invoked to get the value corresponding to the key attribute from the  specified player.
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        public string GetValue(IPlayer player)
        {
            // The label is always included; a null custom value gives just "Label:" with no
            // trailing space.
            string value = String.Format("{0}:", this.fieldKeyAttribute.ShortDisplayString);
            object playerValue = player.GetCustomValue(this.fieldKeyAttribute.FieldKey);

            if (playerValue != null)
            {
                value += " " + playerValue.ToString();
            }

            return value;
        }
        #endregion // IPlayerCardProperty methods

        #region object methods
        /// <summary>
        /// Gets the string representation of the field.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.fieldKeyAttribute.FullDisplayString;
        }
        #endregion // object methods

        #region IObjectReference implementation
        /// <summary>
        /// Gets the name of the card.
        /// </summary>
        public string Name
        {
            get
            {
                return this.fieldKeyAttribute.FullDisplayString;
            }
        }

        /// <summary>
        /// Gets the guid of the card.
        /// </summary>
        public ItemKey Id
        {
            get
            {
                return this.itemKey;
            }
        }
        #endregion // IObjectReference implementation

        #region ISerializable implementation
        /// <summary>
        /// Called when the caller is serializing the object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(GuidString, this.itemKey.ToString());
            info.AddValue(FieldKeyString, this.fieldKeyAttribute.FieldKey);
            info.AddValue(ShortDisplayString, this.fieldKeyAttribute.ShortDisplayString);
            info.AddValue(FullDisplayString, this.fieldKeyAttribute.FullDisplayString);
            info.AddValue(IsInUseString, this.fieldKeyAttribute.IsInUse);
        }
        #endregion // ISerializable implementation

        #region IXmlSerializable implementation

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
        }
        #endregion // IXmlSerializable implementation

        #region private methods

        /// <summary>
        /// Helper function to copy the key attribute from the specified custom player card field to
        /// this field.
        /// </summary>
        /// <param name="otherItem"></param>
        protected void CopyFieldKey(PlayerCardCustomProperty otherItem)
        {
            // The attribute reference is shared, not copied, so both instances point at the same
            // FieldKeyAttribute afterwards.
            this.fieldKeyAttribute = otherItem.FieldKeyAttribute;
        }
        #endregion // private methods
    }
}
