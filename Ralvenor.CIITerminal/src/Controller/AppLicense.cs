/*
 * Keeps one lazily created license holder for the application, validates the license through the
 * .NET LicenseManager with the provider attached to the class, and checks for pending file-based
 * registration. CheckIsRegistrationPending reads the License property that CheckLicense stores, so
 * CheckLicense runs first. A demo license is rejected once its remaining value drops below zero.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Ralvenor.Std.Libraries.Providers.License;
using NLog;
using Ralvenor.Std.Libraries.Providers.Registration;

namespace Ralvenor.CIITerminal.Controller
{
    /// <summary>
    /// This GUID, upper-cased, is the key passed to the registration check in
    /// CheckIsRegistrationPending.
    /// </summary>
    [Guid("AD91F6C9-298F-42FA-9C0A-D55AC4DE225F")]
    [LicenseProvider(typeof(RalvenorLicenseProvider))]
    public class AppLicense
    {
        private static AppLicense _instance = null;
        private static readonly object _lockobj = new object();
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public static AppLicense Instance
        {
            get
            {
                // The lock makes creation and return atomic, so concurrent first callers still
                // share one instance.
                lock (_lockobj)
                {
                    if (_instance == null)
                        _instance = new AppLicense();

                    return _instance;
                }
            }
        }

        public RalvenorLicenseRunTime License { get; private set; }

        private AppLicense()
        {
        }

        public bool CheckLicense()
        {
            // The result is stored before the null check, so a failed validation leaves License
            // null.
            License = (RalvenorLicenseRunTime)LicenseManager.Validate(typeof(AppLicense), this);
            if (License == null)
            {
                _logger.Warn("LicenseManger validate returned no valid license");
                return false;
            }

            if (License.LicenseValue.LicType == RalvenorLicenseProvider.LicenseTypes.DemoLicense)
            {
                string licInfoMsg = string.Format("This is a fully featured trial version.\nNo features have been disabled. The only limitation is that the application will expire after {0} days.\nAfter this time you have to purchase a valid license from RALVENOR Engineering AG.", License.LicenseValue.ExpirationValue);

                // Only a negative remaining value fails. Zero still passes, so the last day counts
                // as valid.
                if (License.LicenseValue.RemainingValue < 0)
                {
                    _logger.Warn("Expired license!");
                    return false;
                }
            }

            return true;
        }

        public bool CheckIsRegistrationPending()
        {
            // check if file based registration is pending
            RalvenorRegistrationChecker registrationChecker = new RalvenorRegistrationChecker(License.LicenseValue, GetRegistrationFilesDirectory());
            // The GUID string is upper-cased, so the key does not depend on how the runtime
            // formats the GUID text.
            return registrationChecker.CheckIsRegistrationPendingV2(typeof(AppLicense).GUID.ToString().ToUpper(), License.LicenseValue.MaxNumberOfRegistrations);
        }

        public static string GetRegistrationFilesDirectory()
        {
            return AppDirectory.Instance.GetApplicationDirectory(@"Registration", false);
        }
    }
}
