/*
 * A single filter condition that compares a play field against a value using an operand, as
 * carried by FilterStatementReference. On top of that base it adds cloning and a ToString that
 * renders the condition as an English sentence. The sentence is built from the play field's Name,
 * the operand and CompareValue. That sentence is what FilterCriteria.ToString shows for a
 * statement, and what FilterCriterias.Remove compares for entries with an empty Guid key.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Xml.Schema;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class FilterStatement : FilterStatementReference, IFilterStatement
    {
        /// <summary>
        /// Creates a statement with an empty Guid key, no play field, the Equal operand and an
        /// empty compare value. PlayField has to be set before ToString, since every case except
        /// the default reads its Name.
        /// </summary>
        protected FilterStatement() : base(new ItemKey(Guid.Empty), null, Operand.Equal, string.Empty) { }

        public FilterStatement(ItemKey id, IObjectReference playField, Operand operand, string compareValue) : base(id, playField, operand, compareValue) { }

        public FilterStatement(IFilterStatementReference stmtRef)
            : base(stmtRef.Id, stmtRef.PlayField, stmtRef.Operand, stmtRef.CompareValue) { }

        #region ICloneable Members

        public object Clone()
        {
            // The base clone, cast to the statement reference interface, supplies the key, play
            // field, operand and compare value for the new statement.
            return new FilterStatement((IFilterStatementReference)base.Clone());
        }

        #endregion

        #region override ToString()

        public override string ToString()
        {
            // Example: play field Age, operand LessThan and compare value 30 give "Age is less
            // than 30". Operands that are not listed print "Unknown statement".
            string str = "";

            //Let's build the clause string...
            switch (this.Operand)
            {
                //1. Equals Wildcard
                case Operand.EqualWildcard:
                    str = string.Format("{0} is equal to wildcard values", this.PlayField.Name);
                    break;
                //2. Equals
                case Operand.Equal:
                // All three operands print the same wording, so their sentences cannot be told
                // apart by text.
                case Operand.EqualFrequency:
                case Operand.EqualPlayerId:
                    str = string.Format("{0} is equal to {1}", this.PlayField.Name, this.CompareValue);
                    break;
                //3. Not Equal
                case Operand.NotEqual:
                    str = string.Format("{0} is not equal to {1}", this.PlayField.Name, this.CompareValue);
                    break;
                //4. Less than
                case Operand.LessThan:
                    str = string.Format("{0} is less than {1}", this.PlayField.Name, this.CompareValue);
                    break;
                //5. Less thane or equal
                case Operand.LessThanOrEqual:
                    str = string.Format("{0} is less than or equal to {1}", this.PlayField.Name, this.CompareValue);
                    break;
                //6. Greater than
                case Operand.GreaterThan:
                    str = string.Format("{0} is greater than {1}", this.PlayField.Name, this.CompareValue);
                    break;
                //7. Greater than or equal
                case Operand.GreaterThanOrEqual:
                    str = string.Format("{0} is greater than or equal to {1}", this.PlayField.Name, this.CompareValue);
                    break;
                //8. IsOneOf
                case Operand.IsOneOf:
                    str = string.Format("{0} is one of {1}", this.PlayField.Name, this.CompareValue);
                    break;
                //9. IsNotOneOf
                case Operand.IsNotOneOf:
                    str = string.Format("{0} is not one of {1}", this.PlayField.Name, this.CompareValue);
                    break;
                //10. Contains
                case Operand.Contains:
                    // This format, like the other text-match and between formats, ends with a
                    // trailing space, and that space is part of the text FilterCriterias.Remove
                    // compares.
                    str = string.Format("{0} contains {1} ", this.PlayField.Name, this.CompareValue);
                    break;
                //11. Does not Contain
                case Operand.DoesNotContain:
                    str = string.Format("{0} does not contain {1} ", this.PlayField.Name, this.CompareValue);
                    break;
                //12. Begins with
                case Operand.BeginsWith:
                    str = string.Format("{0} begins with {1} ", this.PlayField.Name, this.CompareValue);
                    break;
                //13. Ends with
                case Operand.EndsWith:
                    str = string.Format("{0} ends with {1} ", this.PlayField.Name, this.CompareValue);
                    break;
                //14. Is Null or Empty
                case Operand.IsNull:
                    // Like the wildcard case, both empty checks print no compare value.
                    str = string.Format("{0} is empty", this.PlayField.Name);
                    break;
                //15. Is not Null or Empty
                case Operand.IsNotNull:
                    str = string.Format("{0} is not empty", this.PlayField.Name);
                    break;
                //16. Between operand
                case Operand.IsBetween:
                    // The compare value is printed exactly as stored, without being split into
                    // bounds.
                    str = string.Format("{0} is between {1} ", this.PlayField.Name, this.CompareValue);
                    break;
                //Default
                default:
                    str = "Unknown statement";
                    break;
            }

            return str;
        }

        #endregion
    }
}
