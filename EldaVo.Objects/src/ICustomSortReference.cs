/*
 * A custom sort holding its sort values and a settable play field reference, both under
 * CustomSort.* field keys.
 */
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface ICustomSortReference : IObjectReference, IObjectSerialization, IMetadataAccessor
    {
        [FieldKey("CustomSort.CustomSortValues")]
        ICustomSortValues CustomSortValues { get; }

        [FieldKey("CustomSort.PlayField")]
        IObjectReference PlayField { get; set; }
    }
}
