using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// A value offered for a field.
    /// </summary>
    public interface IAvailableFieldValue
    {
        object FieldValue { get; }

        /// <summary>
        /// Indicates that an ItemKey has been added to the value
        /// that is specific to a team
        /// if this is true, there also needs to be a corresponding ItemKey
        /// </summary>
        bool IsTeamSpecific { get; }
    }
}
