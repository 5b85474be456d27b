/*
 * Converts a value to a requested type, using the invariant culture unless the caller supplies a
 * format provider.
 */
using System;
using System.Globalization;

namespace EldaVo.Objects
{

    /// <summary>
    /// Converts an object between types.
    /// </summary>
    public class GenericLegacyTypeConverter : ILegacyTypeConverter
    {
        public Object ConvertTo(object value, Type destinationType)
        {
            // The invariant culture keeps number text independent of the machine's settings; for
            // example 1.5 becomes "1.5" and never "1,5".
            return this.ConvertTo(CultureInfo.InvariantCulture, value, destinationType);
        }

        public Object ConvertTo(IFormatProvider formatProvider, object value,
        Type destinationType)
        {
            if(value == null)
            {
                return null;
            }
            
            // Only an exact type match returns the same instance; a value whose type derives from
            // destinationType still goes through conversion.
            if (value.GetType() == destinationType)
            {
                return value;
            }

            object convertedValue = null;
            
            IConvertible convertibleValue = value as IConvertible;
            
            if(convertibleValue != null)
            {
                // This path covers the built-in primitives, strings and enums. ToType throws when
                // the value cannot become destinationType, and that exception reaches the caller.
                convertedValue = convertibleValue.ToType(destinationType, formatProvider);
            }
            else if(destinationType == typeof(string))
            {
                // Objects that do not implement IConvertible can only become strings, through
                // ToString; any other target throws ArgumentException.
                convertedValue = value.ToString();
            }
            else
            {
                throw new ArgumentException("value");
            }
        
            return convertedValue;
        }
    }
}
