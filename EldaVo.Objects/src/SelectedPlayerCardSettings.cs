namespace EldaVo.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using System.Xml;
    using EldaVo.ObjectModel;
    using System.Reflection;

    [Serializable]
    public class SelectedPlayerCardSettings : ObjectReference, EldaVo.IObjectReference, IObjectSerialization, ISerializable, IXmlSerializable
    {
        #region serialization strings
        /// <summary>
        /// Gets the string used to store the state of the internally referenced item within the serialization
        /// stream
        /// </summary>
        private static string ItemKeyString
        {
            get
            {
                return "ItemKeyString";
            }
        }
        #endregion // serialization strings

        private static string EmptyPlayerCardAttribute
        {
            get
            {
                return "(empty)";
            }
        }

        /// <summary>
        /// Shared by all settings instances; keys are added once and never removed.
        /// </summary>
        private static Dictionary<string, IPlayerCardProperty> selectablePlayerCardPropertiesDictionary = new Dictionary<string, IPlayerCardProperty>();

        private Dictionary<PlayerCardFieldIndexType, IPlayerCardProperty> selectedPlayerCardFieldsDictionary = new Dictionary<PlayerCardFieldIndexType, IPlayerCardProperty>();

        #region public methods
        public static void MakePropertySelectable(string fieldKey)
        {
            // Keys unknown to AvailablePlayerCardProperties are ignored silently; adding a key
            // twice has no effect.
            if (!AvailablePlayerCardProperties.Instance.ContainsKey(fieldKey))
            {
                return;
            }

            if (!selectablePlayerCardPropertiesDictionary.ContainsKey(fieldKey))
            {
                selectablePlayerCardPropertiesDictionary.Add(fieldKey,
                        AvailablePlayerCardProperties.Instance.GetProperty(fieldKey));
            }
        }
        #endregion public methods

        #region constructors

        /// <summary>
        /// Initializes a new instance of the SelectedPlayerCardSettings class using the
        /// specified serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SelectedPlayerCardSettings(SerializationInfo info, StreamingContext context) :
                this()
        {
            // Only the slots written to the stream are set; GetObjectData leaves out slots never
            // set, and entries that name no PlayerCardFieldIndexType member are skipped.
            foreach (SerializationEntry entry in info)
            {
                PlayerCardFieldIndexType key;
                if (Enum.TryParse(entry.Name, out key))
                {
                    SetItem(key, info.GetString(entry.Name));
                }
            }
        }
        #endregion // constructors

        #region various constructors
        /// <summary>
        /// Initializes a new instance of the SelectedPlayerCardSettings class.
        /// </summary>
        public SelectedPlayerCardSettings()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SelectedPlayerCardSettings class.
        /// </summary>
        /// <param name="other"></param>
        public SelectedPlayerCardSettings(SelectedPlayerCardSettings other)
            : base(other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            this.selectedPlayerCardFieldsDictionary = new Dictionary<PlayerCardFieldIndexType, IPlayerCardProperty>(other.selectedPlayerCardFieldsDictionary);
        }

        /// <summary>
        /// Initializes a new instance of the SelectedPlayerCardSettings class.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SelectedPlayerCardSettings(System.Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SelectedPlayerCardSettings class.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SelectedPlayerCardSettings(ItemKey id, string name)
            : base(id, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SelectedPlayerCardSettings class.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SelectedPlayerCardSettings(string id, string name)
            : base(id, name)
        {
        }
        #endregion various constructors

        #region dictionary methods
        /// <summary>
        /// Gets the number of items in the dictionary.
        /// </summary>
        public int NumberOfSelectedItems
        {
            get
            {
                return this.selectedPlayerCardFieldsDictionary.Count;
            }
        }

        public bool ContainsKey(PlayerCardFieldIndexType cardIndex)
        {
            return this.selectedPlayerCardFieldsDictionary.ContainsKey(cardIndex);
        }

        /// <summary>
        /// Gets the player card card key for the given field.
        /// </summary>
        public IPlayerCardProperty GetItem(PlayerCardFieldIndexType cardIndex)
        {
            return this.selectedPlayerCardFieldsDictionary[cardIndex];
        }

        /// <summary>
        /// Sets the card indexer to the specified field key. NOTE: an exception
        /// is thrown if the fieldKey is not pre-defined in the available list.
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <param name="fieldKey"></param>
        public void SetItem(PlayerCardFieldIndexType cardIndex, string fieldKey)
        {
            // The "(empty)" placeholder is accepted even though it is not in the available list;
            // what GetProperty returns for it decides the slot's value.
            if (!AvailablePlayerCardProperties.Instance.ContainsKey(fieldKey) &&
                    fieldKey != EmptyPlayerCardAttribute)
            {
                throw new ArgumentOutOfRangeException("Cannot find the field key \"" + fieldKey +
                        "\" in the list of available items", "fieldKey");
            }

            SetItem(cardIndex, AvailablePlayerCardProperties.Instance.GetProperty(fieldKey));
        }

        /// <summary>
        /// Sets the card indexer to the specified player card property, replacing any
        /// property already set for that index.
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <param name="playerCardProperty"></param>
        public void SetItem(PlayerCardFieldIndexType cardIndex, IPlayerCardProperty playerCardProperty)
        {
            // Removing first lets Add replace a slot that is already set, instead of throwing on a
            // duplicate key.
            if (this.selectedPlayerCardFieldsDictionary.ContainsKey(cardIndex))
            {
                this.selectedPlayerCardFieldsDictionary.Remove(cardIndex);
            }

            this.selectedPlayerCardFieldsDictionary.Add(cardIndex, playerCardProperty);
        }

        /// <summary>
        /// Gets all the player card key attributes for the all the available card fields.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IPlayerCardProperty> GetAvailablePlayerCardProperties()
        {
            SortedList<string, IPlayerCardProperty> list = new SortedList<string, IPlayerCardProperty>();
            FieldKeyAttribute fieldKeyAttribute = new FieldKeyAttribute(SelectedPlayerCardSettings.EmptyPlayerCardAttribute);
            // This entry exists only to carry the "(empty)" label; the property it wraps is just
            // the first public property of string.
            PropertyInfo propertyInfo = SelectedPlayerCardSettings.EmptyPlayerCardAttribute.GetType().GetProperties()[0];
            IPlayerCardProperty playerCardProperty = new PlayerCardProperty(propertyInfo, fieldKeyAttribute);

            // SortedList orders entries by display string with the default comparer, so the list
            // is alphabetical rather than in "(empty)"-first order.
            list.Add(SelectedPlayerCardSettings.EmptyPlayerCardAttribute, playerCardProperty);

            foreach (KeyValuePair<string, IPlayerCardProperty> keyValuePair in SelectedPlayerCardSettings.selectablePlayerCardPropertiesDictionary)
            {
                if (keyValuePair.Value.FieldKeyAttribute.IsInUse)
                {
                    // Add throws if two in-use properties share a FullDisplayString, since
                    // SortedList keys must be unique.
                    list.Add(keyValuePair.Value.FieldKeyAttribute.FullDisplayString, keyValuePair.Value);
                }
            }

            return list.Values;
        }
        #endregion // dictionary methods

        #region IObjectReference implementation
        /// <summary>
        /// Gets the guid of the configuration.
        /// </summary>
        public ItemKey Id
        {
            get
            {
                // A fixed Id means every instance reports the same key.
                return new ItemKey("95E5B85A-3B84-47c1-9EFA-1BB388A3FF3F");
            }
        }

        /// <summary>
        /// Gets the name of the configuration
        /// </summary>
        public string Name
        {
            get
            {
                return "DefaultPlayerCardSettings";
            }
        }
        #endregion // IObjectReference implementation

        #region IObjectSerialization implementation

        /// <summary>
        /// Called when the caller is serializing the object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (KeyValuePair<PlayerCardFieldIndexType, IPlayerCardProperty> keyValuePair in this.selectedPlayerCardFieldsDictionary)
            {
                // A null property is written as the "(empty)" placeholder, which SetItem accepts
                // on load.
                if (keyValuePair.Value != null)
                {
                    // Slots never set are not written at all, and the deserializing constructor
                    // leaves them unset.
                    info.AddValue(keyValuePair.Key.ToString(), keyValuePair.Value.FieldKeyAttribute.FieldKey);
                }
                else
                {
                    info.AddValue(keyValuePair.Key.ToString(), EmptyPlayerCardAttribute);
                }
            }

            info.AddValue(ItemKeyString, this.Id);
        }
        #endregion // IObjectSerialization implementation

        #region IXmlSerializable implementation

        public new XmlSchema GetSchema()
        {
            return null;
        }

        public new void ReadXml(XmlReader reader)
        {
        }

        public new void WriteXml(XmlWriter writer)
        {
        }
        #endregion // IXmlSerializable implementation
    }
}
