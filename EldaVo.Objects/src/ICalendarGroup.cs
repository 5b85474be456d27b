/*
 * A named calendar group with its own id and start and end dates.
 */
using System;

namespace EldaVo.Objects
{
    public interface ICalendarGroup
    {
        #region Public Properties

        Guid CalendarGroupID { get; set; }

        String GroupName { get; set; }

        DateTime GroupStart { get; set; }

        DateTime GroupEnd { get; set; }

        #endregion
    }
}
