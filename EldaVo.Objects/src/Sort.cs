/*
 * Describes how a play field is sorted, keeping the sort type, direction, custom sort and play
 * field as entries under "Sort.*" keys in the inherited Properties store. SortReference provides
 * that storage and fills in defaults on first read. Sort derives from it, turns clones into Sort
 * objects and builds display text from the same values. Because the getters write defaults, simply
 * reading a property can add entries to Properties.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    #region SortReference
    [Serializable]
    public class SortReference : BaseReference, ISortReference
    {
        private SortType sortType;

        public SortReference(ItemKey id) : base(id, string.Empty) { }
        public SortReference(ItemKey id, SortType sortType, SortDirection sortDirection, ICustomSort customSort, IObjectReference playfield) : base(id, string.Empty)
        {
            SortType = sortType;
            SortDirection = sortDirection;
            CustomSort = customSort;
            PlayField = playfield;
        }

        [FieldKey("Sort.SortType")]
        private string SortTypeString
        {
            get
            {
                return (Properties["Sort.SortType"] as string);
            }
        }

        public SortType SortType
        {
            get
            {
                // The value is stored as the enum's name string. A missing entry is first set to
                // Alpha through the setter, and the stored text is parsed back on every read.
                if (!Properties.ContainsKey("Sort.SortType"))
                {
                    SortType = Objects.SortType.Alpha;
                }
                sortType = (SortType)Enum.Parse(typeof(SortType), (string)Properties["Sort.SortType"]);
                return this.sortType;
            }
            set
            {
                this.sortType = value;
                Properties["Sort.SortType"] = this.sortType.ToString();
            }
        }

        public SortDirection SortDirection
        {
            get
            {
                // Unlike SortType, the direction is stored as the enum value itself rather than
                // its name. It defaults to Asc when the entry reads as null.
                if (Properties["Sort.SortDirection"] == null)
                {
                    this.Properties["Sort.SortDirection"] = Objects.SortDirection.Asc;
                }
                return (SortDirection)Properties["Sort.SortDirection"];
            }
            set
            {
                this.Properties["Sort.SortDirection"] = value;
            }
        }

        public ICustomSort CustomSort
        {
            get
            {
                // A null entry is replaced by a new CustomSort with an empty key and name, so the
                // first read stores that placeholder.
                if (Properties["Sort.CustomSort"] == null)
                {
                    this.Properties["Sort.CustomSort"] = new Objects.CustomSort(new ItemKey(Guid.Empty), string.Empty);
                }
                return (Properties["Sort.CustomSort"] as Objects.CustomSort);
            }
            set
            {
                this.Properties["Sort.CustomSort"] = value;
            }
        }

        public IObjectReference PlayField
        {
            get
            {
                if (Properties["Sort.PlayField"] == null)
                {
                    this.Properties["Sort.PlayField"] = new ObjectReference();
                }
                return (Properties["Sort.PlayField"] as IObjectReference);
            }
            set
            {
                this.Properties["Sort.PlayField"] = value;
            }
        }

        #region ICloneable Members

        public new object Clone()
        {
            // The new SortReference gets an empty key and this object's current values, including
            // any defaults the getters fill in while being read.
            ISortReference s = (SortReference)MemberwiseClone();
            return new SortReference(new ItemKey(Guid.Empty), s.SortType, s.SortDirection, s.CustomSort, s.PlayField);
        }

        #endregion

    }
    #endregion SortReference

    #region Sort
    [Serializable]
    public class Sort : SortReference, ISort
    {
        protected Sort() : this(new ItemKey(Guid.Empty)) { }
        public Sort(ItemKey id) : base(id) { }
        public Sort(ItemKey id, SortType sortType, SortDirection sortDirection, ICustomSort customSort, IObjectReference playfield)
            : base(id, sortType, sortDirection, customSort, playfield)
        { }
        /// <summary>
        /// Copies a reference's key and four values into a Sort. Being private, it serves Clone,
        /// which uses it to turn the base clone into a Sort.
        /// </summary>
        private Sort(ISortReference sortRef) : base(sortRef.Id, sortRef.SortType, sortRef.SortDirection, sortRef.CustomSort, sortRef.PlayField) { }

        #region ICloneable Members

        public new object Clone()
        {
            // Trace: base.Clone returns a SortReference with an empty key, and this constructor
            // copies that key. The returned Sort therefore also has an empty key, not this
            // object's Id.
            return new Sort((ISortReference)base.Clone());
        }
        #endregion

        public override string ToString()
        {
            // All three known types show only the play field name; the direction and custom sort
            // appear only in SortStatement.
            switch (this.SortType)
            {
                case SortType.Alpha:
                case SortType.Freq:
                case SortType.Custom:
                    return string.Format("{0}", this.PlayField.Name);
                default:
                    return "Unknown statement";
            }
        }

        public string SortStatement()
        {
            switch (this.SortType)
            {
                case SortType.Alpha:
                case SortType.Freq:
                    // The argument order puts the play field first. For example, Alpha with play
                    // field "Price" and Asc gives "Price sorted Alpha Asc".
                    return string.Format("{1} sorted {0} {2}", this.SortType.ToString(), this.PlayField.Name, this.SortDirection.ToString());
                case SortType.Custom:
                    return string.Format("Custom Sort {0} for {1}", this.CustomSort.Name, this.PlayField.Name);
                default:
                    return "Unknown statement";
            }
        }

    }
    #endregion Sort
}
