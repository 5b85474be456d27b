/*
 * Declares conversion of a value to a destination type, optionally with a format provider.
 */
using System;

namespace EldaVo.Objects
{
    public interface ILegacyTypeConverter
    {
        object ConvertTo(object value, Type destinationType);
        object ConvertTo(IFormatProvider formatProvider, object value, Type destinationType);
    }
}
