using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using X100GFlashDongle_1;
using X100GFlashFile;
using Xunit;

namespace EldaVo.Tests
{
    public class FlashDongleTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public FlashDongleTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // A capture file: the 256-byte header (length and CRC filled in) and the given packets.
        static byte[] MakeFile(params byte[][] packets)
        {
            var body = new MemoryStream();
            var w = new BinaryWriter(body);
            w.Write(0); w.Write(0u);
            w.Write(1500u);                 // capture duration ms
            w.Write(0x0102u);               // hardware version
            w.Write(0x1122334455667788ul);  // ball serial
            w.Write(0x00010203u);           // firmware version
            w.Write(86400u + 13 * 3600 + 4 * 60 + 5); // 2001-01-02 13:04:05 UTC
            w.Write(new byte[256 - 32]);
            foreach (var p in packets) w.Write(p);
            byte[] file = body.ToArray();
            BitConverter.GetBytes(file.Length).CopyTo(file, 0);
            BitConverter.GetBytes(CRC32.CalculateCRC32(file.Skip(8).ToArray())).CopyTo(file, 4);
            return file;
        }

        // One packet: tag, length, then per reading the time change (us) and the X, Y, Z changes.
        static byte[] Packet(SensorTag tag, params short[][] readings)
        {
            var p = new MemoryStream();
            var w = new BinaryWriter(p);
            w.Write((byte)tag); w.Write((ushort)(3 + 8 * readings.Length));
            foreach (var r in readings) foreach (var v in r) w.Write(v);
            return p.ToArray();
        }

        [Fact]
        public void IsFileValidChecksLengthAndCrc()
        {
            byte[] good = MakeFile(Packet(SensorTag.LIS2DH12_DeltaEncoding, new short[] { 1000, 1, 2, 3 }));
            byte[] badCrc = (byte[])good.Clone();
            badCrc[badCrc.Length - 1] ^= 1;
            string path = Path.Combine(dir, "capture.bin");

            // One path, rewritten after each check as a new download would be.
            File.WriteAllBytes(path, good);
            Assert.True(X100GFile.IsFileValid(path));
            File.WriteAllBytes(path, good.Concat(new byte[1]).ToArray());
            Assert.False(X100GFile.IsFileValid(path));
            File.WriteAllBytes(path, badCrc);
            Assert.False(X100GFile.IsFileValid(path));
            Assert.False(X100GFile.IsFileValid(Path.Combine(dir, "missing.bin")));
        }

        [Fact]
        public void ConvertsTwoSensorsToCsvAndTable()
        {
            string input = Path.Combine(dir, "capture.bin"), output = Path.Combine(dir, "capture.csv");
            File.WriteAllBytes(input, MakeFile(
                Packet(SensorTag.LIS2DH12_DeltaEncoding, new short[] { 1000, 100, -100, 1024 }, new short[] { 1000, 1, -1, 0 }),
                Packet(SensorTag.H3LIS331DL_DeltaEncoding, new short[] { 500, 7, 8, 9 }),
                Packet(SensorTag.LIS2DH12_DeltaEncoding, new short[] { 1500, -5, 0, 3 })));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                X100GFile.ConvertToCsv(input, output);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            var lines = new[]
            {
                "Capture Date,January 2 2001,",
                "Capture Time,01:04:05 PM",
                "Capture Duration (seconds),1.50",
                "Football Serial,1122334455667788",
                "Hardware Version,00000102",
                "Capture Firmware Version,00010203",
                "",
                "Time (s),LIS2DH12 X,LIS2DH12 Y,LIS2DH12 Z,,Time (s),H3LIS331DL X,H3LIS331DL Y,H3LIS331DL Z,,",
                "0.001,100,-100,1024,,0.0025,7,8,9,,",
                "0.002,101,-101,1024,,,,,,,",
                "0.004,-5,0,3,,,,,,,",
            };
            Assert.Equal(lines, File.ReadAllLines(output));

            // A decimal-comma culture names the month in its own words but keeps the numbers.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                X100GFile.ConvertToCsv(input, output);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(lines.Skip(2), File.ReadAllLines(output).Skip(2));

            var table = X100GFile.ConvertTo2DList(input);
            var expected = new[]
            {
                new[] { 0.001, 100, -100, 1024, 0, 0.0025, 7, 8, 9, 0 },
                new[] { 0.002, 101, -101, 1024, 0, 0, 0, 0, 0, 0 },
                new[] { 0.004, -5, 0, 3, 0, 0, 0, 0, 0, 0 },
            };
            Assert.Equal(expected, table.Select(row => row.Select(v => Math.Round(v, 9)).ToArray()));
        }

        [Fact]
        public void SignInFailsWhenServicesUnreachableAndNothingCached()
        {
            string console;
            Assert.False(SignInWith("password", out console));
            Assert.Contains("Could not reach SSO Services", console);
        }

        [Fact]
        public void SignInAgainstStandInCachesCredentialsButFindsNoLicense()
        {
            string credentials = Path.Combine(dir, "ThunderWelneria.crd"), console;
            var services = Process.Start(new ProcessStartInfo("mono", "SSOServices.exe user:password")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                Assert.StartsWith("Listening", services.StandardOutput.ReadLine());
                Assert.False(SignInWith("wrong", out console));
                Assert.False(File.Exists(credentials));
                Assert.False(SignInWith("password", out console));
                Assert.Contains("Could not find valid ThunderWelneria site license", console);
                Assert.True(File.Exists(credentials));
            }
            finally
            {
                services.Kill();
                services.WaitForExit();
            }
        }

