/*
 * Groups the events that follow one faceoff, and places them in video frames relative to that
 * faceoff.
 */
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public class PRITANEXImportEventGroup
    {
        public PRITANEXImportEvent FaceoffEvent;
        public List<PRITANEXImportEvent> Events = new List<PRITANEXImportEvent>();
        public int OverrideFrame = -1;

        public bool Shootout = false;

        public bool Synced = false;

        public void Resync(int fps)
        {
            foreach (PRITANEXImportEvent evt in Events)
            {
                // The clock is subtracted as faceoff minus event, so on a clock that runs down a
                // later event gets a later frame. For example, with the faceoff at 12:00, the
                // event at 11:42.5 and fps 30, the 17.5 s truncates to 17, giving the faceoff
                // frame plus 510.
                int seconds = (int)(FaceoffEvent._clockTime - evt._clockTime).TotalSeconds;
                int deltaFrames = seconds * fps;
                evt._offsetEventFrame = FaceoffEvent._offsetEventFrame + deltaFrames;
            }
        }

        public int Count
        {
            get
            {
                return 1 + Events.Count;
            }
        }

        //override ToString to proper text displays
        public override string ToString()
        {
            if (FaceoffEvent != null)
                return FaceoffEvent.ToString();
            else
                return "<Error>";
        }
    }
}
