/*
 * Lets the component model edit a Type as text. ConvertTo writes the assembly-qualified name, and
 * ConvertFrom loads the Type back from that string; anything other than a string or a string
 * target goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace EldaVo.Utils.Serialization
{
    /// <summary>
    /// Shows a Type as its assembly-qualified name and finds the Type again from that text.
    /// </summary>
    public class TypeTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            // The empty string maps back to null, matching what ConvertTo writes for null. Any
            // other text that names no loadable type throws, because GetType is asked to throw.
            return text.Length == 0 ? null : Type.GetType(text, true);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                Type type = value as Type;
                // Null and any value that is not a Type become the empty string rather than
                // failing.
                return type == null ? string.Empty : type.AssemblyQualifiedName;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
