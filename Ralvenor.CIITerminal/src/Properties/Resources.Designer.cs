namespace Ralvenor.CIITerminal.Properties
{
    /// <summary>
    ///   A strongly-typed resource class for the strings in Resources.resx (German in Resources.de.resx).
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralvenor.CIITerminal.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string TxtDlgRestartAppForLanguage => ResourceManager.GetString("TxtDlgRestartAppForLanguage", Culture);

        public static string TxtEnum0StopBits => ResourceManager.GetString("TxtEnum0StopBits", Culture);

        public static string TxtEnum115200bps => ResourceManager.GetString("TxtEnum115200bps", Culture);

        public static string TxtEnum1200bps => ResourceManager.GetString("TxtEnum1200bps", Culture);

        public static string TxtEnum128000bps => ResourceManager.GetString("TxtEnum128000bps", Culture);

        public static string TxtEnum19200bps => ResourceManager.GetString("TxtEnum19200bps", Culture);

        public static string TxtEnum1StopBits => ResourceManager.GetString("TxtEnum1StopBits", Culture);

        public static string TxtEnum2400bps => ResourceManager.GetString("TxtEnum2400bps", Culture);

        public static string TxtEnum2StopBits => ResourceManager.GetString("TxtEnum2StopBits", Culture);

        public static string TxtEnum300bps => ResourceManager.GetString("TxtEnum300bps", Culture);

        public static string TxtEnum38400bps => ResourceManager.GetString("TxtEnum38400bps", Culture);

        public static string TxtEnum4800bps => ResourceManager.GetString("TxtEnum4800bps", Culture);

        public static string TxtEnum57600bps => ResourceManager.GetString("TxtEnum57600bps", Culture);

        public static string TxtEnum600bps => ResourceManager.GetString("TxtEnum600bps", Culture);

        public static string TxtEnum7DataBits => ResourceManager.GetString("TxtEnum7DataBits", Culture);

        public static string TxtEnum8DataBits => ResourceManager.GetString("TxtEnum8DataBits", Culture);

        public static string TxtEnum9600bps => ResourceManager.GetString("TxtEnum9600bps", Culture);

        public static string TxtEnumAuthCheckFailed => ResourceManager.GetString("TxtEnumAuthCheckFailed", Culture);

        public static string TxtEnumAuthCheckPassed => ResourceManager.GetString("TxtEnumAuthCheckPassed", Culture);

        public static string TxtEnumAuthDisabled => ResourceManager.GetString("TxtEnumAuthDisabled", Culture);

        public static string TxtEnumAuthenticationAndEncryption => ResourceManager.GetString("TxtEnumAuthenticationAndEncryption", Culture);

        public static string TxtEnumAuthenticationOnly => ResourceManager.GetString("TxtEnumAuthenticationOnly", Culture);

        public static string TxtEnumCiiUndef => ResourceManager.GetString("TxtEnumCiiUndef", Culture);

        public static string TxtEnumConsumerInfo1 => ResourceManager.GetString("TxtEnumConsumerInfo1", Culture);

        public static string TxtEnumConsumerInfo2 => ResourceManager.GetString("TxtEnumConsumerInfo2", Culture);

        public static string TxtEnumConsumerInfo3 => ResourceManager.GetString("TxtEnumConsumerInfo3", Culture);

        public static string TxtEnumConsumerInfo4 => ResourceManager.GetString("TxtEnumConsumerInfo4", Culture);

        public static string TxtEnumConsumerMessage => ResourceManager.GetString("TxtEnumConsumerMessage", Culture);

        public static string TxtEnumEncryptionOnly => ResourceManager.GetString("TxtEnumEncryptionOnly", Culture);

        public static string TxtEnumNoCiphering => ResourceManager.GetString("TxtEnumNoCiphering", Culture);

        public static string TxtEnumParityEven => ResourceManager.GetString("TxtEnumParityEven", Culture);

        public static string TxtEnumParityNone => ResourceManager.GetString("TxtEnumParityNone", Culture);

        public static string TxtEnumParityOdd => ResourceManager.GetString("TxtEnumParityOdd", Culture);

        public static string TxtErrorLanguageMissing => ResourceManager.GetString("TxtErrorLanguageMissing", Culture);

        public static string TxtErrorLoadingJsonSettings => ResourceManager.GetString("TxtErrorLoadingJsonSettings", Culture);

        public static string TxtErrorNoValidComPortSelected => ResourceManager.GetString("TxtErrorNoValidComPortSelected", Culture);

        public static string TxtHomeConnectErrorCannotStartReading => ResourceManager.GetString("TxtHomeConnectErrorCannotStartReading", Culture);

        public static string TxtHomeConnectErrorStoppingReading => ResourceManager.GetString("TxtHomeConnectErrorStoppingReading", Culture);

        public static string TxtHomeSubMenuConnect => ResourceManager.GetString("TxtHomeSubMenuConnect", Culture);

        public static string TxtHomeSubMenuDatalogger => ResourceManager.GetString("TxtHomeSubMenuDatalogger", Culture);

        public static string TxtLanguageEnglish => ResourceManager.GetString("TxtLanguageEnglish", Culture);

        public static string TxtLanguageGerman => ResourceManager.GetString("TxtLanguageGerman", Culture);

        public static string TxtLicensedFor => ResourceManager.GetString("TxtLicensedFor", Culture);

        public static string TxtSerialDeviceUnknow => ResourceManager.GetString("TxtSerialDeviceUnknow", Culture);

        public static string TxtSnackbarUpdateAvailableRun => ResourceManager.GetString("TxtSnackbarUpdateAvailableRun", Culture);

        public static string TxtSnackbarUpdateAvailableText => ResourceManager.GetString("TxtSnackbarUpdateAvailableText", Culture);

        public static string TxtSubMenuGuiSettings => ResourceManager.GetString("TxtSubMenuGuiSettings", Culture);

        public static string TxtTitleAboutView => ResourceManager.GetString("TxtTitleAboutView", Culture);

        public static string TxtTitleHomeView => ResourceManager.GetString("TxtTitleHomeView", Culture);

        public static string TxtTitleLogView => ResourceManager.GetString("TxtTitleLogView", Culture);

        public static string TxtTitleSettingsView => ResourceManager.GetString("TxtTitleSettingsView", Culture);

        public static string TxtValidatorNotHexEncryptionKey => ResourceManager.GetString("TxtValidatorNotHexEncryptionKey", Culture);
    }
}
