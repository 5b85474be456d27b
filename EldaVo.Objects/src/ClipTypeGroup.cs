/*
 * Holds a named group of clip types, keyed by a Guid wrapped in an ItemKey, that works as a clip
 * filter through its Active flag. ClipTypeStore keeps these groups and writes out their member ids
 * as XML.
 */
using System;
using System.Collections.Generic;
using EldaVo.Objects;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public class ClipTypeGroup : BaseReference, IClipFilter
    {
        #region Fields

        IList<IClipType> _clipTypes;

        bool _active;

        #endregion

        #region Constructors

        public ClipTypeGroup(Guid id, string name)
            : base(new ItemKey(id), name)
        {
            
        }

        #endregion

        #region Properties

        public IList<IClipType> ClipTypes
        {
            get
            {
                // The list is created on first read, so callers can add to ClipTypes without a
                // null check. Setting the property to null makes the next read start a new empty
                // list.
                if (_clipTypes == null)
                {
                    _clipTypes = new List<IClipType>();
                }

                return _clipTypes;
            }
            set { _clipTypes = value; }
        }

        #endregion

        #region IClipTypeFilter Members

        public bool Active
        {
            get
            {
                return _active;
            }
            set
            {
                _active = value;
            }
        }

        #endregion

        #region Overriden Methods

        public virtual bool Equals(ClipTypeGroup other)
        {
            return (Id == other.Id && Name == other.Name);
        }

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
