using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Field contains metadata for any field which is stored in a database field. This
    /// includes things like standard and logging fields. It can also distinguish
    /// between calculated and free form fields.
    /// </summary>
    public interface IFieldReference : IObjectReference, 
                                        IObjectSerialization, 
                                        ICloneable
    {
        /// <summary>
        /// Key is the identity used to look a field up; DisplayName and Description are for showing
        /// it only.
        /// </summary>
        string Key { get; }

        string DisplayName { get; }        
        /// <summary>
        /// Type of the values this field holds.
        /// </summary>
        Type BaseType { get; }
        string Description { get; }

        /// <summary>
        /// Editor kind, taken from the field's editor type attribute.
        /// </summary>
        EditorTypeFieldAttribute.EditorType GetEditorType();
    }
}
