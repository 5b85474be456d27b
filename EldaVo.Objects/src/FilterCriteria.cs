/*
 * Wraps one filter building block, either a SubFilter or a FilterStatement, as a reference that
 * records which kind it holds. The kind and the wrapped object both live in the inherited
 * Properties bag under FilterCriteria keys. The kind is kept as the type's full-name text and
 * turned back into a Type when read. The constructors take Id and Name from the wrapped object or
 * from an explicit key, then call a BuildFilterCriteria overload that sets kind and object
 * together. Clone and ToString both dispatch on the stored kind, so a criteria whose kind was
 * never set clones to null.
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
    public class FilterCriteria : BaseReference, IFilterCriteria, ICloneable
    {
        public Type FilterCriteriaType
        {
            get
            {
                // Only the two known full names map back to a Type; a missing or unrecognised
                // string yields null, which Clone treats as an unknown kind.
                Type type = null;

                switch (this.Properties["FilterCriteria.FilterCriteriaType"] as string)
                {
                    case "EldaVo.Objects.SubFilter":
                        type = typeof(SubFilter);
                        break;

                    case "EldaVo.Objects.FilterStatement":
                        type = typeof(FilterStatement);
                        break;
                    default:
                        break;
                }
                return type;
            }
            // Type.ToString returns the full name, for example "EldaVo.Objects.SubFilter", which
            // is the exact text the getter's switch matches; value must not be null here.
            set { this.Properties["FilterCriteria.FilterCriteriaType"] = value.ToString(); }
        }

        public object ObjReference
        {
            get { return this.Properties["FilterCriteria.ObjReference"]; }
            set { this.Properties["FilterCriteria.ObjReference"] = value; }
        }

        public FilterCriteria()
        {
        }

        /// <summary>
        /// Id and Name always come from objRef, so objRef must implement IObjectReference. If
        /// criteriaType is not one of the two known types, the type and reference are left unset.
        /// </summary>
        public FilterCriteria(object objRef, Type criteriaType)
            : base(((IObjectReference)objRef).Id, ((IObjectReference)objRef).Name)
        {
            switch (criteriaType.FullName)
            {
                case "EldaVo.Objects.SubFilter":
                    this.BuildFilterCriteria((ISubFilter)objRef);
                    break;

                case "EldaVo.Objects.FilterStatement":
                    this.BuildFilterCriteria((IFilterStatement)objRef);
                    break;
                default:
                    break;
            }
        }

        public FilterCriteria(ISubFilter subFilter)
            : base(subFilter.Id, subFilter.Name)
        {
            this.BuildFilterCriteria(subFilter);
        }

        public FilterCriteria(IFilterStatement filterStatement)
            : base(filterStatement.Id, filterStatement.Name)
        {
            this.BuildFilterCriteria(filterStatement);
        }

        /// <summary>
        /// Unlike the constructor above, the key comes from id rather than from objRef, while Name
        /// still comes from objRef, so objRef must still implement IObjectReference.
        /// </summary>
        public FilterCriteria(ItemKey id, object objRef, Type criteriaType)
            : base(id, ((IObjectReference)objRef).Name)
        {
            switch (criteriaType.FullName)
            {
                case "EldaVo.Objects.SubFilter":
                    this.BuildFilterCriteria((ISubFilter)objRef);
                    break;

                case "EldaVo.Objects.FilterStatement":
                    this.BuildFilterCriteria((IFilterStatement)objRef);
                    break;
                default:
                    break;
            }
        }

        private void BuildFilterCriteria(ISubFilter subFilter)
        {
            // Kind and object are set as a pair, so the getter's switch agrees with the casts in
            // Clone and ToString.
            this.FilterCriteriaType = typeof(SubFilter);
            this.ObjReference = subFilter;
        }

        private void BuildFilterCriteria(IFilterStatement filterStatement)
        {
            this.FilterCriteriaType = typeof(FilterStatement);
            this.ObjReference = filterStatement;
        }

        public object Clone()
        {
            object objRef = null;
            FilterCriteria filterCrit = null;

            // The casts below need the wrapped object to be the concrete SubFilter or
            // FilterStatement class, not just an implementation of the interface.
            switch (this.FilterCriteriaType?.FullName)
            {
                case "EldaVo.Objects.SubFilter":
                    objRef = ((SubFilter)this.ObjReference).Clone();
                    // The new criteria takes its Id and Name from the cloned object, not from this
                    // instance.
                    filterCrit = new FilterCriteria(objRef, this.FilterCriteriaType);
                    break;

                case "EldaVo.Objects.FilterStatement":
                    objRef = ((FilterStatement)this.ObjReference).Clone();
                    filterCrit = new FilterCriteria(objRef, this.FilterCriteriaType);
                    break;
                default:
                    break;
            }

            return filterCrit;
        }

        public override string ToString()
        {
            string toString = string.Empty;

            // A FilterStatement prints as its full sentence and a SubFilter only by its Name; with
            // nothing wrapped the result stays empty.
            if (this.ObjReference != null)
                if (this.FilterCriteriaType.FullName == "EldaVo.Objects.FilterStatement")
                    toString = ((FilterStatement)this.ObjReference).ToString();    
                else if (this.FilterCriteriaType.FullName == "EldaVo.Objects.SubFilter")
                    toString = ((SubFilter)this.ObjReference).Name;

            return toString;
        }
    }
}
