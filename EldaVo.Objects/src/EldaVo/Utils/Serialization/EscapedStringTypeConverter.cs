using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace EldaVo.Utils.Serialization
{
    /// <summary>
    /// Shows a string on one line, with backslash, carriage return, new line and tab written as
    /// \\, \r, \n and \t, and turns such text back into the string.
    /// </summary>
    public class EscapedStringTypeConverter : StringConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            return text == null ? base.ConvertFrom(context, culture, value) : Regex.Replace(text, @"\\[\\rnt]", m => Regex.Unescape(m.Value));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string text = value as string;
            if (destinationType == typeof(string) && text != null)
            {
                return text.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
