using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    ///<summary>
    ///The interface for IFilterStatement objects, primitives of filters. Stores all relevant filter attributes.
    ///</summary>
    public interface IFilterStatementReference : IObjectReference,
                                        IObjectSerialization,
                                        ICloneable,
                                        IMetadataAccessor
    {

        /// <summary>
        /// A statement compares the play field's value to CompareValue by way of Operand.
        /// </summary>
        [FieldKey("FilterStatement.Operand")]
        Operand Operand { get; set; }

        /// <summary>
        /// Kept as a string whatever the play field's value type.
        /// </summary>
        [FieldKey("FilterStatement.CompareValue")]
        string CompareValue { get; set; }

        [FieldKey("FilterStatement.PlayField")]
        IObjectReference PlayField { get; set; }
    }
}
