/*
 * Tests the licence services against real files in temporary folders. Each test points
 * SportContextInstance.Sport at a fresh folder, gets an ApplicationLicenseService for it and
 * checks the trial, expiry, clock, activation and signed-licence rules. A key pair is made once
 * per class: the private half signs licences in the tests, and the public half is installed as the
 * verifying key before every test. Non-public members are reached by reflection. The tests share
 * process-wide statics, so they run in one xUnit collection whose fixture restores the sport and
 * the log file afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using EldaVo.LicenseManager;
using EldaVo.Objects;
using SKCLNET;
using Xunit;

namespace EldaVo.Tests
{
    /// <summary>
    /// Gives each licence test its own licence folder under one temporary root, and on dispose
    /// removes that root and puts the Licensing log (under CommonApplicationData) and the sport
    /// back as they were.
    /// </summary>
    public sealed class LicensingFixture : IDisposable
    {
        /// <summary>
        /// There is one root per fixture; the N format gives a GUID of 32 hex digits without
        /// dashes, so separate runs never share a root.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "EldaVoLicenseTests-" + Guid.NewGuid().ToString("N"));
        static readonly string Company = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GALDELOR Technologies");
        public static readonly string LogFile = Path.Combine(Company, "Logs", "Licensing.log");
        /// <summary>
        /// This is taken when the fixture is built, before any test writes to the log, so Dispose
        /// can restore the exact earlier bytes or delete a log that did not exist.
        /// </summary>
        readonly byte[] log = File.Exists(LogFile) ? File.ReadAllBytes(LogFile) : null;
        /// <summary>
        /// The sport in effect before the tests, which Dispose puts back first.
        /// </summary>
        readonly ISportContext sport = SportContextInstance.Sport;

        public void Dispose()
        {
            SportContextInstance.Sport = sport;
            if (log != null) File.WriteAllBytes(LogFile, log);
            else if (File.Exists(LogFile)) File.Delete(LogFile);
            // The Logs folder is tried before its parent, so that when both are empty, removing
            // the inner one lets the outer one go too; folders that hold anything stay.
            foreach (string dir in new[] { Path.GetDirectoryName(LogFile), Company })
                if (Directory.Exists(dir) && !Directory.EnumerateFileSystemEntries(dir).Any()) Directory.Delete(dir);
            // One recursive delete removes every test's licence folder together with the root.
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// SportContextInstance.Sport and the licence services' statics are one value for the whole
    /// process, so the tests that set them run one after another.
    /// </summary>
    [CollectionDefinition("SportContextInstance")]
    public class LicensingCollection : ICollectionFixture<LicensingFixture> { }

    /// <summary>The football context with the licence folder (absolute, so Path.Combine keeps it) and sport given.</summary>
    class TestSport : FootballSportContext, ISportContext
    {
        /// <summary>
        /// The properties are get-only, so they are set only here. Listing ISportContext again
        /// makes interface calls reach these hiding properties rather than the inherited ones, for
        /// the members the interface declares.
        /// </summary>
        public TestSport(string folder, SportType sportType) { LicenseKeyFolder = folder; SportType = sportType; }
        public new SportType SportType { get; }
        public new string LicenseKeyFolder { get; }
    }

    [Collection("SportContextInstance")]
    public class LicenseManagerTests
    {
        const string Customer = "Acme";
        /// <summary>
        /// One generated key pair per test class: priv signs the licences built in the tests, and
        /// pub becomes the services' verifying key.
        /// </summary>
        static readonly string pub, priv;
        readonly LicensingFixture fixture;

        static LicenseManagerTests()
        {
            SignVerify.GetKeys(out pub, out priv);
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so these statics are set again before every
        /// test.
        /// </summary>
        public LicenseManagerTests(LicensingFixture fixture)
        {
            this.fixture = fixture;
            LicenseServiceBase.pubKey = pub;
            LicenseServiceBase.customerId = Customer;
        }

        /// <summary>
        /// A unique path under the root, not created here, so every test starts without a licence
        /// file.
        /// </summary>
        string NewFolder() => Path.Combine(fixture.Root, Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Sets the process-wide sport before asking for the service and passes that same object,
        /// so both see the test's folder and sport.
        /// </summary>
        static ApplicationLicenseService Service(string folder, SportType sportType = SportType.Football)
        {
            SportContextInstance.Sport = new TestSport(folder, sportType);
            return ApplicationLicenseService.GetInstanceForSport(SportContextInstance.Sport);
        }

        /// <summary>Sets a value in the service's licence file through the stand-in, which seals the file anew.</summary>
        static void SetInLicenceFile(LicenseServiceBase service, string key, string value)
        {
            // OpenLicenseFile and Set are not public, so both are reached by reflection; the LFile
            // is disposed before the method returns.
            using (var file = (LFile)typeof(LicenseServiceBase).GetMethod("OpenLicenseFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null))
                typeof(LFile).GetMethod("Set", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(file, new object[] { key, value });
        }

        /// <summary>
        /// Reads a non-public instance property; it is used below for SessionCode and ComputerId,
        /// the two halves of the challenge.
        /// </summary>
        static object Internal(LicenseServiceBase service, string name) =>
            typeof(LicenseServiceBase).GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);

        /// <summary>
        /// The expiry is concatenated in the current culture's default DateTime format, so this
        /// text depends on the culture the tests run under.
        /// </summary>
        static string ServiceLicence(string customer, DateTime expires) =>
            "<License><Customer Value=\"" + customer + "\" /><LicenseType Value=\"Service\" /><Product Value=\"ThunderPFF\" /><Expires Value=\"" + expires + "\" /></License>";

        [Fact]
        public void NewLicenceFileStartsTenDayTrialWithEveryApplication()
        {
            // A folder with no licence file gives a 10-day trial covering every application type.
            ApplicationLicenseService service = Service(NewFolder());
            Assert.True(service.InDemoMode);
            Assert.Equal(10, service.DemoDaysRemaining);
            Assert.Equal(ApplicationLicenseService.LicensedApplicationTypes.AnyAll, service.LicensedApplications);
        }

        [Fact]
        public void ExpiredTrialLicensesNothingUntilResetAllLicensing()
        {
            // The date is written as yyyy-MM-dd, the same text the Replace below searches for
            // after ExpireDateHard=.
            string folder = NewFolder(), file = Path.Combine(folder, "EldaVo2.lf"), yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            SetInLicenceFile(Service(folder), "ExpireDateHard", yesterday);

            // A second service on the same folder reads the past hard expiry: no trial, 0 days
            // left and nothing licensed.
            ApplicationLicenseService expired = Service(folder);
            Assert.False(expired.InDemoMode);
            Assert.Equal(0, expired.DemoDaysRemaining);
            Assert.Equal(ApplicationLicenseService.LicensedApplicationTypes.None, expired.LicensedApplications);

            // edited by hand, the file's seal no longer matches: it does not open
            File.WriteAllText(file, File.ReadAllText(file).Replace("ExpireDateHard=" + yesterday, "ExpireDateHard=" + DateTime.Today.AddDays(400).ToString("yyyy-MM-dd")));
            Assert.Throws<InvalidOperationException>(() => Service(folder));

            // Reset is called on the service built before the hand edit, and it still brings back
            // a full 10-day trial.
            expired.ResetAllLicensing();
            Assert.True(expired.InDemoMode);
            Assert.Equal(10, expired.DemoDaysRemaining);
            Assert.Equal(ApplicationLicenseService.LicensedApplicationTypes.AnyAll, expired.LicensedApplications);
        }

        [Fact]
        public void ClockTurnedBackIsReported()
        {
            string folder = NewFolder();
            Assert.False(Service(folder).ClockTurnedBack);
            // A fresh folder first reports false; writing LastUsed one day ahead of now, in
            // round-trip "o" format and UTC, makes the next service see the clock as turned back.
            SetInLicenceFile(Service(folder), "LastUsed", DateTime.UtcNow.AddDays(1).ToString("o"));
            Assert.True(Service(folder).ClockTurnedBack);
        }

        [Fact]
        public void AuthenticateRefusesCodesAndLogsError()
        {
            ApplicationLicenseService service = Service(NewFolder());
            MethodInfo authenticate = typeof(LicenseServiceBase).GetMethod("Authenticate", BindingFlags.NonPublic | BindingFlags.Instance);
            // Authenticate is non-public and takes the two response numbers; a wrong pair returns
            // false and leaves the trial in place.
            Assert.False((bool)authenticate.Invoke(service, new object[] { 12, 34 }));
            Assert.True(service.InDemoMode);
            // The log entry holds the licence type with the sport name, the challenge built from
            // SessionCode and ComputerId, and the refused response.
            Assert.Contains(String.Format("Error: Failed license activation attempt.\n\tType=Applications - Football\n\tChallenge = {0}, {1}\n\tResponse=12, 34",
                Internal(service, "SessionCode"), Internal(service, "ComputerId")), File.ReadAllText(LicensingFixture.LogFile));
        }

        [Theory]
        [InlineData(SportType.Soccer)]
        [InlineData(SportType.Lacrosse)]
        public void PlayToolsAreNotLicensedForSoccerAndLacrosse(SportType sportType)
        {
            // Even during the trial, PlayTools is off for these sports at both product and
            // application level, while GameAnalysis stays on.
            ApplicationLicenseService service = Service(NewFolder(), sportType);
            Assert.False(service.IsProductEnabled(ApplicationLicenseService.LicensedProductTypes.PlayTools));
            Assert.False(service.IsApplicationEnabled(ApplicationLicenseService.LicensedApplicationTypes.PlayTools));
            Assert.True(service.IsProductEnabled(ApplicationLicenseService.LicensedProductTypes.GameAnalysis));
            Assert.True(service.IsApplicationEnabled(ApplicationLicenseService.LicensedApplicationTypes.GameAnalysis));
        }

        [Fact]
        public void PublicVerifyAcceptsSignedServiceLicenceAndSetsItsProduct()
        {
            ApplicationLicenseService service = Service(NewFolder());
            // The trial does not include PFF; a service licence signed with the class key, for
            // this customer and valid 30 more days, ends demo mode and enables it.
            Assert.False(service.IsProductEnabled(ApplicationLicenseService.LicensedProductTypes.PFF));
            Assert.True(service.PublicVerify(SignVerify.Sign(ServiceLicence(Customer, DateTime.Now.AddDays(30)), priv)));
            Assert.False(service.InDemoMode);
            Assert.True(service.IsProductEnabled(ApplicationLicenseService.LicensedProductTypes.PFF));
        }

        [Fact]
        public void PublicVerifyRefusesWrongCustomerPastExpiryAndUnsignedOrAlteredLicence()
        {
            ApplicationLicenseService service = Service(NewFolder());
            string good = ServiceLicence(Customer, DateTime.Now.AddDays(30));
            // Each of these is refused: signed but for another customer, signed but already
            // expired, never signed, and signed then altered in its product text; after them all
            // the service is still in demo mode.
            Assert.False(service.PublicVerify(SignVerify.Sign(ServiceLicence("Other", DateTime.Now.AddDays(30)), priv)));
            Assert.False(service.PublicVerify(SignVerify.Sign(ServiceLicence(Customer, DateTime.Now.AddDays(-1)), priv)));
            Assert.False(service.PublicVerify(good));
            Assert.False(service.PublicVerify(SignVerify.Sign(good, priv).Replace("ThunderPFF", "ThunderVR")));
            Assert.True(service.InDemoMode);
        }

        [Fact]
        public void NodeLicenceNeedsThisMachinesNameAndOneOfItsMacs()
        {
            ApplicationLicenseService service = Service(NewFolder());
            string machine;
            // GetClientXML describes this machine and returns its name through machine, which the
            // second check below replaces.
            string request = LicenseServiceBase.GetClientXML("Thunder", out machine);
            Assert.True(service.PublicVerify(SignVerify.Sign(request, priv)));
            Assert.False(service.PublicVerify(SignVerify.Sign(request.Replace("Value=\"" + machine + "\"", "Value=\"other\""), priv)));
            // The pattern has no Singleline option, so it matches only if the Macs element is
            // written on one line; replacing the list with a single fixed address is refused.
            Assert.False(service.PublicVerify(SignVerify.Sign(Regex.Replace(request, "<Macs>.*</Macs>", "<Macs><Mac Value=\"0A0B0C0D0E0F\" /></Macs>"), priv)));
        }

        [Fact]
        public void ClientXmlListsThisMachinesNameAndMacs()
        {
            string machine;
            var doc = new XmlDocument();
            doc.LoadXml(LicenseServiceBase.GetClientXML("Thunder", out machine));
            Assert.Equal(Environment.MachineName, machine);
            Assert.Equal(machine, doc.SelectSingleNode("License/MachineName/@Value").Value);
            // The expected addresses are the distinct physical addresses of Ethernet and Wi-Fi
            // interfaces in enumeration order, and Equal checks that order too; NotEmpty needs at
            // least one such interface on the machine.
            var macs = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet || n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                .Select(n => n.GetPhysicalAddress().ToString()).Distinct();
            Assert.NotEmpty(macs);
            Assert.Equal(macs, doc.SelectNodes("License/Macs/Mac/@Value").Cast<XmlNode>().Select(n => n.Value));
        }

        [Fact]
        public void SignedGeneratedServiceKeyEnablesCapture()
        {
            // ServiceLicenseService uses statics of its own, set here to the class key and
            // customer, and xmlBlob is set to null before the instance is taken.
            ServiceLicenseService.xmlKey = pub;
            ServiceLicenseService.customer = Customer;
            LicenseServiceBase.xmlBlob = null;
            ServiceLicenseService service = ServiceLicenseService.Instance;
            Assert.False(service.IsServiceEnabled(ServiceLicenseService.LicensedServiceTypes.Capture));
            // A key made by GenerateKey for Capture, valid 30 more days and then signed, turns on
            // Capture.
            Assert.True(service.Verify(SignVerify.Sign(ServiceLicenseService.GenerateKey(DateTime.Now.AddDays(30), "Capture"), priv)));
            Assert.True(service.IsServiceEnabled(ServiceLicenseService.LicensedServiceTypes.Capture));
        }

        class ActivationForm : LicenseActivationForm<ApplicationLicenseService>
        {
            public ActivationForm(ApplicationLicenseService service) : base("Test", true, service) { }

            /// <summary>
            /// Searches all nested controls for the name; a missing name throws, because [0] of an
            /// empty array is out of range.
            /// </summary>
            public Control this[string name] { get { return Controls.Find(name, true)[0]; } }
        }

        class ActivationForm2 : LicenseActivationForm2<ApplicationLicenseService>
        {
            public ActivationForm2(ApplicationLicenseService service) : base("Test", true, service) { }
        }

        [Fact]
        public void ActivationFormShowsChallengeAndTrialAndAcceptsOnlyNumbers()
        {
            ApplicationLicenseService service = Service(NewFolder());
            using (var form2 = new ActivationForm2(service))
                Assert.Equal("Test", form2.Text);
            using (var form = new ActivationForm(service))
            {
                // The challenge shows as SessionCode, a comma and a space, then ComputerId.
                string challenge = Internal(service, "SessionCode") + ", " + Internal(service, "ComputerId");
                Assert.Equal(challenge, form["challengeText"].Text);
                Assert.Equal("Trial 10 Days Left", form["mLicenseStatusLabel"].Text);

                form["response1"].Text = "12";
                // The button is enabled only when both responses hold numbers: filling one is not
                // enough, and "3x" disables it again and sets the error read below.
                Assert.False(form["activateButton"].Enabled);
                form["response2"].Text = "34";
                Assert.True(form["activateButton"].Enabled);
                form["response2"].Text = "3x";
                Assert.False(form["activateButton"].Enabled);
                // The error provider is a private field of the base form, read by reflection.
                var errors = (ErrorProvider)typeof(LicenseActivationForm<ApplicationLicenseService>)
                    .GetField("response2ErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal("Invalid Response Entered, Please Enter License Challenge " + challenge + ".", errors.GetError(form["response2"]));
            }
        }
    }
}
