/*
 * Licence provider named by [LicenseProvider] on the licensed classes. It reads the licence stored for the
 * licensed type (a file named by the type's GUID) from the program's licence folder and hands it out as a
 * RalvenorLicenseRunTime; without a readable licence it hands out none, so LicenseManager.Validate refuses.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace Ralvenor.Std.Libraries.Providers.License
{
    public class RalvenorLicenseProvider : LicenseProvider
    {
        public const string LicenseFileExtension = ".lic";

        public enum LicenseTypes : byte
        {
            DemoLicense = 0,
            Enduser = 1
        }

        public enum LicenseFunctionalities : byte
        {
            none = 0
        }

        public enum LicenseInternalFeatures : byte
        {
            none = 0
        }

        public enum LicenseHardwareRestrictions : byte
        {
            none = 0,
            COM_Standard = 1,
            Dtu1kDriverWithoutWiunUsb = 2
        }

        public enum LicenseRegistrationRequired : byte
        {
            no = 0,
            yes = 1
        }

        /// <summary>
        /// Folder that holds the licence files; the program hands over its own at its start.
        /// </summary>
        public static string LicenseFilesDirectory { get; set; } = Path.Combine(AppContext.BaseDirectory, "License");

        public static string DateTimeToString(DateTime value)
        {
            return value.ToString("o", CultureInfo.InvariantCulture);
        }

        public static DateTime StringToDateTime(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (context.UsageMode == LicenseUsageMode.Designtime)
            {
                return new RalvenorLicenseDesignTime(type);
            }

            string licenseFile = Path.Combine(LicenseFilesDirectory, type.GUID.ToString().ToUpper() + LicenseFileExtension);
            if (!File.Exists(licenseFile))
            {
                return null;
            }

            try
            {
                RalvenorLicenseValue value = RalvenorLicenseValue.FromStream(new MemoryStream(File.ReadAllBytes(licenseFile)));
                if (value == null)
                {
                    return null;
                }

                if (value.LicType == LicenseTypes.DemoLicense || value.LicType == LicenseTypes.Enduser)
                {
                    int elapsedDays = (int)(DateTime.Today - value.StartDate.Date).TotalDays;
                    value.RemainingValue = elapsedDays < 0 ? -1 : value.ExpirationValue - elapsedDays;
                }

                return new RalvenorLicenseRunTime(value);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
