namespace Ralvenor.Libraries.Helpers.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Ralvenor.Libraries.Helpers.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string EncryptionDecryptionErrorMessage => ResourceManager.GetString("EncryptionDecryptionErrorMessage", Culture);

        internal static string EncryptionTypeErrorMessage => ResourceManager.GetString("EncryptionTypeErrorMessage", Culture);

        internal static string EncryptionStringKeyExceptionMessage => ResourceManager.GetString("EncryptionStringKeyExceptionMessage", Culture);

        internal static string EncryptionStringIVExceptionMessage => ResourceManager.GetString("EncryptionStringIVExceptionMessage", Culture);

        internal static string DecryptionStringCipherExceptionMessage => ResourceManager.GetString("DecryptionStringCipherExceptionMessage", Culture);

        internal static string ConnectionStringClearPassword => ResourceManager.GetString("ConnectionStringClearPassword", Culture);

        internal static string UnlockKeyClearPassword => ResourceManager.GetString("UnlockKeyClearPassword", Culture);

        internal static string MQTT_MULTI_LEVEL_WILCARD => ResourceManager.GetString("MQTT_MULTI_LEVEL_WILCARD", Culture);

        internal static string MQTT_SINGLE_LEVEL_WILCARD => ResourceManager.GetString("MQTT_SINGLE_LEVEL_WILCARD", Culture);

        internal static string Unknown => ResourceManager.GetString("Unknown", Culture);

        internal static string KEY_PREFIX => ResourceManager.GetString("KEY_PREFIX", Culture);

        internal static string KEY_SUFFIX => ResourceManager.GetString("KEY_SUFFIX", Culture);
    }
}
