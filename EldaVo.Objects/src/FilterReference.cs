/*
 * Describes a stored filter by key and name, plus its filter type and criteria collection. User
 * id, group reference id and display color are held in plain fields. FilterType and the criteria
 * collection live in the inherited Properties bag, with the type stored as its enum name text.
 * Reading either one fills in a default on first use. Clone produces a new reference with an empty
 * Guid key and its own criteria collection.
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
    public class FilterReference : BaseReference, IFilterReference
    {
        /// <summary>
        /// Only a cache of the last value read or set; the Properties entry is what the getter
        /// actually parses.
        /// </summary>
        FilterType filterType;
        string userId = string.Empty;
        Guid groupRefId = Guid.Empty;
        int filterColor = -1;

        public FilterReference() { }

        protected FilterReference(SerializationInfo info, StreamingContext context): base(info, context) { }

        public FilterReference(ItemKey id, string name): base(id, name) { }

        public FilterReference(string name): base(name) { }

        /// <summary>
        /// The criteria collection is shared with other, not copied.
        /// </summary>
        public FilterReference(IFilterReference other): base(other.Id, other.Name)
        {
            this.FilterType = other.FilterType;
            this.FilterCriterias = other.FilterCriterias;
        }

        public FilterReference(ItemKey id, string name, FilterType filterType, IFilterCriterias filterCriterias): base(id, name)
        {
            this.FilterType = filterType;
            this.FilterCriterias = filterCriterias;
        }

        public FilterReference(ItemKey id, string name, FilterType filterType, IFilterCriterias filterCriterias, string userId, Guid groupRefId)
            : this(id, name, filterType, filterCriterias)
        {
            this.userId = userId;
            this.groupRefId = groupRefId;
        }

        public IFilterCriterias FilterCriterias
        {
            get { return this.InternalFilterCriterias; }
            set { this.Properties["Filter.FilterCriterias"] = value; }
        }

        [FieldKey("Filter.FilterType")]
        private string FilterTypeString
        {
            get { return this.Properties["Filter.FilterType"] as string; }
        }

        public FilterType FilterType
        {
            get
            {
                // A missing entry is first written as All through the setter, so even a read
                // stores a value. Enum.Parse throws if the stored text is not a FilterType name.
                if (!this.Properties.ContainsKey("Filter.FilterType"))
                    FilterType = FilterType.All;

                filterType = (FilterType)(Enum.Parse(typeof(FilterType), (string)this.Properties["Filter.FilterType"]));
                return filterType;
            }
            set
            {
                filterType = value;
                this.Properties["Filter.FilterType"] = filterType.ToString();
            }
        }

        [FieldKey("Filter.UserId")]
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        [FieldKey("Filter.GroupRefId")]
        public Guid GroupRefId
        {
            get { return groupRefId; }
            set { groupRefId = value; }
        }

        public int FilterColor
        {
            get { return filterColor; }
            set { filterColor = value; }
        }

        protected IFilterCriterias InternalFilterCriterias
        {
            get
            {
                // An empty FilterCriterias is created and stored on first read. A stored
                // collection of another IFilterCriterias type reads back as null.
                if (this.Properties["Filter.FilterCriterias"] == null)
                    this.Properties["Filter.FilterCriterias"] = new FilterCriterias();

                return this.Properties["Filter.FilterCriterias"] as FilterCriterias;
            }
        }

        public object Clone()
        {
            IFilterReference filterRef = (FilterReference)this.MemberwiseClone();

            // The shallow copy is read only for Name and FilterType. The new reference gets an
            // empty Guid key and deep-cloned criteria and keeps FilterColor, while UserId and
            // GroupRefId stay at their defaults.
            return new FilterReference(new ItemKey(Guid.Empty), filterRef.Name, filterRef.FilterType, (FilterCriterias)this.FilterCriterias.Clone()) { FilterColor = this.FilterColor };
        }

    }
}
