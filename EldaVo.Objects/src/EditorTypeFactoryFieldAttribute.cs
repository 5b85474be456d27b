/*
 * Sealed, serializable string-valued field attribute whose one public constructor hands the editor
 * type factory string to the base.
 */
using System;
using System.Runtime.Serialization;
using EldaVo.Objects;

namespace EldaVo.Objects
{
    [Serializable]
    public sealed class EditorTypeFactoryFieldAttribute : StringFieldAttribute
    {
        private EditorTypeFactoryFieldAttribute()
            : base() { }
        public EditorTypeFactoryFieldAttribute(string editorTypeFactory)
            : base(editorTypeFactory) { }
        /// <summary>
        /// Deserialization constructor, reachable by reflection despite being private; it passes
        /// the data to the base.
        /// </summary>
        private EditorTypeFactoryFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
