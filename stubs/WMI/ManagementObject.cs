// Stand-in for System.Management.ManagementBaseObject and ManagementObject (Mono's
// System.Management throws NotImplementedException on Get()): one instance found by a query, with
// its properties by name (case-insensitive, as in WMI).

using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// A WMI instance.
    /// </summary>
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// The value of the named property; a property the instance lacks throws
        /// KeyNotFoundException.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return properties[propertyName];
            }
        }
    }

    /// <summary>
    /// A WMI instance of a class on this machine.
    /// </summary>
    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> properties)
            : base(properties)
        {
        }
    }
}
