// Stand-in for System.Management (WMI), which Mono lacks: it is compiled into Aldero.exe and
// answers the three WMI classes Zc reads (Win32_PhysicalMedia, Win32_OperatingSystem,
// Win32_DiskDrive) from this machine's disks under /sys/block. Only the members Zc calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class PropertyDataCollection
    {
        readonly Dictionary<string, PropertyData> props = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);
        public PropertyData this[string name]
        {
            // A name that was never set throws KeyNotFoundException here, where System.Management
            // throws ManagementException.
            get { return props[name]; }
        }
        internal void Set(string name, object value)
        {
            props[name] = new PropertyData { Value = value };
        }
    }

    public class ManagementObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();
        public object this[string name]
        {
            get { return Properties[name].Value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> items;
        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }
        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        readonly string className;
        public ManagementClass(string path)
        {
            className = path;
        }
        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(Wmi.Instances(className));
        }
    }

    public class ManagementObjectSearcher
    {
        readonly string className;
        /// <summary>Only "SELECT * FROM Class" queries.</summary>
        public ManagementObjectSearcher(string queryString)
        {
            // The class is the last space-separated word, so "SELECT * FROM Win32_DiskDrive WHERE
            // Index = 0" asks for class "0" and gets no instances, where the real searcher applies
            // the Where clause.
            className = queryString.Substring(queryString.LastIndexOf(' ') + 1);
        }
        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(Wmi.Instances(className));
        }
    }

    static class Wmi
    {
        const string SysBlock = "/sys/block";

        // Whole disks: the block devices backed by a device (loop, ram and zram ones are not).
        static List<string> Disks()
        {
            if (!Directory.Exists(SysBlock)) return new List<string>();
            return Directory.GetDirectories(SysBlock).Select(Path.GetFileName)
                .Where(d => Directory.Exists(Path.Combine(SysBlock, d, "device")) && !d.StartsWith("loop") && !d.StartsWith("zram") && !d.StartsWith("ram"))
                .OrderBy(d => d).ToList();
        }

        static string Serial(string disk)
        {
            foreach (string f in new[] { "device/serial", "serial", "device/wwid" })
            {
                string p = Path.Combine(SysBlock, disk, f);
                if (File.Exists(p)) return File.ReadAllText(p).Trim();
            }
            return null;
        }

        // Index of the disk that holds the root file system, 0 when it cannot be told.
        static int BootDisk(List<string> disks)
        {
            string root = File.Exists("/proc/mounts")
                ? File.ReadAllLines("/proc/mounts").Select(l => l.Split(' ')).Where(a => a.Length > 1 && a[1] == "/").Select(a => a[0]).LastOrDefault() ?? ""
                : "";
            int i = disks.FindIndex(d => root.StartsWith("/dev/" + d));
            return i < 0 ? 0 : i;
        }

        internal static List<ManagementObject> Instances(string className)
        {
            List<string> disks = Disks();
            List<ManagementObject> list = new List<ManagementObject>();
            // An unknown class gives an empty list here, where WMI fails with an invalid-class
            // error.
            switch (className.ToLowerInvariant())
            {
                case "win32_physicalmedia":
                case "win32_diskdrive":
                    for (int i = 0; i < disks.Count; i++)
                    {
                        ManagementObject mo = new ManagementObject();
                        mo.Properties.Set("Tag", @"\\.\PHYSICALDRIVE" + i);
                        mo.Properties.Set("DeviceID", @"\\.\PHYSICALDRIVE" + i);
                        mo.Properties.Set("SerialNumber", Serial(disks[i]));
                        list.Add(mo);
                    }
                    break;
                case "win32_operatingsystem":
                    ManagementObject os = new ManagementObject();
                    // Unlike Windows, the system directory is always "/" and the partition is
                    // always 1, whichever partition really holds the root file system.
                    os.Properties.Set("Name", Environment.OSVersion.VersionString + "|/|\\Device\\Harddisk" + BootDisk(disks) + "\\Partition1");
                    list.Add(os);
                    break;
            }
            return list;
        }
    }
}
