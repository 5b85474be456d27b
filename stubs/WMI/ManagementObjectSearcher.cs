// Stand-in for System.Management.ManagementObjectSearcher (Mono's System.Management throws
// NotImplementedException on Get()). It answers "SELECT <properties|*> FROM <class> [WHERE ...]"
// for the classes the program asks for, from this machine (see MachineClasses). The WHERE clause
// is not evaluated: the program's one WHERE (Win32_PNPEntity Name LIKE '%(COM[0-9]%') picks the
// serial ports, and only serial ports are listed here, named by their device paths.

using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Runs a WQL query against this machine.
    /// </summary>
    public class ManagementObjectSearcher
    {
        private static readonly Regex Query = new Regex(@"^\s*SELECT\s+(?<properties>.+?)\s+FROM\s+(?<class>\w+)(\s+WHERE\s+.*)?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// The instances of the queried class, each with the selected properties.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match match = Query.Match(queryString);
            if (!match.Success)
            {
                throw new ArgumentException("Invalid query: " + queryString);
            }

            IEnumerable<Dictionary<string, object>> instances = MachineClasses.GetInstances(match.Groups["class"].Value);

            string properties = match.Groups["properties"].Value.Trim();
            if (properties != "*")
            {
                string[] selected = properties.Split(',').Select(p => p.Trim()).ToArray();
                instances = instances.Select(instance => instance
                    .Where(pair => selected.Contains(pair.Key, StringComparer.OrdinalIgnoreCase))
                    .ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.OrdinalIgnoreCase));
            }

            return new ManagementObjectCollection(instances.Select(instance => new ManagementObject(instance)).ToList());
        }
    }
}
