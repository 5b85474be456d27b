/*
 * One custom sort value, a read-only string under the key CustomSortValue.SortValue.
 */
using System;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface ICustomSortValueReference : IObjectReference, IObjectSerialization, IMetadataAccessor
    {
        [FieldKey("CustomSortValue.SortValue")]
        String SortValue { get; }
    }
}
