/*
 * Declares read-only football player values, each tagged with a field key, short code and label,
 * alongside generic field editing and metadata access.
 */
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IFootballPlayerAccessor : ISportSpecificPlayerAccessor, IFieldEdit, IMetadataEditor, IMetadataAccessor
    {
        [FieldKey("SportSpecific.Player.Football.FortySpeed", "40S", "Forty Speed")]
        string FortySpeed { get; }

        [FieldKey("SportSpecific.Player.Football.JerseyKey", "JKY", "Jersey Key")]
        string JerseyKey { get; }
    }
}
