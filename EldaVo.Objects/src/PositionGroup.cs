/*
 * Holds a position group tied to a role: a name, an abbreviation and a sort order, all stored as
 * given without validation.
 */
using System;

namespace EldaVo.Objects
{
    public class PositionGroup : IPositionGroup
    {
        private Guid _PositionGroupID = Guid.Empty;
        private Guid _RoleID = Guid.Empty;
        private string _PositionGroupName = "";
        private string _PositionGroupAbrv = "";
        /// <summary>
        /// A group whose sort order is never set keeps 999, so in an ascending sort any smaller
        /// assigned value comes before it.
        /// </summary>
        private int _PositionSortOrder = 999;

        public PositionGroup()
        { }

		public Guid PositionGroupID
		{
			get { return _PositionGroupID; }
			set { _PositionGroupID = value; }
		}

		public Guid RoleID
		{
			get { return _RoleID; }
			set { _RoleID = value; }
		}

		public string PositionGroupName
		{
			get { return _PositionGroupName; }
			set { _PositionGroupName = value; }
		}

		public string PositionGroupAbrv
		{
			get { return _PositionGroupAbrv; }
			set { _PositionGroupAbrv = value; }
		}

		public int PositionSortOrder
		{
			get { return _PositionSortOrder; }
			set { _PositionSortOrder = value; }
		}
    }
}
