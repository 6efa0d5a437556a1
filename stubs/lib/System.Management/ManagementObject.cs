// Stand-in for System.Management (WMI), whose Mono build throws NotImplementedException: only what the program calls.
// The instances come from this machine (Win32Classes.cs): Win32_PnPEntity lists its serial devices, Win32_OperatingSystem
// its memory. Properties are read by name, ignoring case as WMI does.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> m_Items = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData data;
                // An unknown property name gives a PropertyData whose Value is null in this stub,
                // unlike System.Management, which throws ManagementException for a property that
                // is not found.
                return m_Items.TryGetValue(propertyName, out data) ? data : new PropertyData();
            }
        }

        internal void Set(string propertyName, object value)
        {
            m_Items[propertyName] = new PropertyData { Value = value };
        }
    }

    public class ManagementBaseObject
    {
        private readonly PropertyDataCollection m_Properties = new PropertyDataCollection();

        public PropertyDataCollection Properties { get { return m_Properties; } }

        public object this[string propertyName]
        {
            get { return m_Properties[propertyName].Value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> m_Objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            m_Objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Objects.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string m_Query;

        /// <summary>
        /// The scope string is ignored in this stub, and only the class name in the query is used,
        /// whereas System.Management runs the query against that scope.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            m_Query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(Win32Classes.GetInstances(Win32Classes.ClassOf(m_Query)));
        }
    }

    public class ManagementClass : ManagementObject
    {
        private readonly string m_Path;

        public ManagementClass(string path)
        {
            m_Path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(Win32Classes.GetInstances(m_Path));
        }
    }
}
