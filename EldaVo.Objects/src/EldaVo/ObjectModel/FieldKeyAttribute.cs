using System;

namespace EldaVo.ObjectModel
{
    /// <summary>
    /// Binds a property to a field key of the field metabase, with the texts shown for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class FieldKeyAttribute : Attribute
    {
        private readonly string fieldKey;
        private readonly string shortDisplayString;
        private readonly string fullDisplayString;
        private readonly bool isInUse;

        /// <summary>
        /// Both display strings are the key itself.
        /// </summary>
        public FieldKeyAttribute(string fieldKey)
            : this(fieldKey, fieldKey, fieldKey)
        {
        }

        public FieldKeyAttribute(string fieldKey, string shortDisplayString, string fullDisplayString)
            : this(fieldKey, shortDisplayString, fullDisplayString, true)
        {
        }

        public FieldKeyAttribute(string fieldKey, string shortDisplayString, string fullDisplayString, bool isInUse)
        {
            this.fieldKey = fieldKey;
            this.shortDisplayString = shortDisplayString;
            this.fullDisplayString = fullDisplayString;
            this.isInUse = isInUse;
        }

        public string FieldKey { get { return fieldKey; } }

        public string ShortDisplayString { get { return shortDisplayString; } }

        public string FullDisplayString { get { return fullDisplayString; } }

        public bool IsInUse { get { return isInUse; } }
    }
}
