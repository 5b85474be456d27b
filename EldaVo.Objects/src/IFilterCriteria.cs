/*
 * Declares a cloneable filter criterion that exposes its criterion type and the object it refers
 * to, each tagged with a metadata field key.
 */
using System;
using System.Xml.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IFilterCriteria : ICloneable
    {
        [FieldKey("FilterCriteria.FilterCriteriaType")]
        Type FilterCriteriaType { get; }

        [FieldKey("FilterCriteria.ObjReference")]
        object ObjReference { get; }
    }
}
