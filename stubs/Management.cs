// Stand-in for WMI (System.Management, Windows' own service; Mono's throws NotImplementedException):
// a query on Win32_OperatingSystem answers one object whose Caption is the running system's name
// (PRETTY_NAME of /etc/os-release, read at the call); a class it doesn't know gives no objects.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        /// <summary>
        /// The scope argument is ignored here, whereas System.Management connects to the named WMI
        /// namespace.
        /// </summary>
        public ManagementObjectSearcher(string scope, string query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> found = new List<ManagementObject>();
            if (Regex.Match(query, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value.Equals("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase))
            {
                string name = File.ReadAllLines("/etc/os-release").First(l => l.StartsWith("PRETTY_NAME=")).Substring(12).Trim('"');
                found.Add(new ManagementObject(new Dictionary<string, object> { { "Caption", name } }));
            }
            return new ManagementObjectCollection(found);
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator<ManagementObject> GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        Collections.IEnumerator Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            // A property the object lacks throws KeyNotFoundException here, whereas
            // System.Management throws ManagementException.
            get { return properties[propertyName]; }
        }
    }
}
