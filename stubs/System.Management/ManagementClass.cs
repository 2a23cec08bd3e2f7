// Stands in for WMI's ManagementClass: the instances of Win32_Processor and Win32_NetworkAdapterConfiguration,
// read from this machine (/proc/cpuinfo, /sys/class/net) instead of asking WMI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementClass
    {
        // CPUID leaf 1 EDX bits 0..31 as /proc/cpuinfo names them ("-" = reserved)
        private static readonly string[] edxFlags = "fpu vme de pse tsc msr pae mce cx8 apic - sep mtrr pge mca cmov pat pse36 pn clflush - dts acpi mmx fxsr sse sse2 ss ht tm ia64 pbe".Split(' ');
        private readonly string className;

        public ManagementClass(string path) { className = path; }

        public ManagementClass(ManagementPath path) : this(path.Path) { }

        public ManagementObjectCollection GetInstances() { return new ManagementObjectCollection(Instances(className)); }

        internal static List<ManagementObject> Instances(string className)
        {
            var list = new List<ManagementObject>();
            // This stub always gives one processor instance, where WMI gives one per socket.
            if (string.Equals(className, "Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                var cpu = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines("/proc/cpuinfo").TakeWhile(l => l.Trim() != ""))
                {
                    int i = line.IndexOf(':');
                    if (i > 0) cpu[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
                string value;
                var p = new Dictionary<string, object>();
                p["NumberOfCores"] = cpu.TryGetValue("cpu cores", out value) ? int.Parse(value) : Environment.ProcessorCount;
                p["NumberOfLogicalProcessors"] = cpu.TryGetValue("siblings", out value) ? int.Parse(value) : Environment.ProcessorCount;
                p["AddressWidth"] = (ushort)(Environment.Is64BitOperatingSystem ? 64 : 32);
                p["ProcessorId"] = null;
                if (cpu.ContainsKey("cpu family") && cpu.ContainsKey("model") && cpu.ContainsKey("stepping") && cpu.ContainsKey("flags"))
                {
                    // CPUID leaf 1: EDX feature bits, then EAX signature (stepping, model, family and their extensions)
                    int family = int.Parse(cpu["cpu family"]), model = int.Parse(cpu["model"]), stepping = int.Parse(cpu["stepping"]);
                    int eax = stepping | (model & 15) << 4 | Math.Min(family, 15) << 8 | (model >> 4) << 16 | Math.Max(family - 15, 0) << 20;
                    var flags = cpu["flags"].Split(' ');
                    uint edx = 0;
                    for (int bit = 0; bit < 32; bit++)
                        if (flags.Contains(edxFlags[bit])) edx |= 1u << bit;
                    p["ProcessorId"] = edx.ToString("X8") + eax.ToString("X8");
                }
                list.Add(new ManagementObject(p));
            }
            else if (string.Equals(className, "Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
            {
                foreach (string dir in Directory.GetDirectories("/sys/class/net").OrderBy(d => d))
                {
                    string mac = File.ReadAllText(Path.Combine(dir, "address")).Trim().ToUpper();
                    var p = new Dictionary<string, object>();
                    p["MACAddress"] = mac.Length == 17 && mac != "00:00:00:00:00:00" ? mac : null;
                    // IPEnabled here means the link is up, not, as in WMI, that TCP/IP is bound to
                    // the adapter.
                    p["IPEnabled"] = File.ReadAllText(Path.Combine(dir, "operstate")).Trim() == "up";
                    list.Add(new ManagementObject(p));
                }
            }
            return list;
        }
    }
}
