/*
 * Holds a filter condition (a play field, a comparison operand and a compare value) as entries
 * under "FilterStatement.*" keys in the inherited Properties store, not in fields. Getters fill in
 * defaults on first read, and Clone builds a new instance from the current property values.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class FilterStatementReference : BaseReference, IFilterStatementReference
    {
        private Operand operand;

        /// <summary>
        /// Deserialization constructor that leaves all work to the base constructor.
        /// </summary>
        protected FilterStatementReference(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public FilterStatementReference() : base(new ItemKey(Guid.Empty), string.Empty)
        {
        }

        public FilterStatementReference(ItemKey id, IObjectReference playField, Operand operand, string compareValue) : base(id, string.Empty)
        {
            PlayField = playField;
            Operand = operand;
            CompareValue = compareValue;
        }

        public IObjectReference PlayField
        {
            get
            {
                // The first read stores an empty ObjectReference; any IObjectReference set reads
                // back as itself.
                if (!Properties.ContainsKey("FilterStatement.PlayField"))
                {
                    Properties["FilterStatement.PlayField"] = new ObjectReference();
                }
                return (Properties["FilterStatement.PlayField"] as IObjectReference);
            }
            set
            {
                Properties["FilterStatement.PlayField"] = value;
            }
        }

        /// <summary>
        /// Returns the raw stored operand name, read from the same key that Operand writes.
        /// </summary>
        [FieldKey("FilterStatement.Operand")]
        private string OperandString
        {
            get
            {
                return (Properties["FilterStatement.Operand"] as string);
            }
        }

        public Operand Operand
        {
            get
            {
                // A missing entry is first set through the setter, so the stored text becomes
                // "Equal". Every read then parses the stored string again, so the operand field
                // only mirrors the last read or write. A stored name that is not an Operand member
                // makes Enum.Parse throw.
                if (!Properties.ContainsKey("FilterStatement.Operand"))
                {
                    Operand = Objects.Operand.Equal;
                }
                operand = (Operand)Enum.Parse(typeof(Operand), (string)Properties["FilterStatement.Operand"]);
                return operand;
            }
            set
            {
                operand = value;
                Properties["FilterStatement.Operand"] = operand.ToString();
            }
        }

        public string CompareValue
        {
            get
            {
                return (Properties["FilterStatement.CompareValue"] as string);
            }
            set
            {
                Properties["FilterStatement.CompareValue"] = value;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Because this hides the base Clone with new, a call through a base-typed reference runs
        /// the base version. This copy gets an empty key and hands the same PlayField object,
        /// operand and compare value to the constructor.
        /// </summary>
        public new object Clone()
        {
            IFilterStatementReference fs = (FilterStatementReference)MemberwiseClone();
            return new FilterStatementReference(new ItemKey(Guid.Empty), fs.PlayField, fs.Operand, fs.CompareValue);
        }
        #endregion
    }
}
