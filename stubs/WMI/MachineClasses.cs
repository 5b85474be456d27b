// Part of the stand-in for System.Management (Mono's System.Management throws
// NotImplementedException on Get()): the WMI classes the program queries, read from this Linux
// machine.
// Win32_Processor: one instance per physical processor in /proc/cpuinfo; ProcessorId is built as
// Windows builds it, CPUID leaf 1 EDX (the feature flags) then EAX (the signature), each as eight
// hex digits, from the "flags", "cpu family", "model" and "stepping" lines.
// Win32_PNPEntity: one instance per serial port in /sys/class/tty (ttyUSB*, ttyACM*, and ttyS*
// with a UART behind it). Name is "<Description> (<device path>)", the device path being the port
// name Mono's SerialPort opens. DeviceID (and PNPDeviceID) follows the Windows form from sysfs:
// FTDIBUS\VID_xxxx+PID_xxxx+<serial>A\0000 for a port of the ftdi_sio driver,
// USB\VID_xxxx&PID_xxxx\<serial> for other USB ports, ACPI\<PNP id>\<port> for a PNP UART,
// ROOT\PORTS\<port> otherwise.

using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.Management
{
    internal static class MachineClasses
    {
        private const string CpuInfo = "/proc/cpuinfo";
        private const string TtyClass = "/sys/class/tty";

        // the Linux names of the CPUID leaf 1 EDX bits, bit 0 first
        private static readonly string[] EdxFlags =
        {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", null, "sep", "mtrr", "pge", "mca", "cmov",
            "pat", "pse36", "pn", "clflush", null, "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe"
        };

        [DllImport("libc")]
        private static extern IntPtr realpath(string path, IntPtr resolvedPath);

        [DllImport("libc")]
        private static extern void free(IntPtr pointer);

        /// <summary>
        /// The instances of the named class, each a set of properties by name.
        /// </summary>
        internal static IEnumerable<Dictionary<string, object>> GetInstances(string className)
        {
            if (className.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                return GetProcessors();
            }

            if (className.Equals("Win32_PNPEntity", StringComparison.OrdinalIgnoreCase))
            {
                return GetSerialPorts();
            }

            throw new ArgumentException("Invalid class: " + className);
        }

        private static IEnumerable<Dictionary<string, object>> GetProcessors()
        {
            // each logical processor is a block of "key : value" lines
            List<Dictionary<string, string>> blocks = new List<Dictionary<string, string>>();
            Dictionary<string, string> block = null;
            foreach (string line in File.ReadAllLines(CpuInfo))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    block = null;
                    continue;
                }

                if (block == null)
                {
                    block = new Dictionary<string, string>();
                    blocks.Add(block);
                }

                block[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            return blocks
                .GroupBy(b => Value(b, "physical id"))
                .Select(group => new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "ProcessorId", ProcessorId(group.First()) }
                })
                .ToList();
        }

        private static string ProcessorId(Dictionary<string, string> block)
        {
            string[] flags = Value(block, "flags").Split(' ');
            uint edx = 0;
            for (int bit = 0; bit < EdxFlags.Length; bit++)
            {
                if (EdxFlags[bit] != null && flags.Contains(EdxFlags[bit]))
                {
                    edx |= 1u << bit;
                }
            }

            // Linux adds the extended family to a base family of 15 and the extended model above the
            // four bits of the base model
            uint family = Number(Value(block, "cpu family"));
            uint model = Number(Value(block, "model"));
            uint stepping = Number(Value(block, "stepping"));
            uint baseFamily = Math.Min(family, 15u);
            uint eax = (stepping & 0xF) | ((model & 0xF) << 4) | (baseFamily << 8) | (((model >> 4) & 0xF) << 16) | (((family - baseFamily) & 0xFF) << 20);

            return edx.ToString("X8") + eax.ToString("X8");
        }

        private static IEnumerable<Dictionary<string, object>> GetSerialPorts()
        {
            List<Dictionary<string, object>> ports = new List<Dictionary<string, object>>();
            if (!Directory.Exists(TtyClass))
            {
                return ports;
            }

            foreach (string tty in Directory.GetFileSystemEntries(TtyClass).OrderBy(t => t, StringComparer.Ordinal))
            {
                string name = Path.GetFileName(tty);
                bool isUart = name.StartsWith("ttyS", StringComparison.Ordinal) && File.Exists(Path.Combine(tty, "type")) &&
                              File.ReadAllText(Path.Combine(tty, "type")).Trim() != "0";
                if (!name.StartsWith("ttyUSB", StringComparison.Ordinal) && !name.StartsWith("ttyACM", StringComparison.Ordinal) && !isUart)
                {
                    continue;
                }

                string device = RealPath(Path.Combine(tty, "device"));
                string driver = device == null ? null : Path.GetFileName(RealPath(Path.Combine(device, "driver")));

                string description = "Communications Port";
                string deviceId = @"ROOT\PORTS\" + name;
                for (string dir = device; !String.IsNullOrEmpty(dir) && dir != "/"; dir = Path.GetDirectoryName(dir))
                {
                    if (File.Exists(Path.Combine(dir, "idVendor")))
                    {
                        string vid = Read(dir, "idVendor").ToUpperInvariant();
                        string pid = Read(dir, "idProduct").ToUpperInvariant();
                        string serial = Read(dir, "serial");
                        if (driver == "ftdi_sio")
                        {
                            description = "USB Serial Port";
                            deviceId = String.Format(@"FTDIBUS\VID_{0}+PID_{1}+{2}A\0000", vid, pid, serial);
                        }
                        else
                        {
                            description = "USB Serial Device";
                            deviceId = String.Format(@"USB\VID_{0}&PID_{1}\{2}", vid, pid, serial);
                        }

                        break;
                    }

                    if (File.Exists(Path.Combine(dir, "id")))
                    {
                        deviceId = String.Format(@"ACPI\{0}\{1}", Read(dir, "id"), name);
                        break;
                    }
                }

                ports.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "Name", String.Format("{0} (/dev/{1})", description, name) },
                    { "DeviceID", deviceId },
                    { "PNPDeviceID", deviceId },
                    { "Description", description }
                });
            }

            return ports;
        }

        /// <summary>
        /// The path with every link resolved, or null when it does not exist. The links of sysfs
        /// have to be resolved before going up from them.
        /// </summary>
        private static string RealPath(string path)
        {
            IntPtr resolved = realpath(path, IntPtr.Zero);
            if (resolved == IntPtr.Zero)
            {
                return null;
            }

            try
            {
                return Marshal.PtrToStringAnsi(resolved);
            }
            finally
            {
                free(resolved);
            }
        }

        private static string Read(string dir, string file)
        {
            string path = Path.Combine(dir, file);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : String.Empty;
        }

        private static string Value(Dictionary<string, string> block, string key)
        {
            string value;
            return block.TryGetValue(key, out value) ? value : String.Empty;
        }

        private static uint Number(string text)
        {
            uint number;
            return UInt32.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
        }
    }
}
