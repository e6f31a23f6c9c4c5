// Stand-in for System.Management (WMI), a Windows service: Mono's own assembly throws
// NotImplementedException. Queries return no instances and methods do nothing.
using System.Collections;
using System.Globalization;

namespace System.Management
{
    public class ManagementBaseObject
    {
        internal ManagementBaseObject()
        {
        }

        public object this[string propertyName]
        {
            // Every property reads null here; WMI gives the instance's value.
            get => null;
            set { }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject()
        {
        }

        public ManagementObject(string path)
        {
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string scope, string path, ObjectGetOptions options)
        {
        }

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
        }

        public ManagementObjectCollection GetInstances() => new ManagementObjectCollection();
        public ManagementBaseObject GetMethodParameters(string methodName) => new ManagementBaseObject();
        /// <summary>
        /// This returns null, where WMI returns the method's out parameters.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options) => null;
    }

    public class ManagementObjectCollection : IEnumerable
    {
        internal ManagementObjectCollection()
        {
        }

        public IEnumerator GetEnumerator() => new ManagementBaseObject[0].GetEnumerator();
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString)
        {
        }

        public ManagementObjectCollection Get() => new ManagementObjectCollection();
    }

    public class ManagementScope
    {
        public ManagementScope(string path)
        {
        }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
        }
    }

    public class ObjectGetOptions
    {
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementException : Exception
    {
    }

    public static class ManagementDateTimeConverter
    {
        /// <summary>
        /// Reads a DMTF date, yyyyMMddHHmmss.ffffff followed by the UTC offset in minutes, as local time.
        /// </summary>
        public static DateTime ToDateTime(string dmtfDate)
        {
            var time = DateTime.ParseExact(dmtfDate.Substring(0, 21), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture);
            return DateTime.SpecifyKind(time, DateTimeKind.Utc).AddMinutes(-int.Parse(dmtfDate.Substring(21), CultureInfo.InvariantCulture)).ToLocalTime();
        }
    }
}
