/*
 * Keeps a cached pair of licensed bit fields, high and low, along with demo, expiry, clock and
 * session state, filled from one of two sources chosen by the constructor. The file constructor
 * opens a local license file, creating it from an embedded resource when missing, and reads its
 * demo or licensed state; Authenticate later applies challenge-response codes that rewrite the
 * stored bits. The XML constructor instead checks a signed license document through Verify and
 * PublicVerify against this machine and the customer. Derived classes supply masks bounding what
 * can be granted and read the result through the protected accessors and containment tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Xml;
using System.Management;

using SKCLNET;
using EldaVo.LicenseManager.Properties;
using EldaVo.Utils.ManagementIntegration;
using System.Linq;

namespace EldaVo.LicenseManager
{
    /// <summary>
    /// This abstract class provides the basic licensing functionality that all license types need.
    /// </summary>
    public abstract class LicenseServiceBase
    {
        #region --- private constants

        // this is the filename that we will look for
        private const String LicenseFileName = "EldaVo2.lf";

        // this is the password to open the license file
        private const String LF_PASSWORD = "<license-file-password>";

        // these are the variable indexes in the license file
        private const SKGETVARNUM LF_SESSION_ID_INDEX = (SKGETVARNUM)9;
        /// <summary>
        /// Numeric variable slots in the license file, used with GetVarNum and SetVarNum. The
        /// first-run slot is nonzero until OpenLicenseFile starts the demo, and the session slot is
        /// zero until a session code has been stored.
        /// </summary>
        private const SKGETVARNUM LF_FIRST_RUN_INDEX = (SKGETVARNUM)10;
        private const SKGETVARNUM LF_LOW_BITS = (SKGETVARNUM)11;
        private const SKGETVARNUM LF_HIGH_BITS = (SKGETVARNUM)12;

        // this is the original number of days for the demo mode, when this is extended with the ExtendDemo option then the
        // number is reset to zero so that we know the demo has been extended.
        private const Int32 ORIGINAL_DEMO_PERIOD = 10;

        // these are the results of validating a challenge response
        private const Int32 FULL_LICENSE = 1;
        /// <summary>
        /// Results of TCode handled in Authenticate; any other result counts as a failed
        /// activation.
        /// </summary>
        private const Int32 EXTEND_DEMO = 2;
        #endregion
        #region --- private fields

        // these are the parapeters to the constructor, you can probably determine their meaning from their descriptive name
        readonly Int32 highBitMask;
        readonly Int32 lowBitMask;
        readonly String licenseFileDirectory;
        readonly String licenseFilePath;
        readonly Int32 licenseKeyCode1;
        readonly Int32 licenseKeyCode2;

        /// this is cached along with the low bits and the demo cycles info to provide faster validation
        Int32 licensedHighBitItems;

        /// <summary>
        /// Low bits are replaced outright on every change. High bits are mostly combined with |=,
        /// so bits from other sources, such as a service product bit, survive a re-read.
        /// </summary>
        Int32 licensedLowBitItems;

        /// this field is true if we are in demo mode, a value of false indicates that the license is valid and operational.
        Boolean isDemo;

        /// this is the number of days left in the demo period
        Int32 demoDaysRemaining;

        /// this is true if the clock is rolled back on the system date time.
        Boolean clockTurnedBack;

        /// this is the session id from the license file
        Int32 sessionCode;

        /// this is the hardware id from the license dongles.
        Int32 computerId;

        /// <summary>
        /// Shared by every instance of every derived class. pubKey verifies signatures in
        /// PublicVerify, customerId is compared with a document's Customer and copied into client
        /// requests, and xmlBlob keeps the last document that verified, or null after a failed
        /// Verify.
        /// </summary>
        public static string pubKey;
        public static string customerId;
        public static string xmlBlob;

        #endregion
        #region --- abstract properties

        /// <summary>
        /// this limits the scope of WriteInfo/WarningLogs based on the derived class type, must be implemented in derived classes.
        /// </summary>
        protected abstract String LicenseType { get; }

        #endregion
        #region --- initialization

        /// <summary>
        /// This constructor validates a signed license document and determines the limitations
        /// associated with the bit value settings.
        /// </summary>
        /// <param name="forceValidation">Set this true if the license document has to be validated.</param>
        /// <param name="highBitMask">This is the mask that defines what high bit items are licensed.</param>
        /// <param name="lowBitMask">This is the mask that defines what low bit items are licensed.  Set the corresponding bits in your service/application to this value.</param>
        /// <param name="licenseXML">This is the signed license document.</param>
        /// <param name="publicKey">This is the key used to verify the license signature.</param>
        /// <param name="customer">This is the customer the license has to be issued to.</param>
        protected LicenseServiceBase(Boolean forceValidation, Int32 highBitMask, Int32 lowBitMask, String licenseXML, String publicKey, String customer)
        {
            // Starts unlicensed: demo mode on, no low bits, and on a new object no high bits.
            isDemo = true;
            this.highBitMask = highBitMask;
            this.lowBitMask = lowBitMask;
            licensedLowBitItems = 0;

            // Updated 2008FEB06 to ensure that the highBitMask/lowBitMask fields are always coerced
            // to values that are **zeroed out** in bits that are not allowed to be bit enabled.
            licensedHighBitItems &= ~(highBitMask);

            // These statics are overwritten by every instance built with this constructor, and
            // PublicVerify reads them. That is why they are stored before Verify runs below.
            pubKey = publicKey;
            customerId = customer;

            // by default we are in demo mode.
            InDemoMode = true;

            try
            {
                // Without forced validation everything in the masks is granted immediately. With
                // it, Verify decides, and on success Verify has already granted the same bits that
                // this block sets again.
                if (!forceValidation || Verify(licenseXML))
                {
                    licensedLowBitItems = lowBitMask;
                    licensedHighBitItems |= highBitMask;
                    InDemoMode = false;
                }
            }
            catch
            {
                // Any exception during verification, such as an unparsable document or expiry
                // date, leaves demo mode with zero low bits and no mask bits. Unlike the file
                // constructor, demo mode here grants nothing.
                InDemoMode = true;
            }
        }
        #endregion
        #region --- initialization

        /// <summary>
        /// This method is the guts of the licensing service.  It ensures that we have a license file that
        /// is ready to go and tests whether or not we have a valid license, and determines the limitations
        /// associated with the bit value settings.
        /// </summary>
        /// <param name="forceValidation">Set this true during development if you want to test license invalidity.</param>
        /// <param name="highBitMask">This is the mask that defines what high bit items are licensed.  Set the corresponding bits in your service/application to this value.</param>
        /// <param name="lowBitMask">This is the mask that defines what low bit items are licensed.  Set the corresponding bits in your service/application to this value.</param>
        /// <param name="licenseFileDirectory">This is the directory that the license file will be searched for in.</param>
        protected LicenseServiceBase(Boolean forceValidation, Int32 highBitMask, Int32 lowBitMask, String licenseFileDirectory, Int32 licenseKeyCode1, Int32 licenseKeyCode2)
        {
            isDemo = true;
            this.highBitMask = highBitMask;
            this.lowBitMask = lowBitMask;
            this.licenseFileDirectory = licenseFileDirectory;
            // The file is always named EldaVo2.lf inside the given directory.
            licenseFilePath = Path.Combine(licenseFileDirectory, LicenseFileName);

            this.licenseKeyCode1 = licenseKeyCode1;
            this.licenseKeyCode2 = licenseKeyCode2;

            if (forceValidation)
            {
                // Opens the file, creating it or initialising its first run if needed, and lets
                // its state decide the bits. An InvalidOperationException from a file that cannot
                // be opened propagates out of the constructor.
                SetLicensedContentFromLicenseFile();
            }
            else
            {
                // Without forced validation the file is never touched: everything allowed is
                // granted and demo mode is off.
                licensedLowBitItems = lowBitMask;
                licensedHighBitItems |= highBitMask;
                isDemo = false;
            }
        }
        #endregion

        public bool Verify(string licenseXML)
        {
            // Wraps PublicVerify and mirrors its result into InDemoMode and xmlBlob. Because
            // xmlBlob is static, a failure clears it for every instance, and it is also what a
            // later ServiceLicenseService construction reads.
            if (PublicVerify(licenseXML))
            {
                LicenseServiceBase.xmlBlob = licenseXML;

                InDemoMode = false;
                licensedHighBitItems |= highBitMask;
                licensedLowBitItems = lowBitMask;

                return true;
            }

            LicenseServiceBase.xmlBlob = null;
            // Only this instance's mask bits are removed from the high bits; other high bits, such
            // as a service product bit, stay set.
            licensedHighBitItems = licensedHighBitItems & ~(highBitMask);
            licensedLowBitItems = 0;

            // by default we are in demo mode.
            InDemoMode = true;
            
            return false;
        }

        public bool PublicVerify(string licenseXML)
        {
            // Begins from the unlicensed state, so every early return leaves demo mode on, zero
            // low bits and the mask bits removed.
            isDemo = true;
            licensedHighBitItems = licensedHighBitItems & ~(highBitMask);
            licensedLowBitItems = 0;

            // The signature is checked against the shared pubKey before any content is read.
            if (SignVerify.Verify(licenseXML, pubKey))
            {
                List<string> pids, macs;
                string machine, customer;
            
                // Gathers processor ids, adapter addresses, the machine name and the shared
                // customerId from this computer for the comparisons below.
                GetClientAttributes(out pids, out macs, out machine, out customer);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(licenseXML);

                XmlNode typeNode = doc.SelectSingleNode("License/LicenseType");
                // A Node license is tied to one computer. Its MachineName must match exactly and
                // its Customer must match ignoring case. A Macs list must be present, and the
                // expiry must hold, where an Expires element without a value counts as no expiry.
                if (typeNode.Attributes.Count > 0 && typeNode.Attributes[0].Value.Equals("Node"))
                {
                    typeNode = doc.SelectSingleNode("License/MachineName");
                    if (typeNode.Attributes.Count > 0 && typeNode.Attributes[0].Value.Equals(machine))
                    {
                        // check the customer
                        typeNode = doc.SelectSingleNode("License/Customer");
                        if (typeNode.Attributes.Count > 0 && typeNode.Attributes[0].Value.ToLower().Equals(LicenseServiceBase.customerId.ToLower()))
                        {
                            // check the mac addresses
                            XmlNode macsNode = doc.SelectSingleNode("License/Macs");
                            if (macsNode != null && macsNode.ChildNodes.Count > 0 && CheckExpires(doc, false))
                            {
                                Boolean verified = true;
                                Int32 matchCount = 0;
                                // Each Mac record's first attribute is looked up in the local
                                // list, and one hit is enough. For example, records A and B
                                // checked against local adapters B and C give matchCount 1.
                                foreach (XmlNode record in macsNode.ChildNodes)
                                {
                                    if (macs.Contains(record.Attributes[0].Value))
                                    {
                                        matchCount++;
                                    }
                                }

                                if (matchCount == 0)
                                {
                                    verified = false;
                                }

                                // check the license product type
                                if (verified)
                                {
                                    // A Product element with an attribute must carry one of the
                                    // two accepted names. A missing Product element, or one with
                                    // no attributes, does not reject the license.
                                    XmlNode productNode = doc.SelectSingleNode("License/Product");
                                    if (productNode != null && productNode.Attributes.Count > 0 &&
                                        !productNode.Attributes[0].Value.Equals("Thunder") &&
                                        !productNode.Attributes[0].Value.Equals("Kiosk"))
                                    {
                                        verified = false;
                                    }

                                    if (verified)
                                    {
                                        // ok this is a match, set the settings.
                                        isDemo = false;
                                        LicenseServiceBase.xmlBlob = licenseXML;
                                        licensedLowBitItems = lowBitMask;
                                        licensedHighBitItems |= highBitMask;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                
                else if (typeNode.Attributes.Count > 0 && typeNode.Attributes[0].Value.Equals("Service"))
                {
                    // A Service license is not tied to a machine. Only the customer, compared
                    // ignoring case, and a present, unexpired Expires value are checked.
                    typeNode = doc.SelectSingleNode("License/Customer");
                    if (typeNode != null && typeNode.Attributes.Count > 0 && typeNode.Attributes[0].Value.ToLower().Equals(customerId.ToLower())
                        && CheckExpires(doc, true))
                    {
                        XmlNode productNode = doc.SelectSingleNode("License/Product");
                        if (productNode != null && productNode.Attributes.Count > 0)
                        {
                            // Each recognised product adds one LicensedProductTypes value: 512 is
                            // PFF, 128 is Radar for all three Radar variants, 256 is VR and 64 is
                            // VRWeb. An unrecognised product adds nothing, but the license is
                            // still accepted.
                            if (productNode.Attributes[0].Value.Equals("ThunderPFF"))
                            {
                                licensedHighBitItems |= 512;
                            }
                            else if (productNode.Attributes[0].Value.Equals("ThunderRadar"))
                            {
                                licensedHighBitItems |= 128;
                            }
                            else if (productNode.Attributes[0].Value.Equals("ThunderRadarZebra"))
                            {
                                licensedHighBitItems |= 128;
                            }
                            else if (productNode.Attributes[0].Value.Equals("ThunderRadarCatapult"))
                            {
                                licensedHighBitItems |= 128;
                            }
                            else if (productNode.Attributes[0].Value.Equals("ThunderVR"))
                            {
                                licensedHighBitItems |= 256;
                            }
                            else if (productNode.Attributes[0].Value.Equals("ThunderVRWeb"))
                            {
                                licensedHighBitItems |= 64;
                            }
                        }

                        isDemo = false;
                        LicenseServiceBase.xmlBlob = licenseXML;
                        licensedLowBitItems = lowBitMask;
                        // The product bit was set before this OR and is not removed by the mask.
                        // So a service license with highBitMask 0x3000 and the PFF product ends
                        // with 0x3200.
                        licensedHighBitItems |= highBitMask;

                        return true;
                    }
                }

            }

            // Reached for a bad signature, an unknown LicenseType or any failed check, with the
            // state reset at the start of the method still in place.
            return false;
        }

        private static bool CheckExpires(XmlDocument doc, bool forceCheck)
        {
            // An Expires value is parsed with the current culture and must not be earlier than
            // now. A date-only value parses to midnight, so the license lapses as that day begins,
            // and an unparsable value throws out of this method. A missing element, or one without
            // attributes, passes only when forceCheck is false.
            XmlNode typeNode = doc.SelectSingleNode("License/Expires");
            if (typeNode != null && typeNode.Attributes.Count > 0)
            {
                DateTime expires = DateTime.Parse(typeNode.Attributes[0].Value);
                if (expires >= DateTime.Now)
                {
                    return true;
                }
            }
            else if (!forceCheck)
            {
                return true;
            }

            return false;
        }

        public static string GetKey()
        {
            // Returns the public key last stored by an XML constructor, or null if none has run.
            return pubKey;
        }

        public static string GetClientXML(string product, out string machine)
        {
            // Builds an unsigned request document describing this computer, in the shape the Node
            // branch of PublicVerify reads: Macs, Pids, MachineName, Customer, LicenseType Node,
            // Product and Expires.
            XmlDocument doc = new XmlDocument();

            List<string> pids, macs;
            string customer;

            GetClientAttributes(out pids, out macs, out machine, out customer);

            var license = (XmlElement)doc.AppendChild(doc.CreateElement("License"));
            var macsNode = (XmlElement)license.AppendChild(doc.CreateElement("Macs"));
            foreach (string mac in macs)
            {
                var macRecord = (XmlElement)macsNode.AppendChild(doc.CreateElement("Mac"));
                macRecord.SetAttribute("Value", mac);
            }

            var pidsNode = (XmlElement)license.AppendChild(doc.CreateElement("Pids"));
            foreach (var pid in pids)
            {
                var pidRecord = (XmlElement)pidsNode.AppendChild(doc.CreateElement("Pid"));
                pidRecord.SetAttribute("Value", pid);
            }

            var node = (XmlElement)license.AppendChild(doc.CreateElement("MachineName"));
            node.SetAttribute("Value", machine);

            node = (XmlElement)license.AppendChild(doc.CreateElement("Customer"));
            node.SetAttribute("Value", customer);

            node = (XmlElement)license.AppendChild(doc.CreateElement("LicenseType"));
            node.SetAttribute("Value", "Node");

            node = (XmlElement)license.AppendChild(doc.CreateElement("Product"));
            node.SetAttribute("Value", product);

            // Expires is added without a Value attribute; if it stays that way, CheckExpires with
            // forceCheck false treats the license as not expiring.
            node = (XmlElement)license.AppendChild(doc.CreateElement("Expires"));

            return doc.InnerXml;
        }

        public static void GetClientAttributes(out List<string> pids, out List<string> macs, out string machine, out string customer)
        {
            // customer is the shared customerId, which stays null until an XML constructor has set
            // it.
            customer = LicenseServiceBase.customerId;
            // Processor ids come from a WMI query on Win32_Processor, and each distinct id is kept
            // once.
            string query = "SELECT ProcessorId FROM Win32_Processor";
            ManagementObjectSearcher findPid = new ManagementObjectSearcher(query);
            ManagementObjectCollection objects = findPid.Get();

            pids = new List<string>();
            foreach (ManagementObject pidObj in objects)
            {
                if (!pids.Contains((string)pidObj["ProcessorId"]))
                {
                    pids.Add((string)pidObj["ProcessorId"]);
                }
            }

            machine = Environment.MachineName;

            macs = new List<string>();
            // Duplicates are skipped before the type test, and only Ethernet and Wireless80211
            // adapters are kept. Addresses are in PhysicalAddress.ToString() form, which is the
            // form Mac records must match.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (!macs.Contains(nic.GetPhysicalAddress().ToString()))
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                        nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    {
                        macs.Add(nic.GetPhysicalAddress().ToString());
                    }
                }
            }
        }

        #region --- methods

        /// <summary>
        /// This method resets the license file to its initial pre-licensed state.
        /// </summary>
        public void ResetAllLicensing()
        {
            // Overwrites the file with the embedded base copy, then re-reads it through
            // OpenLicenseFile, whose first-run check then applies to the fresh copy. High bits are
            // only ORed on a re-read, so bits granted before the reset stay in memory.
            CreateLicenseFile();
            SetLicensedContentFromLicenseFile();

            LicensingEventLog.Log.WriteWarning(String.Format("Licensing reset.\n\tType = {0}", this.LicenseType));
        }

        /// <summary>
        /// This method returns true if the challenge was met, false otherwise
        /// </summary>
        /// <param name="code1">this is the first response code as displayed on the challenge</param>
        /// <param name="code2">this is the second response key as displayed on the challenge</param>
        /// <returns>true if the challenge was met</returns>
        internal Boolean Authenticate(Int32 code1, Int32 code2)
        {
            /// this is set true if we were able to generate a valid response for the input challenge.
            Boolean requestFullfilled = false;

            // The file stays open for the whole exchange and is disposed afterwards. SessionCode
            // must be the code shown with the challenge, because TCode receives it together with
            // the two response codes.
            using (LFile licenseFile = OpenLicenseFile())
            {
                Int32 licenceBitMask = 0;
                // TCode fills licenceBitMask. For a full license it carries the granted bits; for
                // a demo extension it is used as the number of days.
                Int64 hr = licenseFile.TCode(code1, code2, SessionCode, 0, ref licenceBitMask);
                switch (hr)
                {
                    case FULL_LICENSE:
                        // A mask of -1 is not accepted as a full license, so that attempt is
                        // logged as a failure.
                        if (licenceBitMask != -1)
                        {
                            // reset the initial flag so we don't try to extend demo on start up.
                            licenseFile.CPAdd(0, 0);
                            licenseFile.ExpireMode = "N"; // Don't expire

                            // One response mask carries both sets of bits, split by the two masks.
                            // For example, mask 0x1C3F with masks 0xDF and 0x1C00 stores low 0x1F
                            // and high 0x1C00.
                            licensedLowBitItems = licenceBitMask & lowBitMask;
                            licenseFile.SetVarNum(LF_LOW_BITS, licensedLowBitItems);
                            licensedHighBitItems = licenceBitMask & highBitMask;
                            licenseFile.SetVarNum(LF_HIGH_BITS, licensedHighBitItems);
                            requestFullfilled = true;
                        }
                        break;

                    case EXTEND_DEMO:
                        // The day count comes from the response mask. For example, 30 moves both
                        // the soft and the hard expiry to 30 days from now.
                        ExtendDemo(licenseFile, licenceBitMask);
                        requestFullfilled = true;
                        break;
                }

                if (requestFullfilled)
                {
                    LicensingEventLog.Log.WriteInfo(String.Format("License activation successfull.\n\tType={0}", this.LicenseType));
                    // A new session code is stored before the re-read, so the next challenge uses
                    // a different session. The re-read then refreshes the demo, day and clock
                    // values.
                    ResetSessionCode(licenseFile);
                    SetLicensedContentFromLicenseFile(licenseFile);
                }
                else
                {
                    // Logs the session code and computer id shown with the challenge, followed by
                    // the entered response codes.
                    LicensingEventLog.Log.WriteError(String.Format("Failed license activation attempt.\n\tType={0}\n\tChallenge = {1}, {2}\n\tResponse={3}, {4}",
                        LicenseType,
                        this.SessionCode,
                        this.ComputerId,
                        code1,
                        code2));
                }
            }

            return requestFullfilled;
        }

        /// <summary>
        /// This just re-reads the values in the license file.
        /// </summary>
        private void SetLicensedContentFromLicenseFile()
        {
            // Opens the license file, applies its contents and disposes it in one step.
            using (LFile licenseFile = OpenLicenseFile())
            {
                SetLicensedContentFromLicenseFile(licenseFile);
            }
        }

        private void SetLicensedContentFromLicenseFile(LFile licenseFile)
        {
            // The clock flag and demo mode are cleared first, so each branch below sets only what
            // it needs.
            this.ClockTurnedBack = false;
            this.DemoDaysRemaining = licenseFile.DaysLeft;

            this.InDemoMode = false;

            if (licenseFile.IsClockTurnedBack)
            {
                this.ClockTurnedBack = true;
            }

            // An expired file sets the day count to zero but leaves InDemoMode false and the
            // cached bits as they were. On a newly built instance that means nothing is licensed.
            if (licenseFile.IsExpired)
            {
                DemoDaysRemaining = 0;
            }
            else if (licenseFile.IsDemo)
            {
                // A running demo grants every allowed bit.
                InDemoMode = true;
                this.licensedLowBitItems = lowBitMask;
                this.licensedHighBitItems |= highBitMask;
            }
            else
            {
                // A full license takes the low bits stored by Authenticate and ORs in the stored
                // high bits; nothing clears high bits here.
                this.licensedLowBitItems = licenseFile.GetVarNum(LF_LOW_BITS);
                this.licensedHighBitItems |= licenseFile.GetVarNum(LF_HIGH_BITS);
            }

            // The session code and computer id are refreshed last, and a zero session code is
            // replaced and written back.
            GetSessionCode(licenseFile);
            GetComputerId(licenseFile);
        }

        /// <summary>
        /// Creates a license file if it doesn't exist already.
        /// </summary>
        private LFile OpenLicenseFile()
        {
            // Each open configures a new LFile the same way, using the two key codes as seeds. The
            // caller owns the returned object and must dispose it.
            LFile licenseFile = new LFile();
            licenseFile.LFPassword = LF_PASSWORD;
            licenseFile.CPAlgorithm = 0x82;
            licenseFile.CPAlgorithmDrive = "0";
            licenseFile.DateFormat = "M/d/yyyy";
            licenseFile.EZTrial = false;
            licenseFile.LFOpenFlags = 0;
            licenseFile.LFType = SKLFTYPES.LFT_WARN;
            licenseFile.Name = "mLicenseFile";
            licenseFile.SemPath = "C:\\";
            licenseFile.SemPrefix = "sema";
            licenseFile.SemType = SKSEMTYPES.SK_SEM_DISABLED;
            licenseFile.TCSeed = licenseKeyCode1;
            licenseFile.TCRegKey2Seed = licenseKeyCode2;
            licenseFile.UseEZTrigger = false;
            licenseFile.UseLastUsedTime = true;

            // The file is created from the embedded base copy before LFName is assigned, so a
            // missing file is recreated instead of failing the open.
            CreateLicenseFileIfNecessary();
            licenseFile.LFName = licenseFilePath;

            if (!Directory.Exists(licenseFileDirectory))
            {
                Directory.CreateDirectory(licenseFileDirectory);
            }

            // If the file is still not open after it has been named, the path is reported in an
            // InvalidOperationException.
            if (!licenseFile.IsLFOpen)
            {
                throw new InvalidOperationException(String.Format(Resources.UnableToOpenTheLicenseFile, licenseFilePath));
            }

            // A nonzero first-run slot marks a fresh file. The demo is started for
            // ORIGINAL_DEMO_PERIOD (10) days and the slot is cleared, so this happens once per
            // file.
            Boolean doesDemoNeedInitialization = (licenseFile.GetVarNum(LF_FIRST_RUN_INDEX) != 0);
            if (doesDemoNeedInitialization)
            {
                ExtendDemo(licenseFile, ORIGINAL_DEMO_PERIOD);
                licenseFile.SetVarNum(LF_FIRST_RUN_INDEX, 0);
                licenseFile.UpdateLastUsedInfo();
            }
            else
            {
                // Otherwise the last-used information is refreshed only when the file does not
                // report a turned-back clock.
                if (!licenseFile.IsClockTurnedBack)
                {
                    licenseFile.UpdateLastUsedInfo();
                }
            }

            return licenseFile;
        }

        /// <summary>
        /// Extend License for X days from now.
        /// </summary>
        private static DateTime ExtendDemo(LFile licenseFile, Int32 days)
        {
            // Counts from the current local time, and both dates use the current culture's short
            // date pattern. For example, days 10 sets both dates to ten days from now.
            DateTime now = DateTime.Now;
            DateTime newExpiresIn = now.AddDays(days);

            // Don't ask why, but you have to set both.
            licenseFile.ExpireDateSoft = newExpiresIn.ToString("d");
            licenseFile.ExpireDateHard = newExpiresIn.ToString("d");

            return newExpiresIn;
        }

        /// <summary>
        /// Checks the session id in the licenese file and sets it to the value stored in the licensefile.
        /// If the sessionid is empty, it generates a new session.
        /// </summary>
        /// <param name="licenseFile">Must be a valid / open license file handle</param>
        private void GetSessionCode(LFile licenseFile)
        {
            if (licenseFile == null)
            {
                throw new ArgumentNullException("licenseFile");
            }

            // Get existing sessionid
            sessionCode = licenseFile.GetVarNum(LF_SESSION_ID_INDEX);

            // If empty generate one
            if (sessionCode == 0)
            {
                // Zero is treated as no session, so a new code is generated and stored.
                ResetSessionCode(licenseFile);
            }
        }

        /// <summary>
        /// Generates a new sessionId and updates the value stored in the license file
        /// </summary>
        /// <param name="licenseFile">Must be a valid / open license file handle</param>
        private void ResetSessionCode(LFile licenseFile)
        {
            // TCSessionCode supplies the new code, and writing it to the session slot lets later
            // opens show the same challenge.
            sessionCode = licenseFile.TCSessionCode;
            licenseFile.SetVarNum(LF_SESSION_ID_INDEX, sessionCode);
        }

        private void GetComputerId(LFile licenseFile)
        {
            if (licenseFile == null)
            {
                throw new ArgumentNullException("licenseFile");
            }

            // computerId stays 0 if reading CPCompNo throws. The exception is swallowed here, so
            // it never stops the license state from loading.
            computerId = 0;

            try
            {
                computerId = licenseFile.CPCompNo;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reports whether licensing is bypassed for debugging; it never is.
        /// </summary>
        /// <returns></returns>
        public Boolean BypassLicensingForDebug()
        {
            return false;
        }

        #endregion

        #region --- properties

        /// <summary>
        /// This is needed in some cases for testing purposes to access the license file.
        /// </summary>
        protected virtual String LicenseFilePath
        {
            get
            {
                // Null for instances built with the XML constructor, which never assigns the path.
                return licenseFilePath;
            }
        }

        /// <summary>
        /// Provides access to the cached high bit values
        /// </summary>
        protected Int32 LicensedHighBitValues
        {
            get
            {
                // Holds whatever the constructor, Verify, Authenticate or a file re-read last
                // left.
                return licensedHighBitItems;
            }
        }

        /// <summary>
        /// Provides access to the cached low bit values
        /// </summary>
        protected Int32 LicensedLowBitValues
        {
            get
            {
                return licensedLowBitItems;
            }
        }

        /// <summary>
        /// this field is true if we are in demo mode, a value of false indicates that the license is valid and operational.
        /// </summary>
        public Boolean InDemoMode
        {
            get
            {
                return isDemo;
            }

            protected set
            {
                isDemo = value;
            }
        }

        /// <summary>
        /// this is the number of days left in the demo period
        /// </summary>
        public Int32 DemoDaysRemaining
        {
            get
            {
                return demoDaysRemaining;
            }

            protected set
            {
                demoDaysRemaining = value;
            }
        }

        /// <summary>
        /// this is true if the clock is rolled back on the system date time.
        /// </summary>
        public Boolean ClockTurnedBack
        {
            get
            {
                return clockTurnedBack;
            }

            protected set
            {
                clockTurnedBack = value;
            }
        }

        #endregion


        /// <summary>
        /// This tests to see if the value passed in is fully supported by the currently
        /// licensed options.  A return value of true indicates that the value is
        /// permitted by the current license restrictions.
        /// </summary>
        protected Boolean DoLowBitsContainValue(Int32 value)
        {
            // True when every bit of value is licensed. With low bits 0x1F, value 0x03 gives 0x03
            // and passes, while 0x23 also gives 0x03 and fails. Value 0 always passes.
            return value == (licensedLowBitItems & value);
        }

        /// <summary>
        /// This tests to see if the value passed in is fully supported by the currently
        /// licensed options.  A return value of true indicates that the value is
        /// permitted by the current license restrictions.
        /// </summary>
        protected Boolean DoHighBitsContainValue(Int32 value)
        {
            // Same test on the high bits; for example, 0x3200 contains 0x1000 but not 0x0400.
            return value == (licensedHighBitItems & value);
        }

        #region --- nasty internals

        /// <summary>
        /// This is the session id that is stored in the license file.  It is first set when we "compose the 
        /// challenge."  That way if we succeed in responding with the codes the session has been kept, 
        /// it will change if the user starts again.
        /// </summary>
        internal Int32 SessionCode
        {
            get
            {
                return sessionCode;
            }
        }

        /// <summary>
        /// This is the computer id from the license dongle that this GALDELOR service is running on.
        /// </summary>
        internal Int32 ComputerId
        {
            get
            {
                // Stays 0 until a file has been read, or when the computer number could not be
                // read.
                return computerId;
            }
        }

        #region --- more file helper methods

        /// <summary>
        /// First checks to see if the file exists, then creates it from a compiled version contained in the resources.
        /// </summary>
        private void CreateLicenseFileIfNecessary()
        {
            // Only an absent file is replaced; an existing file is left as it is.
            if (!File.Exists(licenseFilePath))
            {
                CreateLicenseFile();
            }
        }

        /// <summary>
        /// Creates a license file from the base license file.
        /// </summary>
        private void CreateLicenseFile()
        {
            // The embedded base file is written whole, and FileMode.Create truncates any existing
            // file. All stored bits, the session code and the demo state are therefore replaced.
            byte[] licenseFile = Resources.BaseLicenseFile;
            int licenseFileLength = licenseFile.Length;

            // make sure the directory exists
            if (!Directory.Exists(licenseFileDirectory))
            {
                Directory.CreateDirectory(licenseFileDirectory);
            }

            using (FileStream stream = new FileStream(licenseFilePath, FileMode.Create))
            {
                stream.Write(licenseFile, 0, licenseFileLength);
            }
        }

        #endregion
        #endregion
    }
}
