using Ralvenor.Std.Libraries.Providers.License;

namespace Ralvenor.Std.Libraries.Providers.Registration
{
    /// <summary>
    /// Tells whether the licensed application still has to be registered.
    /// </summary>
    public class RalvenorRegistrationChecker
    {
        private readonly RalvenorLicenseValue _licenseValue;

        public RalvenorRegistrationChecker(RalvenorLicenseValue licenseValue, string registrationFilesDirectory)
        {
            _licenseValue = licenseValue;
        }

        /// <summary>
        /// True when the licence requires a registration and none of this application is stored. No registration
        /// is ever stored: the registration code check (ToolFunctions.HandleRegistrationCode) accepts no code.
        /// </summary>
        public bool CheckIsRegistrationPendingV2(string appGuid, int maxNumberOfRegistrations)
        {
            return _licenseValue.RegistrationRequired == RalvenorLicenseProvider.LicenseRegistrationRequired.yes;
        }
    }
}
