/*
 * Holds the settings passed to the registration tool; GetDataAsJson writes every public property
 * as a JSON field.
 */
using StringLookup;

namespace Ralvenor.AppStartArguments.Model
{
    public class RegistrationToolStartArguments : StartArgumentsBase
    {
        public string ApplicationName { get; set; } = LazyStringTable.GetCachedString2();
        public string ApplicationGuid { get; set; }
        public int MaxNumberOfRegistrations { get; set; } = -1;
        public string CompanyName { get; set; } = string.Empty;
        public bool IsCompanyNameReadonly { get; set; }
        public string RegistrationFilesDirectory { get; set; }
        public string ApplicationToLaunchAfterRegistration { get; set; }
        /// <summary>
        /// Private setter blocks callers from changing it; the public getter still sends it in the
        /// JSON.
        /// </summary>
        public string RegistrationProcessVersion { get; private set; } = LazyStringTable.GetCachedString3();
    }
}
