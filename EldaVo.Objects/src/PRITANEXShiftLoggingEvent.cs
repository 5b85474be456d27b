/*
 * Extends an import event with one player's shift: start and end clock times, their frames, the
 * players on ice as ids and the strength, with mm:ss display helpers.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public class PRITANEXShiftLoggingEvent : PRITANEXImportEvent
    {
        //single player info
        public IPlayerReference PlayerOfInterest;   //only ONE player's shifts should be processed. all others are separate process steps.
        public int startFrame;
        public int endFrame;

        //player shift info
        public TimeSpan ShiftStart;
        public TimeSpan ShiftEnd;
        public TimeSpan ShiftDuration;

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
                // Reading this property overwrites ShiftDuration with start minus end, which is
                // positive when the clock counts down. For example, start 10:30 and end 9:45 give
                // "00:45".
                ShiftDuration = ShiftStart - ShiftEnd;
                return String.Format("{0}:{1}", ShiftDuration.Minutes.ToString().PadLeft(2, '0'), ShiftDuration.Seconds.ToString().PadLeft(2, '0'));
            }
        }

        /// <summary>
        /// Holds player ids rather than player objects, and starts empty.
        /// </summary>
        public List<Guid> Players = new List<Guid>();
        public PRITANEXEventStrength ShiftStrength = new PRITANEXEventStrength(PRITANEXEventStrengthEnum.Undefined);
    }
}
