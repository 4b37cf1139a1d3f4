// Stand-in for System.Management (WMI), which Mono does not implement. Only the members that
// EvbeLia calls are here. The instances of a WMI class are read from CLASS.txt in the folder named
// by the environment variable EVBELIA_WMI_DIR: one "Property=Value" a line, a blank line between
// instances, "#" starts a comment line. Queries of the form
// "Select * from CLASS [Where PROP != NULL [And PROP != NULL]]" are evaluated on them.
// InvokeMethod prints the call on standard output and returns ReturnValue 0.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            // A name with no line in the file gives null here, whereas System.Management throws
            // ManagementException for a name that is not a property of the class. Values are kept
            // as the text after '=', where WMI gives typed values such as UInt16.
            get { return properties.TryGetValue(propertyName, out object value) ? value : null; }
            set { properties[propertyName] = value; }
        }
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal string className;

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            string parameters = inParameters == null ? "" : string.Join(", ", inParameters.properties.Select(p => p.Key + "=" + p.Value));
            Console.WriteLine("WMI {0}.{1}({2})", className, methodName, parameters);
            ManagementBaseObject result = new ManagementBaseObject();
            result["ReturnValue"] = 0u;
            return result;
        }

        internal static List<ManagementObject> Load(string className)
        {
            List<ManagementObject> instances = new List<ManagementObject>();
            string file = Path.Combine(Environment.GetEnvironmentVariable("EVBELIA_WMI_DIR"), className + ".txt");
            if (!File.Exists(file))
                return instances;
            ManagementObject current = null;
            foreach (string line in File.ReadAllLines(file))
            {
                int equals = line.IndexOf('=');
                if (line.Trim().Length == 0)
                    current = null;
                else if (equals > 0 && !line.StartsWith("#"))
                {
                    if (current == null)
                    {
                        current = new ManagementObject { className = className };
                        instances.Add(current);
                    }
                    current[line.Substring(0, equals).Trim()] = line.Substring(equals + 1);
                }
            }
            return instances;
        }
    }

    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        public ConnectionOptions Options { get; } = new ConnectionOptions();
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementScope Scope { get; } = new ManagementScope();

        /// <summary>
        /// Does nothing here, whereas System.Management's Get binds to the WMI class and throws
        /// ManagementException when the class does not exist.
        /// </summary>
        public void Get()
        {
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            // Returns an empty object for any method name, whereas System.Management returns the
            // method's declared in-parameters.
            return new ManagementBaseObject();
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(Load(className));
        }
    }

    public class ManagementObjectSearcher
    {
        private static readonly Regex Query = new Regex(@"^\s*select\s+\*\s+from\s+(\w+)(\s+where\s+\w+\s*!=\s*null(\s+and\s+\w+\s*!=\s*null)*)?\s*$", RegexOptions.IgnoreCase);
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            Match match = Query.Match(queryString);
            if (!match.Success)
                throw new NotSupportedException("WMI stand-in: unsupported query: " + queryString);
            string[] notNull = Regex.Matches(match.Groups[2].Value, @"(\w+)\s*!=\s*null", RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            return new ManagementObjectCollection(ManagementObject.Load(match.Groups[1].Value).Where(o => notNull.All(p => o[p] != null)).ToList());
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(objects.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private List<ManagementObject>.Enumerator inner;

            internal ManagementObjectEnumerator(List<ManagementObject>.Enumerator inner)
            {
                this.inner = inner;
            }

            public ManagementBaseObject Current => inner.Current;

            object IEnumerator.Current => Current;

            public bool MoveNext() => inner.MoveNext();

            public void Reset() => throw new NotSupportedException();

            public void Dispose() => inner.Dispose();
        }
    }
}
