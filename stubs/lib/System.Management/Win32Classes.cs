// Instances of the WMI classes the program queries, read from this machine for the System.Management stand-in.
// Win32_PnPEntity: its serial devices with Caption "<name> (<port>)", Description and DeviceID "USB\VID_xxxx&PID_yyyy\..."
// On Linux /dev/ttyUSB* and /dev/ttyACM* with the USB IDs and product name from /sys (port /dev/char/<major:minor>,
// a lower-case path that stays valid through the program's lower-casing), on Windows SerialPort.GetPortNames() with the
// USB IDs from the registry. CUBICREATOR_SERIAL_PORTS adds serial devices (paths split by ':' on Linux, ';' on Windows,
// e.g. the socat end of the printer stand-in) as "HVS printer stand-in (<port>)"; a link is followed to its device.
// Win32_OperatingSystem: the memory sizes in kB (/proc/meminfo, or GlobalMemoryStatusEx on Windows).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace System.Management
{
    internal static class Win32Classes
    {
        private static readonly bool IsWindows = Path.DirectorySeparatorChar == '\\';

        internal static string ClassOf(string query)
        {
            MatchCollection m = Regex.Matches(query, @"(?:FROM|ISA)\s+'?(\w+)", RegexOptions.IgnoreCase);
            return m.Count > 0 ? m[m.Count - 1].Groups[1].Value : "";
        }

        internal static List<ManagementObject> GetInstances(string className)
        {
            List<ManagementObject> list = new List<ManagementObject>();
            if (string.Compare(className, "Win32_OperatingSystem", true) == 0)
                list.Add(Memory());
            // Only Win32_OperatingSystem and Win32_PnPEntity have instances in this stub, and
            // Win32_PnPEntity holds only serial ports. Any other class, or a query in which
            // ClassOf finds no class name, gives an empty list, whereas WMI lists the instances of
            // every class it defines and every Plug and Play device.
            if (string.Compare(className, "Win32_PnPEntity", true) != 0)
                return list;

            foreach (string port in IsWindows ? SerialPort.GetPortNames() : Directory.GetFiles("/dev", "tty*"))
            {
                string name = Path.GetFileName(port);
                if (IsWindows)
                    list.Add(WindowsPort(port));
                else if (name.StartsWith("ttyUSB") || name.StartsWith("ttyACM"))
                    list.Add(LinuxPort(name));
            }
            string extra = Environment.GetEnvironmentVariable("CUBICREATOR_SERIAL_PORTS") ?? "";
            foreach (string port in extra.Split(new char[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (File.Exists(port) || Array.IndexOf(SerialPort.GetPortNames(), port) >= 0)
                    list.Add(Device("HVS printer stand-in", IsWindows ? port : RealPath(port), @"ROOT\PORTS\" + Path.GetFileName(port).ToUpper()));
            }
            return list;
        }

        private static ManagementObject Device(string description, string port, string deviceId)
        {
            ManagementObject device = new ManagementObject();
            device.Properties.Set("Caption", description + " (" + port + ")");
            device.Properties.Set("Description", description);
            device.Properties.Set("DeviceID", deviceId);
            return device;
        }

        private static ManagementObject LinuxPort(string name)
        {
            string usb = RealPath("/sys/class/tty/" + name + "/device");
            while (usb.Length > 1 && File.Exists(usb + "/idVendor") == false)
                usb = Path.GetDirectoryName(usb);
            string charDev = "/dev/char/" + ReadSys("/sys/class/tty/" + name + "/dev", "");
            string id = string.Format(@"USB\VID_{0}&PID_{1}\{2}", ReadSys(usb + "/idVendor", "0000").ToUpper(),
                ReadSys(usb + "/idProduct", "0000").ToUpper(), ReadSys(usb + "/serial", name));
            return Device(ReadSys(usb + "/product", "USB Serial Device"), File.Exists(charDev) ? charDev : "/dev/" + name, id);
        }

        private static ManagementObject WindowsPort(string port)
        {
            using (RegistryKey usb = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB"))
            {
                foreach (string ids in usb == null ? new string[0] : usb.GetSubKeyNames())
                {
                    foreach (string instance in usb.OpenSubKey(ids).GetSubKeyNames())
                    {
                        RegistryKey key = usb.OpenSubKey(ids + "\\" + instance);
                        RegistryKey parameters = key.OpenSubKey("Device Parameters");
                        if (parameters != null && port.Equals(parameters.GetValue("PortName") as string, StringComparison.OrdinalIgnoreCase))
                            return Device(((key.GetValue("FriendlyName") as string) ?? "USB Serial Device").Replace(" (" + port + ")", ""), port, @"USB\" + ids + "\\" + instance);
                    }
                }
            }
            return Device("Communications Port", port, @"ACPI\PNP0501\" + port);
        }

        private static string ReadSys(string path, string missing)
        {
            return File.Exists(path) ? File.ReadAllText(path).Trim() : missing;
        }

        [DllImport("libc", EntryPoint = "realpath")]
        private static extern IntPtr realpath(string path, IntPtr resolved);

        private static string RealPath(string path)
        {
            IntPtr resolved = realpath(path, IntPtr.Zero);
            return resolved == IntPtr.Zero ? path : Marshal.PtrToStringAnsi(resolved);
        }

        [StructLayout(LayoutKind.Sequential)]
        private class MEMORYSTATUSEX
        {
            public uint dwLength = 64, dwMemoryLoad;
            public ulong ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile, ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll")]
        private static extern bool GlobalMemoryStatusEx([In, Out] MEMORYSTATUSEX buffer);

        private static ManagementObject Memory()
        {
            ulong total, free, swap, swapFree;
            if (IsWindows)
            {
                MEMORYSTATUSEX m = new MEMORYSTATUSEX();
                GlobalMemoryStatusEx(m);
                total = m.ullTotalPhys / 1024; free = m.ullAvailPhys / 1024;
                swap = (m.ullTotalPageFile - m.ullTotalPhys) / 1024; swapFree = Math.Max(m.ullAvailPageFile / 1024, free) - free;
            }
            else
            {
                Dictionary<string, ulong> info = new Dictionary<string, ulong>();
                foreach (string line in File.ReadAllLines("/proc/meminfo"))
                {
                    string[] field = line.Split(new char[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    info[field[0]] = ulong.Parse(field[1]);
                }
                total = info["MemTotal"]; free = info["MemAvailable"]; swap = info["SwapTotal"]; swapFree = info["SwapFree"];
            }
            ManagementObject os = new ManagementObject();
            os.Properties.Set("TotalVisibleMemorySize", total);
            os.Properties.Set("FreePhysicalMemory", free);
            os.Properties.Set("SizeStoredInPagingFiles", swap);
            os.Properties.Set("FreeSpaceInPagingFiles", swapFree);
            os.Properties.Set("TotalVirtualMemorySize", total + swap);
            os.Properties.Set("FreeVirtualMemory", free + swapFree);
            return os;
        }
    }
}
