/*
 * Provides one cached license object per sport context for the desktop applications, built on the
 * license-file constructor of LicenseServiceBase. The private constructor narrows the base masks
 * to what the context allows, dropping the PlayTools bits for lacrosse. It points the base at a
 * per-context folder under the common application data directory, together with the context's two
 * key codes. GetInstanceForSport, or Instance for the current sport, builds each object on first
 * request with validation forced, so the license file is read at that moment. Callers then read
 * the result through LicensedApplications, LicensedProducts, IsProductEnabled and
 * IsApplicationEnabled, all of which look at the base's cached bit fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using SKCLNET;
using EldaVo.Objects;

namespace EldaVo.LicenseManager
{
    /// <summary>
    /// This class provides a platform for interacting with the GALDELOR license dongle / license file system.
    /// </summary>
    public sealed class ApplicationLicenseService : LicenseServiceBase
    {
        #region --- fields

        /// <summary>
        /// this field determines our base license service type for logging output
        /// </summary>
        private static String licenseType = "Applications";

        /// <summary>
        /// This caches the singleton instances so that they are only created once per program execution.
        /// </summary>
        private static Dictionary<ISportContext, ApplicationLicenseService> instanceDictionary = new Dictionary<ISportContext, ApplicationLicenseService>();

        /// <summary>Sets bits to flag applications/products that are available depending on a valid license.</summary>
        [Flags]
        public enum LicensedApplicationTypes : int
        {   
            /// <summary>No selected applications.</summary>
            None                = 0x00,
            
            /// <summary>Edit station</summary>
            EditStation         = 0x01,
            
            /// <summary>Coaching station.</summary>
            CoachingStation     = 0x02,

            /// <summary>Scout station.</summary>
            ScoutStation        = 0x04,

            /// <summary>Viewing Station</summary>
            ViewingStation      = 0x08,

            /// <summary>Game Analysis Tools.</summary>
            GameAnalysis        = 0x10,

            /// <summary>Play Tools</summary>
            PlayTools           = 0x20,
            
            /// <summary>Play Action Simulator</summary>
            PlayActionSimulator = 0x40,

            /// <summary>Practice Management</summary>
            PracticeManagement  = 0x80,

            /// <summary>All.</summary>
            AnyAll              = 0xFF
        };

        /// <summary>Sets bits to flag applications/products that are available depending on a valid license.</summary>
        [Flags]
        public enum LicensedProductTypes : int
        {   
            None                    = 0x00,
            VRWeb                   = 0x40,
            Radar                   = 0x80,
            VR                      = 0x100,
            PFF                     = 0x200,
            CoachesNetwork          = 0x400,
            RecruitingAndScouting   = 0x800,           
            GameAnalysis            = 0x1000,     
            PlayTools               = 0x2000,

            /// <summary>
            /// AnyAll (0x3C00) spans only CoachesNetwork, RecruitingAndScouting, GameAnalysis and
            /// PlayTools, which all lie above the application range 0xFF. VRWeb, Radar, VR and PFF
            /// fall outside it, so the constructor never asks for them. In the base they can only
            /// arise from the literals 64, 128, 256 and 512 in PublicVerify's service branch, or
            /// from high bits stored in the license file.
            /// </summary>
            AnyAll                  = 0x3C00
        };
        #endregion
        #region --- initialization

        /// <summary>
        /// Don't use this constructor, it is blocked down the chain it is just here
        /// so that you know that the contructor is hidden here.  This is to force you
        /// to only ever construct this class through its static constructor.
        /// </summary>
        private ApplicationLicenseService(ISportContext currentSportContext, Boolean forceValidation) : 
            base(forceValidation, 
                 SportContextInstance.Sport.SportType == SportType.Lacrosse ? 
                    ((Int32)LicensedProductTypes.AnyAll & ~(Int32)LicensedProductTypes.PlayTools) & currentSportContext.AllowedProductMask :
                    (Int32)LicensedProductTypes.AnyAll & currentSportContext.AllowedProductMask,
                 SportContextInstance.Sport.SportType == SportType.Lacrosse ?
                    ((Int32)LicensedApplicationTypes.AnyAll & ~(Int32)LicensedApplicationTypes.PlayTools) & currentSportContext.AllowedApplicationMask :
                    (Int32)LicensedApplicationTypes.AnyAll & currentSportContext.AllowedApplicationMask,
                 Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), 
                                           "GALDELOR Technologies"), currentSportContext.LicenseKeyFolder),
                 currentSportContext.LicenseKeyCode1,
                 currentSportContext.LicenseKeyCode2)
        {
            // For lacrosse the masks start as 0x3C00 & ~0x2000 = 0x1C00 and 0xFF & ~0x20 = 0xDF,
            // and are then ANDed with the context's allowed masks. This field is assigned only
            // after base(...) has returned, so anything evaluated during base construction sees it
            // as null.
            this.currentSportContext = currentSportContext;
        }
        /// <summary>
        /// this is the sport context for this license object
        /// </summary>
        readonly ISportContext currentSportContext;

        /// <summary>
        /// Access a context specific ApplicationLicenseService instance for this application startup.
        /// </summary>
        public static ApplicationLicenseService Instance
        {
            get
            {
                // Resolves through the dictionary using the current sport context, so repeated
                // reads return the same object as long as that context stays the same.
                return GetInstanceForSport(SportContextInstance.Sport);
            }
        }

        /// <summary>
        /// Access a context specific ApplicationLicenseService instance for this application startup.
        /// </summary>
        public static ApplicationLicenseService GetInstanceForSport(ISportContext desiredSportContext)
        {
            if (desiredSportContext == null)
            {
                throw new ArgumentNullException("desiredSportContext");
            }

            // The constructor runs before Add. If it throws, for example with an
            // InvalidOperationException when the license file cannot be opened, nothing is cached
            // and the next call tries again. Lookup uses the dictionary's default equality for
            // ISportContext.
            if (!instanceDictionary.ContainsKey(desiredSportContext))
            {
                // Validation is always forced here, so every cached instance has read its license
                // file.
                instanceDictionary.Add(desiredSportContext, new ApplicationLicenseService(desiredSportContext, true));
            }

            return instanceDictionary[desiredSportContext];
        }
        #endregion
        /// <summary>
        /// this limits the scope of writeline logs
        /// </summary>
        protected override String LicenseType
        {
            get
            {
                // The field is null only while the base constructor is still running, because it
                // is assigned afterwards; log text then carries just the plain type.
                if (currentSportContext == null)
                {
                    return licenseType;
                }
                else
                {
                    // For example "Applications - " followed by the context's SportName, which
                    // keeps log lines for different sports apart.
                    return String.Format("{0} - {1}", licenseType, currentSportContext.SportName);
                }
            }
        }

        #region --- property interface

        /// <summary>
        /// this is a read only property that omits the license validation options
        /// </summary>
        public ApplicationLicenseService.LicensedProductTypes LicensedProducts
        {
            get
            {
                // Returns the cached high bits unchanged. In demo mode this is the whole allowed
                // product mask, and it can also hold bits the constructor's mask never covers.
                return (ApplicationLicenseService.LicensedProductTypes)this.LicensedHighBitValues;
            }
        }
        /// <summary>
        /// this is a read only property that omits the license validation options
        /// </summary>
        public ApplicationLicenseService.LicensedApplicationTypes LicensedApplications
        {	// Get the LowBit values
            get
            {
                // Holds the low bits stored in the license file when fully licensed, or the whole
                // allowed application mask during a demo.
                return (ApplicationLicenseService.LicensedApplicationTypes)this.LicensedLowBitValues;
            }
        }
        
        /// <summary>
        /// You provide only the product key to this method, and it tells you if it is an item that is licensed
        /// in the current installation of this application.
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public Boolean IsProductEnabled(ApplicationLicenseService.LicensedProductTypes product)
        {
            // Soccer refuses PlayTools whatever the license bits say; the test is an equality
            // check on that single flag.
            if (SportContextInstance.Sport.SportType == SportType.Soccer && product == LicensedProductTypes.PlayTools)
            {
                return false;
            }

            // True only when every bit of product is among the cached high bits. With 0x1C00
            // licensed, GameAnalysis (0x1000) passes, but AnyAll (0x3C00) fails because 0x1C00 &
            // 0x3C00 is not 0x3C00. None (0) always passes.
            return DoHighBitsContainValue((Int32)product);
        }

        /// <summary>
        /// You provide only the application key to this method, and it tells you if it is an item that is licensed
        /// in the current installation of this application.
        /// </summary>
        /// <param name="application"></param>
        /// <returns></returns>
        public Boolean IsApplicationEnabled(ApplicationLicenseService.LicensedApplicationTypes application)
        {
            // Same soccer rule as for products, applied to the PlayTools application flag.
            if (SportContextInstance.Sport.SportType == SportType.Soccer && application == LicensedApplicationTypes.PlayTools)
            {
                return false;
            }

            // Checks against the low bits. For lacrosse the allowed mask 0xDF gives 0xDF & 0x20 =
            // 0, so PlayTools is refused even during a demo.
            return DoLowBitsContainValue((Int32)application);
        }
        #endregion
    }
}
