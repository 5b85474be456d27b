/*
 * Kinds of game, valued 0 to 5, with GameTypeTypeConverter attached as the type converter.
 */
using System.ComponentModel;

namespace EldaVo.Objects
{
    [TypeConverter(typeof(GameTypeTypeConverter))]
    public enum GameType
    {
        RegularSeason = 0,
        Preseason = 1,
        Postseason = 2,
        Exhibition = 3,
        AllStar = 4,
        Practice = 5,

    }
}
