/*
 * Extends an import event with a special-teams span: the events that open and close it, its clock
 * times and frames, the players on ice as ids, the penalized player and the strength.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public class PRITANEXSpecialTeamsLoggingEvent : PRITANEXImportEvent
    {
        //player info
        public TimeSpan ShiftStart;
        public TimeSpan ShiftEnd;
        public TimeSpan ShiftDuration;

        //matching events
        public PRITANEXImportEvent startEvent;
        public PRITANEXImportEvent endEvent;

        public int startFrame;
        public int endFrame;

        public List<Guid> Players = new List<Guid>();
        public IPlayer penalizedPlayer;
        public bool isContinued;

        public string ClockTimeStart
        {
            get { return String.Format("{0}:{1}", ShiftStart.Minutes.ToString().PadLeft(2, '0'), ShiftStart.Seconds.ToString().PadLeft(2, '0')); }
        }

        public string ClockTimeEnd
        {
            get { return String.Format("{0}:{1}", ShiftEnd.Minutes.ToString().PadLeft(2, '0'), ShiftEnd.Seconds.ToString().PadLeft(2, '0')); }
        }

        public string ClockTimeDuration
        {
            get
            {
                // Reading this property stores start minus end into ShiftDuration, so start 15:00
                // and end 13:00 give "02:00".
                ShiftDuration = ShiftStart - ShiftEnd;
                return String.Format("{0}:{1}", ShiftDuration.Minutes.ToString().PadLeft(2, '0'), ShiftDuration.Seconds.ToString().PadLeft(2, '0'));
            }
        }

        /// <summary>
        /// Both start as fixed labels, so they are not null unless null is assigned.
        /// </summary>
        public string gameClockIn = "in";
        public string gameClockOut = "out";

        public PRITANEXEventStrength strength = new PRITANEXEventStrength(PRITANEXEventStrengthEnum.Undefined);
    }
}
