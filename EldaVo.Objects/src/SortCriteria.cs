/*
 * Wraps one sort building block, either a SortGroup or a Sort, as a reference that records which
 * kind it holds, following the same pattern as FilterCriteria. The kind, kept as the type's
 * full-name text, and the wrapped object live in the inherited Properties bag under SortCriteria
 * keys. The constructors take Id and Name from the wrapped object and set kind and object through
 * a BuildSortCriteria overload. Clone and ToString dispatch on the stored kind.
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
    public class SortCriteria : BaseReference, ISortCriteria
    {
        public Type SortCriteriaType
        {
            get
            {
                Type type = null;

                // A missing or unrecognised kind string yields null.
                switch (this.Properties["SortCriteria.SortCriteriaType"] as string)
                {
                    case "EldaVo.Objects.SortGroup":
                        type = typeof(SortGroup);
                        break;

                    case "EldaVo.Objects.Sort":
                        type = typeof(Sort);
                        break;
                    default:
                        break;
                }
                return type;
            }
            set { this.Properties["SortCriteria.SortCriteriaType"] = value.ToString(); }
        }

        public object ObjReference
        {
            get { return this.Properties["SortCriteria.ObjReference"];  }
            set { this.Properties["SortCriteria.ObjReference"] = value; }
        }

        public SortCriteria()
        {
        }

        /// <summary>
        /// objRef must implement IObjectReference for the base call. A sfType other than SortGroup
        /// or Sort leaves kind and object unset.
        /// </summary>
        public SortCriteria(object objRef, Type sfType)
            : base(((IObjectReference)objRef).Id, ((IObjectReference)objRef).Name)
        {
            switch (sfType.FullName)
            {
                case "EldaVo.Objects.SortGroup":
                    this.BuildSortCriteria((ISortGroup)objRef);
                    break;

                case "EldaVo.Objects.Sort":
                    this.BuildSortCriteria((ISort)objRef);
                    break;
                default:
                    break;
            }
        }

        public SortCriteria(ISortGroup sortGroup)
            : base(sortGroup.Id, sortGroup.Name)
        {
            this.BuildSortCriteria(sortGroup);
        }

        public SortCriteria(ISort sort)
            : base(sort.Id, sort.Name)
        {
            this.BuildSortCriteria(sort);
        }

        private void BuildSortCriteria(ISortGroup sortGroup)
        {
            this.SortCriteriaType = typeof(SortGroup);
            this.ObjReference = sortGroup;
        }

        private void BuildSortCriteria(ISort sort)
        {
            this.SortCriteriaType = typeof(Sort);
            this.ObjReference = sort;
        }

        #region ICloneable

        public object Clone()
        {
            object objRef = null;
            SortCriteria sortCrit = null;

            // A criteria with no recognised kind returns null. Otherwise the wrapped SortGroup or
            // Sort, which must be the concrete class, is cloned, and the new criteria takes its Id
            // and Name from that clone.
            switch (this.SortCriteriaType?.FullName)
            {
                case "EldaVo.Objects.SortGroup":
                    objRef = ((SortGroup)this.ObjReference).Clone();
                    sortCrit = new SortCriteria(objRef, this.SortCriteriaType);
                    break;

                case "EldaVo.Objects.Sort":
                    objRef = ((Sort)this.ObjReference).Clone();
                    sortCrit = new SortCriteria(objRef, this.SortCriteriaType);
                    break;
                default:
                    break;
            }

            return sortCrit;
        }

        #endregion

        public override string ToString()
        {
            string toString = string.Empty;

            // A Sort prints through its own ToString and a SortGroup only by its Name; with
            // nothing wrapped the result is empty.
            if (this.ObjReference != null)
                if (this.SortCriteriaType.FullName == "EldaVo.Objects.Sort")
                    toString = ((Sort)this.ObjReference).ToString();
                else if (this.SortCriteriaType.FullName == "EldaVo.Objects.SortGroup")
                    toString = ((SortGroup)this.ObjReference).Name;

            return toString;
        }
    }
}
