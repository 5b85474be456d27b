/*
 * Wraps single permitted field values, each optionally tied to a team key, and gathers them into a
 * list that looks values up by their text form. AvailableFieldValueList matches a raw string
 * against each entry's ToString, so AvailableFieldValue.ToString decides how a value is found, and
 * a null value is shown and matched as an empty string. ContainsValue and IsValueTeamSpecific both
 * get their answer from GetFieldValue.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using EldaVo.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using EldaVo.Utils;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// AvailableFieldValue is a simple module that provides a single instance of an IAvailableFieldValue as is
    /// returned by IAvailableFieldValueList.GetAvailableFieldValues
    /// </summary>
    internal class AvailableFieldValue : IAvailableFieldValue
    {
        private Object fieldValue;
        /// <summary>
        /// IsTeamSpecific only checks this key for null; the key's own contents are not read here.
        /// </summary>
        private ItemKey teamId;

        /// <summary>
        /// Chains with a null team key, so values built this way report IsTeamSpecific as false.
        /// </summary>
        internal AvailableFieldValue(Object fieldValue) : this(fieldValue, null)
        {

        }

        internal AvailableFieldValue(Object fieldValue, ItemKey teamId)
        {
            this.fieldValue = fieldValue;
            this.teamId = teamId;
        }

        public Object FieldValue
        {
            get
            {
                return this.fieldValue;
            }
        }

        public bool IsTeamSpecific
        {
            get
            {
                return this.teamId != null;
            }
        }

        public override string ToString()
        {
            // A null value becomes an empty string, so this ToString never returns null and
            // GetFieldValue finds such an entry with a rawValue of "".
            if (fieldValue == null)
            {
                return string.Empty;
            }
            else
            {
                return fieldValue.ToString();
            }
        }
    }

    /// <summary>
    /// AvailableFieldValueList is a simple module that provides a single instance of an IAvailableFieldValueList.
    /// </summary>
    internal class AvailableFieldValueList : IAvailableFieldValueList
    {
        private IList<IAvailableFieldValue> fieldValuesList;
        
        internal AvailableFieldValueList(IList<IAvailableFieldValue> fieldValuesList)
        {
            // Keeps the caller's list itself, not a copy, so later changes to that list show
            // through every member here, including AvailableFieldValues.
            this.fieldValuesList = fieldValuesList;
        }

        #region IAvailableFieldValueList Members

        public IEnumerable<IAvailableFieldValue> AvailableFieldValues
        {
            get
            {
                return fieldValuesList;
            }
        }

        public bool ContainsValue(string rawValue)
        {
            return (null != this.GetFieldValue(rawValue));
        }

        public bool IsValueTeamSpecific(string rawValue)
        {
            IAvailableFieldValue fieldValue = this.GetFieldValue(rawValue);

            // A value that is not in the list counts as not team specific, so this never reports
            // an unknown value as team specific.
            if ((fieldValue == null) || !fieldValue.IsTeamSpecific)
            {
                return false;
            }

            return true;
        }

        public IAvailableFieldValue GetFieldValue(string rawValue)
        {
            foreach (IAvailableFieldValue availValue in fieldValuesList)
            {
                // Uses ordinal, case-sensitive string equality, and the first entry in list order
                // whose text matches wins; for example "High" does not match an entry shown as
                // "high", and a null rawValue matches no entry whose ToString is non-null.
                if (rawValue == availValue.ToString())
                {
                    return availValue;
                }
            }

            return null;
        }

        #endregion
    }
}
