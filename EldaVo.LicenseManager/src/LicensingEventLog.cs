/*
 * Gives the licensing classes one shared log, obtained from ServiceEventLog.GetServiceLog under
 * the name "Licensing"; the private constructor prevents instances.
 */
using EldaVo.Utils.ManagementIntegration;

namespace EldaVo.LicenseManager
{
    internal class LicensingEventLog : ServiceEventLog
    {
        private LicensingEventLog()
        {
        }

        public static ServiceEventLog Log
        {
            get
            {
                return ServiceEventLog.GetServiceLog("Licensing");
            }
        }
    }

}
