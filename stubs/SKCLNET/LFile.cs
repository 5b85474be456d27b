// Stand-in for SKCLNET.LFile, the licence-file component that LicenseServiceBase drives (the vendor
// library and its licence server are not available). It keeps a small working licence file of its
// own: plain text, first line the header below, then one "key=value" line each for ExpireMode,
// ExpireDateSoft, ExpireDateHard (yyyy-MM-dd), LastUsed (UTC, round-trip format), the numeric
// variables (Var<n>) and the computer-number slots (CP<n>), and last a "Seal=" line: the HMAC-SHA256
// (Base64) of the lines before it joined by "\n", keyed by LFPassword. Each write seals the file
// anew; a file whose seal does not match (edited by hand) does not open.
// DaysLeft, IsExpired, IsDemo and IsClockTurnedBack come from those values and the clock.
// Activation codes need the vendor's licence server, so TCode refuses every code.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace SKCLNET
{
    /// <summary>
    /// An open licence file: setting <see cref="LFName"/> opens it, creating it when missing, and
    /// every change is written back to it at once.
    /// </summary>
    public class LFile : IDisposable
    {
        #region --- private constants

        // the first line of every licence file in this format
        private const String Header = "SKCLNET licence file";

        // the format dates are kept in, in the file
        private const String FileDateFormat = "yyyy-MM-dd";

        // the expire mode of a licence that never expires
        private const String NeverExpires = "N";

        // the start of the last line of every licence file, the seal of the lines before it
        private const String SealKey = "Seal=";

        #endregion
        #region --- private fields

        // the values of the file, by key
        readonly SortedDictionary<String, String> values = new SortedDictionary<String, String>(StringComparer.Ordinal);

        // gives the session codes
        static readonly Random random = new Random();

        String lfName;

        Boolean isLFOpen;

        #endregion
        #region --- settings

        /// <summary>The password of the licence file; it keys the seal of the file's text.</summary>
        public String LFPassword { get; set; }

        /// <summary>The copy-protection algorithm flags.</summary>
        public Int32 CPAlgorithm { get; set; }

        /// <summary>The drive the copy-protection algorithm reads.</summary>
        public String CPAlgorithmDrive { get; set; }

        /// <summary>The format the expiry dates are given and read in.</summary>
        public String DateFormat { get; set; }

        /// <summary>Whether the vendor's ready-made trial is used.</summary>
        public Boolean EZTrial { get; set; }

        /// <summary>Flags for opening the licence file.</summary>
        public Int32 LFOpenFlags { get; set; }

        /// <summary>The kind of licence file.</summary>
        public SKLFTYPES LFType { get; set; }

        /// <summary>The name of this component.</summary>
        public String Name { get; set; }

        /// <summary>The folder of the semaphore files.</summary>
        public String SemPath { get; set; }

        /// <summary>The prefix of the semaphore files.</summary>
        public String SemPrefix { get; set; }

        /// <summary>The kind of semaphores.</summary>
        public SKSEMTYPES SemType { get; set; }

        /// <summary>The seed of the trigger codes.</summary>
        public Int32 TCSeed { get; set; }

        /// <summary>The seed of the second registration key of the trigger codes.</summary>
        public Int32 TCRegKey2Seed { get; set; }

        /// <summary>Whether the vendor's ready-made trigger codes are used.</summary>
        public Boolean UseEZTrigger { get; set; }

        /// <summary>Whether the last-used time is kept and checked for a clock turned back.</summary>
        public Boolean UseLastUsedTime { get; set; }

        #endregion
        #region --- opening

        /// <summary>
        /// The path of the licence file. Setting it opens the file, creating an empty one when it
        /// does not exist; <see cref="IsLFOpen"/> tells whether that worked: not when the file's
        /// seal does not match its text and <see cref="LFPassword"/>.
        /// </summary>
        public String LFName
        {
            set
            {
                lfName = value;
                isLFOpen = false;
                values.Clear();

                try
                {
                    if (!File.Exists(lfName))
                    {
                        Write();
                    }

                    String[] lines = File.ReadAllLines(lfName);
                    if (lines.Length < 2 || lines[0] != Header || lines[lines.Length - 1] != SealKey + Seal(lines.Take(lines.Length - 1)))
                    {
                        return;
                    }

                    foreach (String line in lines.Skip(1).Take(lines.Length - 2).Where(l => l.Length > 0))
                    {
                        Int32 split = line.IndexOf('=');
                        if (split < 1)
                        {
                            values.Clear();
                            return;
                        }

                        values[line.Substring(0, split)] = line.Substring(split + 1);
                    }

                    isLFOpen = true;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// True when the licence file named by <see cref="LFName"/> is open.
        /// </summary>
        public Boolean IsLFOpen
        {
            get
            {
                return isLFOpen;
            }
        }

        /// <summary>
        /// Closes the licence file.
        /// </summary>
        public void Dispose()
        {
            isLFOpen = false;
        }

        #endregion
        #region --- variables

        /// <summary>
        /// Gives the numeric variable, 0 when it was never set.
        /// </summary>
        public Int32 GetVarNum(SKGETVARNUM number)
        {
            String value;
            return values.TryGetValue("Var" + (Int32)number, out value) ? Int32.Parse(value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Sets the numeric variable.
        /// </summary>
        public void SetVarNum(SKGETVARNUM number, Int32 value)
        {
            Set("Var" + (Int32)number, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Keeps a computer number in the given copy-protection slot.
        /// </summary>
        public void CPAdd(Int32 computerNumber, Int32 slot)
        {
            Set("CP" + slot, computerNumber.ToString(CultureInfo.InvariantCulture));
        }

        #endregion
        #region --- expiry

        /// <summary>
        /// How the licence expires: "N" never; any other mode expires on the hard expiry date.
        /// A file without an expire mode never expires.
        /// </summary>
        public String ExpireMode
        {
            get
            {
                String value;
                return values.TryGetValue("ExpireMode", out value) ? value : NeverExpires;
            }

            set
            {
                Set("ExpireMode", value);
            }
        }

        /// <summary>
        /// The soft expiry date, in <see cref="DateFormat"/>; it is kept.
        /// </summary>
        public String ExpireDateSoft
        {
            set
            {
                SetDate("ExpireDateSoft", value);
            }
        }

        /// <summary>
        /// The hard expiry date, in <see cref="DateFormat"/>; it decides <see cref="DaysLeft"/> and
        /// <see cref="IsExpired"/>.
        /// </summary>
        public String ExpireDateHard
        {
            set
            {
                SetDate("ExpireDateHard", value);
            }
        }

        /// <summary>
        /// True when the licence expires (its expire mode is not "N").
        /// </summary>
        public Boolean IsDemo
        {
            get
            {
                return ExpireMode != NeverExpires;
            }
        }

        /// <summary>
        /// True when the licence expires and today is on or after the hard expiry date, or no hard
        /// expiry date is set.
        /// </summary>
        public Boolean IsExpired
        {
            get
            {
                DateTime hard;
                return IsDemo && (!TryGetHardDate(out hard) || DateTime.Today >= hard);
            }
        }

        /// <summary>
        /// The whole days from today to the hard expiry date; 0 when the licence never expires or
        /// has expired.
        /// </summary>
        public Int32 DaysLeft
        {
            get
            {
                DateTime hard;
                if (!IsDemo || !TryGetHardDate(out hard))
                {
                    return 0;
                }

                return Math.Max(0, (hard - DateTime.Today).Days);
            }
        }

        #endregion
        #region --- last used time

        /// <summary>
        /// True when the last-used time is kept and the clock now reads earlier than it.
        /// </summary>
        public Boolean IsClockTurnedBack
        {
            get
            {
                String value;
                return UseLastUsedTime && values.TryGetValue("LastUsed", out value) &&
                    DateTime.UtcNow < DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
        }

        /// <summary>
        /// Records now as the last-used time.
        /// </summary>
        public void UpdateLastUsedInfo()
        {
            Set("LastUsed", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
        }

        #endregion
        #region --- codes

        /// <summary>
        /// A fresh non-zero session code for a challenge.
        /// </summary>
        public Int32 TCSessionCode
        {
            get
            {
                lock (random)
                {
                    return random.Next(1, Int32.MaxValue);
                }
            }
        }

        /// <summary>
        /// The computer number of this machine, from its name and the physical addresses of its
        /// Ethernet and wireless network interfaces.
        /// </summary>
        public Int32 CPCompNo
        {
            get
            {
                IEnumerable<String> addresses = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(nic => nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                                  nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    .Select(nic => nic.GetPhysicalAddress().ToString())
                    .OrderBy(address => address, StringComparer.Ordinal);

                using (SHA1 sha = SHA1.Create())
                {
                    Byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + ";" + String.Join(";", addresses)));
                    return BitConverter.ToInt32(hash, 0) & 0x7FFFFFFF;
                }
            }
        }

        /// <summary>
        /// Checks a pair of activation codes and gives the number of the trigger code they carry
        /// (value gets the number it brings). Only the vendor's licence server can check them, so
        /// this stand-in recognises none: it gives 0 and leaves value as it is.
        /// </summary>
        public Int64 TCode(Int32 code1, Int32 code2, Int32 sessionCode, Int32 computerNumber, ref Int32 value)
        {
            return 0;
        }

        #endregion
        #region --- file helpers

        private void Set(String key, String value)
        {
            values[key] = value;
            if (isLFOpen)
            {
                Write();
            }
        }

        // writes the values to the file, sealed
        private void Write()
        {
            String[] lines = new[] { Header }.Concat(values.Select(pair => pair.Key + "=" + pair.Value)).ToArray();
            File.WriteAllLines(lfName, lines.Concat(new[] { SealKey + Seal(lines) }));
        }

        // the HMAC-SHA256 of the lines joined by "\n", keyed by LFPassword, in Base64
        private String Seal(IEnumerable<String> lines)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(LFPassword)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(String.Join("\n", lines))));
            }
        }

        private void SetDate(String key, String value)
        {
            DateTime date;
            if (DateFormat == null || !DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                date = DateTime.Parse(value, CultureInfo.CurrentCulture);
            }

            Set(key, date.ToString(FileDateFormat, CultureInfo.InvariantCulture));
        }

        private Boolean TryGetHardDate(out DateTime hard)
        {
            String value;
            hard = DateTime.MinValue;
            return values.TryGetValue("ExpireDateHard", out value) &&
                DateTime.TryParseExact(value, FileDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out hard);
        }

        #endregion
    }
}
