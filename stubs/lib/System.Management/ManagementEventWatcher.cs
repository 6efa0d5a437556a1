// Stand-in for the WMI event watcher of System.Management (see ManagementObject.cs): an instance creation or deletion
// query ("... WITHIN n WHERE TargetInstance ISA 'Win32_PnPEntity'") is answered by listing the class every n seconds
// and raising EventArrived with TargetInstance for each device that came or went.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        public ManagementBaseObject NewEvent { get; internal set; }
    }

    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        private readonly ConnectionOptions m_Options = new ConnectionOptions();

        /// <summary>
        /// The path is ignored in this stub and nothing connects, whereas in System.Management the
        /// path names the WMI namespace that the scope binds to.
        /// </summary>
        public ManagementScope(string path)
        {
        }

        public ConnectionOptions Options { get { return m_Options; } }
    }

    public class WqlEventQuery
    {
        public WqlEventQuery(string queryOrEventClassName)
        {
            QueryString = queryOrEventClassName;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementEventWatcher : IDisposable
    {
        private readonly string m_Query;
        private Timer m_Timer;
        private Dictionary<string, ManagementObject> m_Last;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(ManagementScope scope, WqlEventQuery query)
        {
            m_Query = query.QueryString;
        }

        public void Start()
        {
            Match within = Regex.Match(m_Query, @"WITHIN\s+(\d+)", RegexOptions.IgnoreCase);
            int period = within.Success ? int.Parse(within.Groups[1].Value) * 1000 : 1000;
            m_Last = List();
            m_Timer = new Timer(Poll, null, period, period);
        }

        public void Stop()
        {
            if (m_Timer != null)
                m_Timer.Dispose();
            m_Timer = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private Dictionary<string, ManagementObject> List()
        {
            Dictionary<string, ManagementObject> devices = new Dictionary<string, ManagementObject>();
            foreach (ManagementObject device in Win32Classes.GetInstances(Win32Classes.ClassOf(m_Query)))
                devices[(string)device["DeviceID"]] = device;
            return devices;
        }

        private void Poll(object state)
        {
            Dictionary<string, ManagementObject> now = List();
            bool creation = m_Query.IndexOf("__InstanceCreationEvent", StringComparison.OrdinalIgnoreCase) >= 0;
            Dictionary<string, ManagementObject> from = creation ? now : m_Last, against = creation ? m_Last : now;
            m_Last = now;
            foreach (KeyValuePair<string, ManagementObject> device in from)
            {
                if (against.ContainsKey(device.Key) || EventArrived == null)
                    continue;
                ManagementBaseObject e = new ManagementBaseObject();
                e.Properties.Set("TargetInstance", device.Value);
                EventArrived(this, new EventArrivedEventArgs { NewEvent = e });
            }
        }
    }
}
