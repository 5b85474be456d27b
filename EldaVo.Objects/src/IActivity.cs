/*
 * An activity whose ActivityType is exposed under the field key Activity.Activitytype.
 */
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IActivity : IObjectReference, IObjectSerialization, IMetadataAccessor
    {
        [FieldKey("Activity.Activitytype")]
        ActivityType ActivityType { get; set; }

    }
}
