// Stand-in for System.Management.ManagementObjectCollection (Mono's System.Management throws
// NotImplementedException on Get()): the instances a ManagementObjectSearcher found.

using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// The result of a query.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }
}
