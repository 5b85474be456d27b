/*
 * Pairs an event number with its sync frame and a frame rate that defaults to 30.
 */
using System.Windows.Forms;

namespace EldaVo.Objects
{
    public class PRITANEXSyncEvent
    {
        public int EventNumber;
        public int SyncFrame;
        public int Fps = 30;
        public double multiplier = -1;
    }


}
