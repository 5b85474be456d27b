/*
 * Holds a named group of sort criteria, keeping the list in the inherited Properties store under
 * one key. The collection members forward each call to that list, so the group itself can be used
 * as a collection of ISortCriteria. Clone builds a new group with the same id and name around a
 * cloned list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class SortGroup : BaseReference, ISortGroup
    {
        #region Constructors

        private SortGroup()
            : base(new ItemKey(Guid.Empty), string.Empty)
        {
            SortCriteriaList = new SortCriterias();
        }

        public SortGroup(ItemKey id, string name, SortCriterias sortCriteriaList)
            : base(id, name)
        {
            // A null argument is replaced with an empty list because the getter only creates a
            // list when the key is missing, not when it holds null.
            SortCriteriaList = sortCriteriaList ?? new SortCriterias();
        }

        #endregion

        #region Serialization

        /// <summary>
        /// No list is set here; if the restored Properties lack the key, the first read creates an
        /// empty list.
        /// </summary>
        protected SortGroup(System.Runtime.Serialization.SerializationInfo info,
                            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        #endregion

        #region Properties

        public SortCriterias SortCriteriaList
        {
            get
            {
                // The list is created on first read and stored, so later reads return the same
                // instance and edits made through the forwarding members are kept.
                if (!Properties.ContainsKey(PProperties.XMLSORTCRITERIALIST))
                {
                    Properties[PProperties.XMLSORTCRITERIALIST] = new SortCriterias();
                }
                return (SortCriterias)Properties[PProperties.XMLSORTCRITERIALIST];
            }
            set
            {
                // The value is stored as given, so a null set here is returned by the getter as
                // null.
                Properties[PProperties.XMLSORTCRITERIALIST] = value;
            }
        }
        private static class PProperties
        {
            public const string XMLSORTCRITERIALIST = "SortGroup.SortCriteriaList";
        }
        #endregion

        #region Operation

        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region Implementation for ISortCriterias

        /// <summary>
        /// Each forwarding member reads the list through the getter, so the first call on any of
        /// them creates the list if it is absent.
        /// </summary>
        public void AddRange(IEnumerable<ISortCriteria> sortCriterias)
        {
            SortCriteriaList.AddRange(sortCriterias);
        }
        public void Add(ISortCriteria item)
        {
            SortCriteriaList.Add(item);
        }

        public void Clear()
        {
            SortCriteriaList.Clear();
        }

        public bool Contains(ISortCriteria item)
        {
            return SortCriteriaList.Contains(item);
        }

        public void CopyTo(ISortCriteria[] array, int arrayIndex)
        {
            SortCriteriaList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return SortCriteriaList.Count; }
        }

        public bool IsReadOnly
        {
            get { return SortCriteriaList.IsReadOnly; }
        }

        public bool Remove(ISortCriteria item)
        {
            return SortCriteriaList.Remove(item);
        }
        public IEnumerator<ISortCriteria> GetEnumerator()
        {
            return SortCriteriaList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return SortCriteriaList.GetEnumerator();
        }
        #endregion

        #region Implementation for ICloneable
        public object Clone()
        {
            // The memberwise copy is only read from; the returned object is a newly built group.
            ISortGroup sg = (SortGroup)MemberwiseClone();
            // The new group gets the same id and name and a clone of the list this group holds.
            return new SortGroup(sg.Id, sg.Name, (SortCriterias)sg.SortCriteriaList.Clone());
        }
        #endregion

    }
}
