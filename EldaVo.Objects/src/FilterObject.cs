/*
 * A complete filter built on FilterReference. It adds object metadata of the filter type, an edit
 * name, four object references for heading group, overlay, header slide and trailer slide, and
 * sort criteria. Everything except the metadata is stored in the inherited Properties bag. Each
 * constructor creates the metadata after the base has set Id and Name. CreateReference and
 * SerializeReference reduce the filter back to the plain reference form, and Clone deep-copies the
 * criteria but shares the referenced objects.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class FilterObject : FilterReference, IFilter
    {
        private IObjectMetadata objectMetadata;

        public FilterObject(string name)
            : base(name) { objectMetadata = new ObjectMetadata(this, ObjectTypeReference.FilterType); }

        public FilterObject(ItemKey id, string name)
            : base(id, name) { objectMetadata = new ObjectMetadata(this, ObjectTypeReference.FilterType); }
        
        public FilterObject(ItemKey id, string name, FilterType filterType, IFilterCriterias filterCriterias)
            : base(id, name, filterType, filterCriterias) { objectMetadata = new ObjectMetadata(this, ObjectTypeReference.FilterType); }

        public FilterObject(IFilterReference filter) :
            base(filter) { objectMetadata = new ObjectMetadata(this, ObjectTypeReference.FilterType); }

        #region IObjectDescriptor Members

        public IObjectMetadata ObjectMetadata { get { return objectMetadata; } }

        //Serialize the object for storage.
        public void SerializeReference(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            // The element is named after FilterReference, not FilterObject, and only the base
            // reference content is written inside it.
            writer.WriteStartElement(typeof(FilterReference).Name);
            base.WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion

        #region IObjectProvider Members

        public IObjectReference CreateReference()
        {
            // The reference copies Id, Name and FilterType and holds the same criteria collection
            // object, not a copy.
            return new FilterReference(this);
        }

        #endregion
        #region IFilter Members

        public string EditName
        {
            get { return this.Properties["Filter.EditName"] as string; }
            set { this.Properties["Filter.EditName"] = value; }
        }

        public IObjectReference HeadingGroup
        {
            // The as-cast returns null for any stored value that is not an ObjectReference, even
            // if it implements IObjectReference; the same holds for the three properties below.
            get { return this.Properties["Filter.HeadingGroup"] as ObjectReference; }
            set { this.Properties["Filter.HeadingGroup"] = value; }
        }

        public IObjectReference Overlay
        {
            get { return this.Properties["Filter.Overlay"] as ObjectReference; }
            set { this.Properties["Filter.Overlay"] = value; }
        }

        public IObjectReference HeaderSlide
        {
            get { return this.Properties["Filter.HeaderSlide"] as ObjectReference; }
            set { this.Properties["Filter.HeaderSlide"] = value; }
        }

        public IObjectReference TrailerSlide
        {
            get { return this.Properties["Filter.TrailerSlide"] as ObjectReference; }
            set { this.Properties["Filter.TrailerSlide"] = value; }
        }

        public ISortCriterias SortCriterias
        {
            get { return this.InternalSortCriterias; }
            set { this.Properties["Filter.SortCriterias"] = value; }
        }

        public void Rename(string newName)
        {
            this.Name = newName;
        }

        protected ISortCriterias InternalSortCriterias
        {
            get
            {
                // An empty SortCriterias is created and stored on first read, so a fresh filter
                // never reads back null here. A stored value that is not a SortCriterias reads
                // back as null.
                if (this.Properties["Filter.SortCriterias"] == null)
                    this.Properties["Filter.SortCriterias"] = new SortCriterias();

                return this.Properties["Filter.SortCriterias"] as SortCriterias;
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // base.Clone yields a FilterReference with an empty Guid key and deep-cloned filter
            // criteria. The FilterObject constructor then takes its Id, Name, FilterType and that
            // criteria collection.
            IFilter filter = new FilterObject((IFilterReference)base.Clone());

            // The four object references are shared with the original. FilterColor is copied
            // explicitly because the FilterObject constructor does not carry it over, and the sort
            // criteria are cloned.
            filter.HeadingGroup = this.HeadingGroup;
            filter.HeaderSlide = this.HeaderSlide;
            filter.TrailerSlide = this.TrailerSlide;
            filter.Overlay = this.Overlay;
            filter.FilterColor = this.FilterColor;
            filter.SortCriterias = (ISortCriterias)this.SortCriterias.Clone();

            return filter;
        }

        #endregion
    }
}
