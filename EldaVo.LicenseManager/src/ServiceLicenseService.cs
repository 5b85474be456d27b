/*
 * Provides the single license object for background services, using the signed-document
 * constructor of LicenseServiceBase. Service types (0x1000, 0x2000) act as the high bits and
 * service features (0x01, 0x02) as the low bits. The document, key and customer are read from the
 * static xmlBlob, xmlKey and customer fields when Instance is first read, and the object is then
 * cached, so those fields must be assigned before that first read. GenerateKey builds an unsigned
 * service license document for the current customerId, and the query members report the cached
 * bits.
 */
using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;

namespace EldaVo.LicenseManager
{
    /// <summary>
    /// This class provides a platform for interacting with the GALDELOR license dongle / license file system.
    /// </summary>
    public sealed class ServiceLicenseService : LicenseServiceBase
    {
        #region --- fields

        /// <summary>
        /// this field determines our base license service type for logging output
        /// </summary>
        private static String licenseType = "Services";

        private static string licenseFileDirectory = Path.Combine(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GALDELOR Technologies"),
                "Services");


        /// <summary>Sets bits to flag applications/products that are available depending on a valid license.</summary>
        [Flags]
        public enum LicensedServiceTypes : int
        {
            None                = 0x00,

            /// <summary>Capture service. ;).</summary>
            Capture             = 0x1000,

            /// <summary>Asset Management Service.</summary>
            AssetManagement     = 0x2000,

            /// <summary>All.</summary>
            AnyAll              = 0x3000
        };

        /// <summary>Sets bits to flag applications/products that are available depending on a valid license.</summary>
        [Flags]
        public enum LicensedServiceFeatures : int
        {
            None                = 0x00,
            DVSupport           = 0x01,
            PlaceHolder         = 0x02,
           
            AnyAll              = 0x03
        };

        /// <summary>
        /// This caches the singleton instance so that it is only created once per program execution.
        /// </summary>
        private static ServiceLicenseService instance;
        #endregion
        #region --- initialization

        /// <remarks />
        private ServiceLicenseService(Boolean forceValidation) : 
            base(forceValidation, 
                 (Int32)LicensedServiceTypes.AnyAll, 
                 (Int32)LicensedServiceFeatures.AnyAll,
                 LicenseServiceBase.xmlBlob,
                 xmlKey,
                 customer)
        {
        }

        /// <summary>
        /// Access the ServiceLicenseService instance for this application startup.
        /// </summary>
        public static ServiceLicenseService Instance
        {
            get
            {
                // Created once with validation forced. Later changes to xmlKey, customer or
                // xmlBlob do not affect the cached object.
                if (instance == null)
                {
                    instance = new ServiceLicenseService(true); // this is the true we want to use
                }

                return instance;
            }
        }
        #region --- key generator
        
        /// <summary>
        /// Read only by the constructor, which passes them to the base as the public key and the
        /// expected customer.
        /// </summary>
        public static string xmlKey = null;
        public static string customer = null;

        #endregion
        #endregion
        /// <summary>
        /// this limits the scope of writeline logs
        /// </summary>
        protected override String LicenseType
        {
            get
            {
                return licenseType;
            }
        }
        #region --- key generator       

        public static string GenerateKey(DateTime expiresOn, string product)
        {
            // Builds the document that PublicVerify's Service branch checks. customerId must
            // already be set, which happens when an XML-based instance is built; otherwise calling
            // ToString on null throws.
            XmlDocument doc = new XmlDocument();

            var license = (XmlElement)doc.AppendChild(doc.CreateElement("License"));

            var node = (XmlElement)license.AppendChild(doc.CreateElement("Customer"));
            node.SetAttribute("Value", LicenseServiceBase.customerId.ToString());

            node = (XmlElement)license.AppendChild(doc.CreateElement("LicenseType"));
            node.SetAttribute("Value", "Service");

            node = (XmlElement)license.AppendChild(doc.CreateElement("Product"));
            // The product decides which extra high bit verification grants; for example, a PFF
            // product adds 512.
            node.SetAttribute("Value", product);

            node = (XmlElement)license.AppendChild(doc.CreateElement("Expires"));
            // The expiry is written with the current culture's DateTime.ToString and read back by
            // DateTime.Parse in CheckExpires, so both sides rely on the same culture.
            node.SetAttribute("Value", expiresOn.ToString());

            return doc.InnerXml;
        }

        #endregion
        #region --- property interface

        /// <summary>
        /// this is a read only property that omits the license validation options
        /// </summary>
        public ServiceLicenseService.LicensedServiceTypes LicensedServices
        {
            get
            {
                // Can include bits outside LicensedServiceTypes, such as 0x200 from a PFF service
                // license, because the product bit is ORed in unmasked.
                return (ServiceLicenseService.LicensedServiceTypes)this.LicensedHighBitValues;
            }
        }

        /// <summary>
        /// this is a read only property that omits the license validation options
        /// </summary>
        public ServiceLicenseService.LicensedServiceFeatures LicensedFeatures
        {
            get
            {
                // Holds 0x03 after a successful verification, or 0 in demo mode.
                return (ServiceLicenseService.LicensedServiceFeatures)this.LicensedLowBitValues;
            }
        }

        /// <summary>
        /// You provide only the service key to this method, and it tells you if it is an item that is licensed 
        /// in the current installation of this application.
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public Boolean IsServiceEnabled(ServiceLicenseService.LicensedServiceTypes service)
        {
            // True when all bits of service are licensed. In demo mode the high bits hold no
            // service bits, so every type except None fails.
            return this.DoHighBitsContainValue((Int32)service);
        }

        public Boolean IsFeatureEnabled(ServiceLicenseService.LicensedServiceFeatures feature)
        {
            // Same rule on the low bits: each feature passes after a successful verification and
            // fails in demo mode.
            return this.DoLowBitsContainValue((Int32)feature);
        }

        /// <summary>
        /// this accesses the license file path, but in a general type way first
        /// </summary>
        protected override string LicenseFilePath
        {
            get
            {
                // This class uses the XML constructor, so the base path is never assigned and this
                // returns null.
                return base.LicenseFilePath;
            }
        }
        #endregion
    }
}
