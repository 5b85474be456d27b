/*
 * Keeps a collection of IField objects keyed by IField.Key, and tells listeners about each change.
 * Every insert goes through Add, whose AddType decides whether to throw, skip, merge into the
 * stored field or swap it. Add and Remove raise ItemChange events and set IsDirty, and the IsDirty
 * setter raises DirtyChanged only when the flag actually changes. Binary serialization saves only
 * the dictionary, and XML serialization writes each field through an XmlSerializer for FieldObject
 * and reads it back through Add. GetFieldMetaXml builds a separate sorted summary of the fields as
 * an XML string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using EldaVo.Utils.Events;
using EldaVo.Utils;
using EldaVo.Utils.Exceptions;
using EldaVo.ObjectModel;
using System.Linq;
using System.Security.Permissions;

namespace EldaVo.Objects
{
    /// <summary>
    /// Binary serialization goes through GetObjectData and the private constructor, which use the
    /// same "Metabase" entry.
    /// </summary>
    [Serializable()]
    public sealed class FieldMetabase : IItemChangeEventSource, ISerializable, IXmlSerializable
    {

        #region Instance Members

        /// <summary>
        /// The only state that is serialized. A default string comparer makes keys ordinal and
        /// case-sensitive, so "Age" and "age" are different fields.
        /// </summary>
        private IDictionary<string, IField> fieldMetabase;
        [NonSerialized()]
        private bool isDirty;
        [NonSerialized()]
        private EventHandler<ItemChangeEventArgs> itemChangeListeners;
        [NonSerialized()]
        private EventHandler<PropertyChangedEventArgs<bool>> dirtyChangeListeners;

        #endregion

        #region Constructors

        public FieldMetabase()
        {
            this.fieldMetabase = new Dictionary<String, IField>();

            // Goes through the setter, but no listener can be attached yet, so no event is raised.
            this.IsDirty = true;
        }

        private FieldMetabase(SerializationInfo info, StreamingContext context)
        {
            // Restores only the dictionary; the as-cast leaves it null if the stored value is not
            // an IDictionary<string, IField>.
            this.fieldMetabase = info.GetValue("Metabase", typeof(IDictionary<string, IField>)) as IDictionary<string, IField>;
        }

        #endregion

        #region ISerializable Members

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Metabase", this.fieldMetabase);
        }

        #endregion

        #region Public Methods

        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                // The event fires only on a real transition: setting true twice in a row raises
                // DirtyChanged once.
                if (this.isDirty != value)
                {
                    this.isDirty = value;
                    if (this.dirtyChangeListeners != null)
                    {
                        this.dirtyChangeListeners(this, new PropertyChangedEventArgs<bool>(this.isDirty));
                    }
                }
            }
        }

        public IField this[String fieldKey]
        {
            get
            {
               IField outField = null;
               // A missing key returns null rather than throwing.
               this.fieldMetabase.TryGetValue(fieldKey, out outField);
               return outField;
            }
        }

        public IEnumerable<IField> Fields
        {
            get
            {
                // Returns the dictionary's live Values view, so calling Add or Remove while
                // enumerating it throws InvalidOperationException.
                return this.fieldMetabase.Values;
            }
        }

        public int Count
        {
            get
            {
                return this.fieldMetabase.Count;
            }
        }

        /// <summary>
        /// Mode rules: SkipExisting on a present key returns at once with no event and no dirty
        /// change. New on a present key throws DuplicateItemException. Update on a missing key
        /// falls back to New. Replace, and any other mode, goes to the store branch. The method
        /// returns the requested mode, not the effective one, so Update on a missing key returns
        /// Update even though it added the field.
        /// </summary>
        public AddType Add(IField field, AddType addType)
        {
            AddType requestedAddType = addType;
            Boolean containsField = this.fieldMetabase.ContainsKey(field.Key);

            if (addType == AddType.Update && !containsField)
            {
                addType = AddType.New;
            }
            else if (addType == AddType.SkipExisting)
            {
                if (containsField)
                {
                    return AddType.SkipExisting;
                }
            }
            else if (addType == AddType.New)
            {
                if (containsField)
                {
                    throw new DuplicateItemException("Field '" + field.Key + "' already exists");
                }
            }
            
            if (addType == AddType.Update && !containsField)
            {
                addType = AddType.New;
            }

            if (addType == AddType.Update)
            {
                // Update merges into the stored instance and does not store the incoming one. Both
                // objects must be FieldObject, because the as-casts give null otherwise. Only the
                // properties and the two attributes listed below are copied.
                FieldObject edit = this.fieldMetabase[field.Key] as FieldObject;
                edit.Category = field.Category;
                edit.Description = field.Description;
                edit.DisplayName = field.DisplayName;

                // Update New Field Properties
                FieldObject source = field as FieldObject;
                edit.IsSearchable = source.IsSearchable;
                edit.IsReadOnly = source.IsReadOnly;
                edit.IsObsolete = source.IsObsolete;
                edit.IsDisplayable = source.IsDisplayable;

                // Update New Max Length Property
                edit.RemoveAttribute(typeof(MaxLengthFieldAttribute));
                // The attribute is removed first, so an incoming field without a max length clears
                // the stored one instead of leaving it in place.
                if (field.HasAttribute(typeof(MaxLengthFieldAttribute)))
                {
                    edit.AddAttribute(field.GetAttribute(typeof(MaxLengthFieldAttribute)));
                }

                // Update New Legacy Converter Property
                edit.RemoveAttribute(typeof(LegacyConverterFieldAttribute));
                if (field.HasAttribute(typeof(LegacyConverterFieldAttribute)))
                {
                    edit.AddAttribute(field.GetAttribute(typeof(LegacyConverterFieldAttribute)));
                }

                // The Update event carries the incoming field, not the stored object that was just
                // edited.
                this.OnUpdateField(field);
            }
            else
            {
                if (containsField)
                {
                    // When a key already exists, listeners see a Remove for the old object before
                    // the Add or Replace for the new one.
                    this.OnRemoveField(this.fieldMetabase[field.Key]);
                }

                this.fieldMetabase[field.Key] = field;
                // Replace raises a Replace event; New, including an Update that fell back, and
                // SkipExisting on a missing key raise Add.
                this.OnAddField(field, addType);
            }

            // Reached by every path that changes the collection; the SkipExisting early return and
            // the duplicate throw leave IsDirty alone.
            this.IsDirty = true;
            return requestedAddType;
        }

        public AddType Add(IField field)
        {
            // Uses New, so adding a key that already exists throws.
            return Add(field, AddType.New);
        }

        public AddType Update(IField field)
        {
            // Uses Replace rather than Update, so the stored object is swapped out and listeners
            // get Remove followed by Replace.
            return Add(field, AddType.Replace);
        }

        /// <summary>
        /// The lookup is by key only, so the Remove event carries the argument passed in, even if a
        /// different object was stored under that key. A missing key does nothing.
        /// </summary>
        public void Remove(IField field)
        {
            if (this.fieldMetabase.ContainsKey(field.Key))
            {
                this.fieldMetabase.Remove(field.Key);
                this.IsDirty = true;
                this.OnRemoveField(field);
            }
        }

        public Boolean ContainsKey(String key)
        {
            return this.fieldMetabase.ContainsKey(key);
        }

        /// <summary>
        /// Find all fields that meet the specified criteria.
        /// </summary>
        /// <param name="fieldCriteria">The criteria to use.</param>
        /// <returns>The list of fields that meet the criteria or an empty list if none found.</returns>
        public IEnumerable<IField> Find(IFilterCriteria<IField> fieldCriteria)
        {
            IList<IField> listFields = new List<IField>();
            foreach (IField field in this.fieldMetabase.Values)
            {
                // A null criteria matches every field; the result is a new list, not a view of the
                // dictionary.
                if (fieldCriteria == null || fieldCriteria.IncludeItem(field))
                {
                    listFields.Add(field);
                }
            }
            return listFields;
        }

        /// <summary>
        /// Returns all child fields for given parent metakey.
        /// </summary>
        /// <param name="parentMetakey"></param>
        /// <returns></returns>
        public List<IField> GetChildrenForParent(string parentMetakey)
        {
            List<IField> listChildFields = new List<IField>();

            // A null or empty parent key returns an empty list; matching on ParentKey uses ordinal
            // string equality.
            if (!string.IsNullOrEmpty(parentMetakey))
            {
                foreach (IField field in this.Fields)
                {
                    if (field.ParentKey == parentMetakey)
                    {
                        listChildFields.Add(field);
                    }
                }
            }

            return listChildFields;
        }

        /// <summary>
        /// Returns all player and player field value fields.
        /// </summary>
        /// <returns></returns>
        public List<IField> GetPlayerFields()
        {
            List<IField> playerFields = new List<IField>();

            FieldObject fieldObject = null;
            foreach (IField field in this.Fields)
            {
                fieldObject = field as FieldObject;
                // Only FieldObject instances are checked, so an IField of any other class is left
                // out even if its ValueType matches. A field matches when its ValueType holds
                // every bit of PlayerFieldValue or every bit of Player.
                if (fieldObject != null &&
                    (
                     ((fieldObject.ValueType & FieldValueType.PlayerFieldValue) == FieldValueType.PlayerFieldValue) ||
                     ((fieldObject.ValueType & FieldValueType.Player) == FieldValueType.Player)
                    )
                   )
                {
                    playerFields.Add(field);
                }
            }

            return playerFields;
        }

        /// <summary>
        /// Builds XML by string concatenation; the key is escaped for its attribute, and a "]]&gt;"
        /// in a name is split across two CDATA sections.
        /// </summary>
        public String GetFieldMetaXml()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<FieldCollection>");

            List<IField> list = new List<IField>();

            foreach (IField field in this.Fields)
            {
                list.Add(field);
            }

            // Sort List
            list.Sort(delegate(IField p1, IField p2)
            {
                // String.CompareTo is culture-sensitive and throws if p1.DisplayName is null.
                // List.Sort is not stable, so fields with equal display names may come out in any
                // order. The DisplayName element written below holds Name.
                return p1.DisplayName.CompareTo(p2.DisplayName);
            });

            foreach (IField field in list)
            {
                // Only these eight exact ValueType values take the player branch; any other value,
                // including other combinations, is written as a non-player field.
                if (field.ValueType == FieldValueType.PlayerFieldValue ||
                    field.ValueType == FieldValueType.PlayerBoth ||
                    field.ValueType == FieldValueType.PlayerOffense ||
                    field.ValueType == FieldValueType.PlayerDefense ||
                    field.ValueType == FieldValueType.PlayerFieldValueOffense ||
                    field.ValueType == FieldValueType.PlayerFieldValueDefense ||
                    field.ValueType == FieldValueType.PlayerFieldValueBoth ||
                    field.ValueType == FieldValueType.PlayerFieldValueOfficiating)
                {
                    builder.Append("<Field isplayer=\"true\" ");
                    builder.Append("metakey=\"" + System.Security.SecurityElement.Escape(field.Key) + "\" >");
                    builder.Append("<DisplayName><![CDATA["+(field.Name ?? String.Empty).Replace("]]>", "]]]]><![CDATA[>")+"]]></DisplayName>");

                    // A field with both flags, or with neither, is written as both sides, and each
                    // element only once.
                    Boolean bothSides = field.IsOffensiveField == field.IsDefensiveField;
                    // With exactly one side flag set, the ValueType can still add the other side.
                    // For example, a defensive-only field with ValueType PlayerOffense writes
                    // Offense here and Defense below. An officiating field with only the defensive
                    // flag also gets Offense.
                    if (!bothSides && ((field.IsOffensiveField && !field.IsDefensiveField) ||
                        field.ValueType == FieldValueType.PlayerOffense ||
                        field.ValueType == FieldValueType.PlayerBoth ||
                        field.ValueType == FieldValueType.PlayerFieldValueOfficiating ||
                        field.IsOfficiatingField))
                    {
                        builder.Append("<Offense />");
                    }

                    if (!bothSides && ((field.IsDefensiveField && !field.IsOffensiveField) ||
                        field.ValueType == FieldValueType.PlayerDefense ||
                        field.ValueType == FieldValueType.PlayerBoth))
                    {
                        builder.Append("<Defense />");
                    }

                    if (bothSides)
                    {
                        builder.Append("<Offense />");
                        builder.Append("<Defense />");
                    }

                    builder.Append("</Field>");
                }
                else
                {
                    builder.Append("<Field isplayer=\"false\" ");
                    builder.Append("metakey=\"" + System.Security.SecurityElement.Escape(field.Key) + "\" >");
                    builder.Append("<DisplayName><![CDATA[" + (field.Name ?? String.Empty).Replace("]]>", "]]]]><![CDATA[>") + "]]></DisplayName>");

                    // Each value is trimmed and wrapped in CDATA; a null or empty ValueList writes
                    // a Field with only its DisplayName.
                    if (field.ValueList != null && field.ValueList.Count > 0)
                    {
                        foreach (String fieldValue in field.ValueList)
                        {
                            builder.Append("<FieldValue>");
                            builder.Append("<![CDATA[" + fieldValue.Trim() + "]]>");
                            builder.Append("</FieldValue>");
                        }
                    }

                    builder.Append("</Field>");
                }
            }

            builder.Append("</FieldCollection>");

            return builder.ToString();
        }

        /// <summary>
        /// Empties the dictionary without raising ItemChange events and without changing IsDirty.
        /// </summary>
        public void Clear()
        {
            this.fieldMetabase.Clear();
        }

        public Boolean IsEmpty()
        {
            return this.fieldMetabase.Keys.Count == 0;
        }
        #endregion

        #region IItemChangeEventSource Members

        public event EventHandler<PropertyChangedEventArgs<bool>> DirtyChanged
        {
            add
            {
                this.dirtyChangeListeners += value;
            }
            remove
            {
                this.dirtyChangeListeners -= value;
            }
        }

        private void OnAddField(IField field, AddType addType)
        {
            if (this.itemChangeListeners != null)
            {
                // Add is the only caller. The Replace mode maps to a Replace event, and every
                // other mode that reaches here maps to Add.
                this.itemChangeListeners(this, new ItemChangeEventArgs(this, addType == AddType.Replace ? ItemChangeEventType.Replace : ItemChangeEventType.Add, field.Key, field));
            }
        }

        private void OnUpdateField(IField field)
        {
            if (this.itemChangeListeners != null)
            {
                this.itemChangeListeners(this, new ItemChangeEventArgs(this, ItemChangeEventType.Update, field.Key, field));
            }
        }

        private void OnRemoveField(IField field)
        {
            if (this.itemChangeListeners != null)
            {
                this.itemChangeListeners(this, new ItemChangeEventArgs(this, ItemChangeEventType.Remove, field.Key, field));
            }
        }

        public event EventHandler<ItemChangeEventArgs> ItemChange
        {
            add
            {
                this.itemChangeListeners += value;
            }
            remove
            {
                this.itemChangeListeners -= value;
            }
        }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            // Returning null is the usual IXmlSerializable answer; the layout is defined by
            // ReadXml and WriteXml.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Two FieldMetabase start tags are read: the outer one is the wrapper the caller's
            // serializer writes, and the inner one is the element WriteXml writes inside it. The
            // Version attribute on the inner element is not read.
            reader.ReadStartElement("FieldMetabase");
            reader.ReadStartElement("FieldMetabase");
            reader.ReadStartElement("Fields");
            XmlSerializer serializer = new XmlSerializer(typeof(FieldObject));
            while (reader.LocalName == "FieldObject")
            {
                // Fields go through Add in New mode, so they merge into the current contents, a
                // duplicate key throws, listeners get Add events, and IsDirty becomes true.
                Add(serializer.Deserialize(reader) as IField);
            }
            reader.ReadEndElement();
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("FieldMetabase");
            // Records the version of the assembly that contains FieldMetabase.
            writer.WriteAttributeString("Version", typeof(FieldMetabase).Assembly.GetName().Version.ToString());
            XmlSerializer serializer = new XmlSerializer(typeof(FieldObject));
            writer.WriteStartElement("Fields");
            foreach (IField field in this.fieldMetabase.Values)
            {
                // Each field is written with a FieldObject serializer, producing the FieldObject
                // elements that ReadXml loops over.
                serializer.Serialize(writer, field);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion
    }
}