        // Signs "user" in with the given password in a domain whose configuration is the program's
        // own .exe.config, with ApplicationData in dir; gives what it wrote to the console.
        bool SignInWith(string password, out string console)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("sso", null, new AppDomainSetup
            {
                ApplicationBase = bin,
                ConfigurationFile = Path.Combine(bin, "X100GFlashDongle1.exe.config")
            });
            try
            {
                domain.SetData("dir", dir);
                domain.SetData("password", password);
                domain.DoCallBack(SignIn);
                console = (string)domain.GetData("console");
                return (bool)domain.GetData("valid");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        // Runs in the domain whose configuration is the program's own .exe.config.
        static void SignIn()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            // Mono's WCF finds the contract that the config names by scanning the types of every
            // loaded assembly, which throws on this WPF program here (PresentationFramework is
            // missing). It looks first in a cache of its own, so the two contracts go there under
            // their ConfigurationName. A Mono runtime gap, not the program's.
            if (Type.GetType("Mono.Runtime") != null)
                foreach (Type contract in new[] { typeof(X100GFlashDongle_1.ILicensingServices.ILicensingServices), typeof(X100GFlashDongle_1.ISSOServices.ISSOServices) })
                {
                    object attribute = contract.GetCustomAttributes(false).Single(a => a.GetType().Name == "ServiceContractAttribute");
                    var cache = (IList)attribute.GetType().Assembly.GetType("System.ServiceModel.Configuration.ConfigUtil")
                        .GetField("cached_named_config_types", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                    object entry = Activator.CreateInstance(cache.GetType().GetGenericArguments()[0]);
                    entry.GetType().GetProperty("Name").SetValue(entry, attribute.GetType().GetProperty("ConfigurationName").GetValue(attribute));
                    entry.GetType().GetProperty("Type").SetValue(entry, contract);
                    PropertyInfo category = entry.GetType().GetProperty("Category");
                    category.SetValue(entry, Enum.Parse(category.PropertyType, "Contract"));
                    cache.Add(entry);
                }
            var console = new StringWriter();
            Console.SetOut(console);
            // ApplicationData (XDG_CONFIG_HOME under Mono) holds the .crd cache and the key pair
            // that ProtectedData makes.
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", (string)domain.GetData("dir"));
            domain.SetData("valid", new GALDELOR_SSO().isSSOValid("user", (string)domain.GetData("password")));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            domain.SetData("console", console.ToString());
        }

        [Fact]
        public void WriteToClosedPortIsNotedNotThrown()
        {
            // The port cannot open here, so each class is left holding a closed one. An exception
            // thrown from the async void write reaches xunit's context and fails the test.
            foreach (var port in new[] { Tuple.Create<Action<string>, Action<byte[]>>(COMPort.OpenSerialPort, COMPort.writeSerialData),
                Tuple.Create<Action<string>, Action<byte[]>>(COMPort2.OpenSerialPort, COMPort2.writeSerialData),
                Tuple.Create<Action<string>, Action<byte[]>>(COMPort3.OpenSerialPort, COMPort3.writeSerialData) })
            {
                Assert.ThrowsAny<Exception>(() => port.Item1(Path.Combine(dir, "ttyS9")));
                port.Item2(new byte[] { 1 });
            }
        }

        [DllImport("libc", SetLastError = true)]
        static extern int unshare(int flags);

        [DllImport("libc", SetLastError = true)]
        static extern int mount(string source, string target, string type, UIntPtr flags, IntPtr data);

        [Fact]
        public void FindAllSerialPortsPutsPreviousPortFirst()
        {
            // This machine has one serial port, so the ports are files in a /dev of their own: a
            // tmpfs mounted in a mount namespace private to this thread (needs root).
            List<string> listed = null, moved = null, unknown = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // CLONE_NEWNS, then MS_REC | MS_PRIVATE so that the mount stays out of the machine's /dev.
                    if (unshare(0x20000) != 0
                        || mount(null, "/", null, (UIntPtr)(0x4000 | 0x40000), IntPtr.Zero) != 0
                        || mount("tmpfs", "/dev", "tmpfs", UIntPtr.Zero, IntPtr.Zero) != 0)
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    foreach (string name in new[] { "ttyS0", "ttyS1", "ttyUSB0", "ttyACM0" })
                        File.Create("/dev/" + name).Close();
                    listed = SerialPort.GetPortNames().ToList();
                    COMPort.previousComPort = listed[2];
                    moved = COMPort.FindAllSerialPorts();
                    COMPort.previousComPort = "/dev/ttyS9";
                    unknown = COMPort.FindAllSerialPorts();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.Start();
            thread.Join();
            COMPort.previousComPort = "";
            Assert.Null(error);

            Assert.Equal(4, listed.Count);
            Assert.Equal(new[] { listed[2], listed[0], listed[1], listed[3] }, moved);
            Assert.Equal(listed, unknown);
        }
    }
}
