using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Field contains metadata for any field which is stored in a database field. This
    /// includes things like standard and scouting fields. It can also distinguish
    /// between calculated and free form fields.
    /// ValueList returns the list of strings that represents the fieldtype values in a database or in user
    /// retrievable objects
    /// DataValueList returns the IDataValue list that represents the internal values
    /// </summary>
    public interface IField : IFieldReference, 
                                        IObjectReference, 
                                        IObjectSerialization, 
                                        ICloneable
    {
        /// <summary>
        /// Format used when no other format is given for this field's values.
        /// </summary>
        string DefaultFormat { get; }
        
        string Category { get; }
        string FieldName { get; set; }
        
        /// <summary>
        /// Attributes hold per-field settings such as editor type; use HasAttribute or GetAttribute
        /// to query one by its type.
        /// </summary>
        IEnumerable<IFieldAttribute> Attributes { get; }
        
        bool IsCalculated { get; set; }
        bool CanEdit { get; }
        
        bool IsOffensiveField { get; set; }
        bool IsDefensiveField { get; set; }
        bool IsOfficiatingField { get; set; }
        
        string RegularExpression { get; set; }
        string Abbreviation { get; set; }
        
        int Length { get; set; }
        
        /// <summary>
        /// ValueType decides how stored values are typed; IsPlayerGuidFieldType and IsTextFieldType
        /// are read-only views of the field's kind.
        /// </summary>
        FieldValueType ValueType { get; set; }
        
        bool IsPlayerGuidFieldType { get; }
        bool IsTextFieldType { get; }
        
        /// <summary>
        /// ValueList holds the values as strings, in the form stored in the database or shown to
        /// users.
        /// </summary>
        IList<string> ValueList { get; }
        
        bool IsInUse { get; set; }


        bool HasAttribute(Type attributeType);

        IFieldAttribute GetAttribute(Type attributeType);

        /// <summary>
        /// The returned list depends on the current log item, so the same field can offer different
        /// values in different contexts.
        /// </summary>
        IAvailableFieldValueList GetFieldValues(ICurrentLogItemInfo currentLogItemInfo);

        /// <summary>
        /// allowFixedList lets a caller add a value even to a field whose value list is fixed; the
        /// result reports whether the value was added.
        /// </summary>
        bool AddFieldValue(string newValue, ICurrentLogItemInfo currentLogItemInfo, bool allowFixedList);

        //property pertaining to mapping fields
        string ParentKey { get; }
        /// <summary>
        /// Returns whether the parent key was accepted; ParentKey links this field to the field its
        /// values map to.
        /// </summary>
        bool SetParentKey(string parentKey);

        IFieldValuesPropertyList FieldValuesPropertyList { get; }

        bool IsPlaylistField();
    }
}
