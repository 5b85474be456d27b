/*
 * Converts, in both directions, between values of the enum type fixed in the constructor and
 * readable display strings for a property grid. Going from enum to text uses the member's
 * Description attribute if it has one, and otherwise its name with a space put before each later
 * capital. Going from text to enum first matches description text, then strips spaces and parses
 * the name. ConvertFrom and ConvertTo share the same private helpers, so both directions follow
 * one rule. GetStandardValues builds the dropdown list by calling ConvertTo on each member.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace EldaVo.Objects
{
    /// <summary>
    /// Base for property-grid enum converters. Values are shown by their Description attribute, or
    /// by splitting the name at capitals, e.g. HomeTeam becomes "Home Team".
    /// </summary>
    public abstract class EnumTypeTypeConverter : StringConverter
    {
        /// <summary>
        /// Set once in the constructor and read through EnumType; every parse and every listed
        /// value uses this type.
        /// </summary>
        private Type enumType;

        protected EnumTypeTypeConverter(Type enumType)
        {
            // Both checks run before the field is assigned, so no converter can hold a null or
            // non-enum type for Enum.Parse and Enum.GetValues to receive.
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }

            if (!enumType.IsEnum)
            {
                throw new InvalidOperationException("EnumTypeTypeConverter only works with Enum types");
            }

            this.enumType = enumType;
        }

        private static string GetEnumDescription(Enum value)
        {
            // The field is found by the value's name, so the member's own attributes are read;
            // only the first DescriptionAttribute counts.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null when no field carries a matching description, so the caller can fall back
        /// to parsing the name.
        /// </summary>
        private static object ConvertDescriptionToEnum(Type enumType, string description)
        {
            FieldInfo[] fis = enumType.GetFields();
            // Fields are scanned in declaration order and compared exactly, case included; fields
            // without a description are skipped, and the first exact match wins.
            foreach (FieldInfo fi in fis)
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    if (attributes[0].Description == description)
                    {
                        return fi.GetValue(fi.Name);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Undoes the capital splitting by removing spaces, e.g. "Home Team" becomes HomeTeam.
        /// </summary>
        private static string StringToEnumName(string value)
        {
            StringBuilder sb = new StringBuilder();
            // Only the space character is removed; other whitespace is kept as it is.
            foreach (char currentChar in value)
            {
                if (currentChar != ' ')
                {
                    sb.Append(currentChar);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Description text is checked first. Enum.Parse throws if neither the description nor the
        /// space-stripped name matches.
        /// </summary>
        private static Enum StringToEnumValue(Type enumType, string value)
        {
            object enumValue = ConvertDescriptionToEnum(enumType, value);
            if (enumValue == null)
            {
                // Example: "Home Team" with no matching description becomes HomeTeam and is parsed
                // by name, which this Enum.Parse overload does case-sensitively.
                enumValue = Enum.Parse(enumType, StringToEnumName(value));
            }

            return (Enum)enumValue;
        }

        private static string EnumValueToString(Enum enumValue)
        {
            string value = GetEnumDescription(enumValue);
            if (value == null)
            {
                StringBuilder sb = new StringBuilder();
                // A space goes before every capital except the first character, so HomeTeam gives
                // "Home Team" and TVChannel gives "T V Channel"; StringToEnumName removes these
                // spaces again.
                foreach (char currentChar in enumValue.ToString())
                {
                    if (Char.IsUpper(currentChar) && sb.Length > 0)
                    {
                        sb.Append(' ');
                    }

                    sb.Append(currentChar);
                }

                value = sb.ToString();
            }

            return value;
        }

        public Type EnumType
        {
            get
            {
                return enumType;
            }
        }

        /// <summary>
        /// Converting from an enum returns its display string, not an enum. This mirrors ConvertTo.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A null input gives a null result, with no exception.
            if (value == null)
            {
                return null;
            }

            string stringValue = value as string;
            Enum enumValue = value as Enum;

            // The string check runs first, so text is parsed; an enum yields its display string,
            // and any other type is left to StringConverter.
            if (stringValue != null)
            {
                return StringToEnumValue(EnumType, stringValue);
            }

            if (enumValue != null)
            {
                return EnumValueToString(enumValue);
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
            {
                return null;
            }

            string stringValue = value as string;
            Enum enumValue = value as Enum;

            // Only enum to string and string to EnumType are handled here; a null value returns
            // null whatever the destination type.
            if (destinationType == typeof(string) && enumValue != null)
            {
                return EnumValueToString(enumValue);
            }

            if (destinationType == EnumType && stringValue != null)
            {
                return StringToEnumValue(EnumType, stringValue);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True limits the grid to the values from GetStandardValues, so no free text is
            // accepted.
            return true;
        }

        /// <summary>
        /// The list is exclusive, so only these display strings are offered; each must convert back
        /// through ConvertFrom.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> displayStrings = new List<string>();

            // Enum.GetValues gives members ordered by their underlying values; each is converted
            // with the invariant culture.
            foreach (Enum enumMember in Enum.GetValues(EnumType))
            {
                displayStrings.Add(ConvertTo(context, CultureInfo.InvariantCulture, enumMember, typeof(string)) as string);
            }

            return new TypeConverter.StandardValuesCollection(displayStrings);
        }
    }
}
