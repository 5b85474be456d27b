/*
 * Two converters that only pass FieldValueType or GameType to the EnumTypeTypeConverter base
 * constructor and add no logic of their own.
 */
namespace EldaVo.Objects
{
    public class FieldValueTypeTypeConverter : EnumTypeTypeConverter
    {
        public FieldValueTypeTypeConverter()
            : base(typeof(FieldValueType))
        {
        }
    }


    public class GameTypeTypeConverter : EnumTypeTypeConverter
    {
        public GameTypeTypeConverter()
            : base(typeof(GameType))
        {
        }
    }
}
