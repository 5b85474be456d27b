/*
 * A calendar event: its id, the id of its owning user group, a name, start and end times, a
 * CalendarEventType, and free-text notes, location and dress.
 */
using System;

namespace EldaVo.Objects
{
    public interface ICalendarEvent
    {
        #region Public Properties
        Guid CalendarEventID { get; set; }

        Guid UserGroupID { get; set; }

        String EventName { get; set; }

        DateTime EventStartTime { get; set; }

        DateTime EventEndTime { get; set; }

        CalendarEventType EventType { get; set; }

        String EventNotes { get; set; }

        String EventLocation { get; set; }

        String EventDress { get; set; }
        #endregion

    }
}
