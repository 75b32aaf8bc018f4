/*
 * Decides whether the driver may run. LicenseGuard is a process-wide singleton holding flags that
 * separate calls fill in. ValidateLicense asks the .NET LicenseManager for a license and records
 * whether it is restricted to certain interfaces. VerifyKey checks a decrypted unlock key and the
 * entry application against an allowed list. ApplyInterfaceCheck has InterfaceScanner list
 * attached FTD2XX devices with an accepted serial prefix, resolve their COM ports, and record
 * whether a given port is among them. IsRalvenorOnlyUnmatched combines the restriction flag from
 * ValidateLicense with the match flag from ApplyInterfaceCheck, so both must have run first.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using StringData;
using Ralvenor.Drivers;
using Ralvenor.Drivers.CII;
using Ralvenor.Drivers.CII.Licensing.RalvenorInterfaceCheck;
using Ralvenor.Drivers.CII.Properties;
using Ralvenor.Libraries.Helpers;
using Ralvenor.Std.Libraries.Providers.License;

namespace Core
{
    /// <summary>
    ///     An license class for managing provided licenses.
    /// </summary>
    [Guid("3CE49159-5ECC-415B-8947-09B165C64550")]
    [LicenseProvider(typeof(RalvenorLicenseProvider))]
    internal class LicenseGuard
    {
        #region private types
        /// <summary>
        ///     Singleton instance.
        /// </summary>
        private static LicenseGuard _singletonInstance = null;

        /// <summary>
        ///     Singleton creation sync object.
        /// </summary>
        private static readonly object LicenseManagerCreationSync = new object();

        /// <summary>
        ///     The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region private fields

        /// <summary>
        /// Prefix for log event ids, joined with a numeric code as "DrvLIC_&lt;code&gt;".
        /// </summary>
        private const string CLogPrefix = "DrvLIC";

        private RalvenorLicenseRunTime _licenseRunTime;
        private bool _licenseValid;
        /// <summary>
        /// True only when the license's hardware restriction is the one enum value tested in
        /// CheckHardwareRestrictions.
        /// </summary>
        private bool _licFtdiRestricted;
        /// <summary>
        /// Holds whether the COM port given to ApplyInterfaceCheck was found among the scanned
        /// interfaces.
        /// </summary>
        private bool _licFtdiInvalidForUsage;
        /// <summary>
        /// Holds the combined result of VerifyKey. It stays false until VerifyKey succeeds.
        /// </summary>
        private bool _licBroadSb;
        #endregion

        public const int MaxAttempts = 10;

        #region default implementations
        /// <summary>
        ///     Singleton access to the license guard.
        /// </summary>
        /// <returns>Singleton instance.</returns>
        internal static LicenseGuard GetInstance()
        {
            // Every call takes the lock, so concurrent first calls still create only one instance.
            lock (LicenseManagerCreationSync)
            {
                if (_singletonInstance == null)
                {
                    _singletonInstance = new LicenseGuard();
                }

                return _singletonInstance;
            }
        }

        internal RalvenorLicenseRunTime GetLicenseRunTime()
        {
            return _licenseRunTime;
        }

        private void SetLicenseRunTime(RalvenorLicenseRunTime value)
        {
            _licenseRunTime = value;
        }

        internal bool IsLicenseValid()
        {
            return _licenseValid;
        }

        private void SetLicenseValid(bool value)
        {
            _licenseValid = value;
        }

        internal bool IsRalvenorInterfacesOnly()
        {
            return _licFtdiRestricted;
        }

        private void SetRalvenorInterfacesOnly(bool value)
        {
            _licFtdiRestricted = value;
        }

        internal bool IsInterfaceMatched()
        {
            return _licFtdiInvalidForUsage;
        }

        private void SetInterfaceMatched(bool value)
        {
            _licFtdiInvalidForUsage = value;
        }

        internal bool IsKeyValid()
        {
            return _licBroadSb;
        }

        private void SetKeyValid(bool value)
        {
            _licBroadSb = value;
        }
        #endregion

        #region Private Limitation methods

        /// <summary>
        ///     Applications (assembly name and company) the key is accepted for.
        /// </summary>
        private readonly List<(string assembly, string publisher)> _allowedPublishers = new List<(string assembly, string publisher)>
        {
             (Resources.UsbBroadSend, Resources.UsbBroadSend),
             (Resources.UsbBroadSendWB24B48, Resources.UsbBroadSend)
        };

        #endregion

        #region Private



        #region Constructor

        /// <summary>
        /// Private so instances come only from GetInstance. The instance is also passed to
        /// LicenseManager.Validate.
        /// </summary>
        private LicenseGuard()
        {
            /// Do nothing
        }

        #endregion

        /// <summary>
        ///     Gets the license details.
        /// </summary>
        /// <returns>False if not all requirements are matched, else true.</returns>
        internal bool ValidateLicense()
        {
            // CheckLicenseManager must run first because CheckHardwareRestrictions reads the
            // runtime license it stores. Any exception from either step is logged at Error level
            // and clears validity. A restriction flag already set by then is kept.
            try
            {
                SetLicenseValid(CheckLicenseManager()); /// checks for a valid license maintained by the licensing manager.
                          // Diese Methode "validiert" die Lizenz um sie darauffolgend abzufragen.
                CheckHardwareRestrictions();
            }
            catch (Exception ex)
            {
                Logger.Write(LogLevel.Error, ex.Message, $"{CLogPrefix}_{(int)RetVal.LOADING.DRV.LIC_INVALID_EXCEPTION}", ExtensionMethods.LogDirectionType.None);
                SetLicenseValid(false);
            }

            // Returns the stored flag, so later IsLicenseValid calls see the same answer.
            return IsLicenseValid();
        }


        /// <summary>
        ///     Checks the license information.
        /// </summary>
        /// <param name="encodedKeyString">The encoded key string.</param>
        internal void VerifyKey(string encodedKeyString)
        {
            try
            {
                // Decrypts with the unlock-key target and compares the result case-sensitively
                // with the key string obtained from the DriverCII type. A decryption failure lands
                // in the catch below.
                bool valid = EncryptionHelper.DecryptString(encodedKeyString, EcryptionTargetType.UnlockKeyPassword).Equals(typeof(DriverCII).GetKeyString());
                // Both checks run before combining, so the application check runs even when the
                // key does not match.
                bool isAllowedApplication = IsAllowedApplication();

                SetKeyValid(valid && isAllowedApplication);
            }
            catch (Exception)
            {
                // Any failure delays the caller by one second before the flag is cleared.
                Thread.Sleep(1000);
                SetKeyValid(false);
            }
        }

        /// <summary>
        ///     Checks the valid status.
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        internal void EnsureKeyValid()
        {
            // Throws if VerifyKey has never run, because the flag starts false.
            if (!IsKeyValid())
            {
                throw new ApplicationException(Resources.TxtErrorLicWU);
            }
        }



        /// <summary>
        /// Checks license for FTDI interfaces.
        /// </summary>
        /// <param name="comPort"></param>
        internal void ApplyInterfaceCheck(string comPort)
        {
            try
            {
                // Rescans on every call, replacing the previous device list.
                InterfaceScanner.ScanInterfaces();
                // Exact comparison against the resolved port strings. An interface whose port
                // could not be resolved keeps the not-found text and matches only that text.
                SetInterfaceMatched(InterfaceScanner.HasInterface(comPort)); /// Check if interface is not foreign (another project or whatever...)
            }
            catch (Exception)
            {
                // A scan failure counts as no match. Under a restricted license,
                // IsRalvenorOnlyUnmatched then returns true.
                SetInterfaceMatched(false);
            }
        }


        internal bool IsRalvenorOnlyUnmatched()
        {
            // True only for a restricted license whose port was not matched. An unrestricted
            // license always yields false.
            return IsRalvenorInterfacesOnly() && !IsInterfaceMatched();
        }

        #endregion

        /// <summary>
        /// Validates license provided by vendor on License Manager.
        /// </summary>
        /// <returns></returns>
        private bool CheckLicenseManager()
        {
            // Validate uses the provider named in the LicenseProvider attribute, and the result is
            // cast to the provider's runtime type.
            SetLicenseRunTime((RalvenorLicenseRunTime)LicenseManager.Validate(typeof(LicenseGuard), this));

            if (GetLicenseRunTime() == null)
            {
                Logger.Warn(Resources.TxtErrorLicManagerNoLicenseFound);
                return false;
            }

            // Only Enduser licenses are checked for expiry. Every other license type is accepted
            // once a license exists.
            if (GetLicenseRunTime().LicenseValue.LicType == RalvenorLicenseProvider.LicenseTypes.Enduser)
            {
                string msg = string.Format(Resources.TxtInfoLicEnduser, GetLicenseRunTime().LicenseValue.ExpirationValue);

                // A remaining value of 0 still counts as valid. A value of -1 logs an expiry
                // warning and returns false.
                if (GetLicenseRunTime().LicenseValue.RemainingValue >= 0)
                {
                    return true;
                }
                else
                {
                    Logger.Warn(Resources.TxtErrorLicenseExpired);
                    return false;
                }
            }

            return true;
        }

        private void CheckHardwareRestrictions()
        {
            // Any other restriction value clears the flag, so a re-validation can lift the
            // restriction.
            SetRalvenorInterfacesOnly(GetLicenseRunTime().LicenseValue.HardwareRestrictions == RalvenorLicenseProvider.LicenseHardwareRestrictions.Dtu1kDriverWithoutWiunUsb);

            if (IsRalvenorInterfacesOnly())
            {
                Logger.Info(Resources.TxtLicenseWithRalvenorInterfacesOnly);
            }
        }

        /// <summary>
        /// Checks if the entry application matches an allowed assembly name and vendor.
        /// </summary>
        /// <returns></returns>
        private bool IsAllowedApplication()
        {
            string appName = string.Empty;
            string appCompany = string.Empty;

            Assembly asm = Assembly.GetEntryAssembly();
            appName = asm.GetName().Name;
            var att = asm.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            // Without a company attribute the company stays empty and matches only an allowed row
            // whose publisher is also empty.
            if (att.Length > 0)
            {
                appCompany = ((AssemblyCompanyAttribute)att[0]).Company;
            }

            // Case-insensitive via ToUpper on both sides. Name and company must match the same
            // row: an entry assembly named like the second list entry, with the company of the
            // first entry, is accepted.
            return _allowedPublishers.Count(row => row.assembly.ToUpper().Equals(appName.ToUpper()) &&
                                                row.publisher.ToUpper().Equals(appCompany.ToUpper())) > 0;
        }
    }

    /// <summary>
    /// Helper tasks for license restriction.
    /// </summary>
    internal static class InterfaceScanner
    {
        /// <summary>
        /// Null until the first ScanInterfaces call, and shared by all callers without locking.
        /// HasInterface depends on a prior scan.
        /// </summary>
        private static List<RalvenorInterfaceModel> _devices;

        /// <summary>
        /// A device qualifies when its serial number starts with any entry here.
        /// </summary>
        private static List<string> ValidSerials = new List<string> { StringTable.DecodedString95() };

        internal static List<RalvenorInterfaceModel> GetInterfaces()
        {
            return _devices;
        }

        private static void SetInterfaces(List<RalvenorInterfaceModel> value)
        {
            _devices = value;
        }


        /// <summary>
        /// Checks whether an interface with the given COM port was found.
        /// </summary>
        /// <param name="comPort"></param>
        /// <returns></returns>
        internal static bool HasInterface(string comPort)
        {
            // Case-sensitive exact match on ComPort. Returns true if at least one device matches.
            return GetInterfaces().FirstOrDefault(row => row.ComPort.Equals(comPort)) != null;
        }

        /// <summary>
        /// Collects the attached interfaces with valid serial numbers.
        /// </summary>
        internal static void ScanInterfaces()
        {
            // A fresh list on each scan drops devices that are no longer attached.
            SetInterfaces(new List<RalvenorInterfaceModel>());
            // Tries to load the native library if needed. If it still isn't loaded, the list stays
            // empty and every HasInterface call returns false.
            if (!DriverFTD2XXDynWrapper.IsLibraryLoaded)
            {
                DriverFTD2XXDynWrapper.TryLoadLibrary();
            }

            if (DriverFTD2XXDynWrapper.IsLibraryLoaded)
            {
                // Refreshes the native device list before enumerating it.
                DriverFTD2XXDynWrapper.ReloadDeviceInfoList();

                foreach (var device in DriverFTD2XXDynWrapper.DeviceInfoList)
                {
                    string serialNumber = device.SerialNumber;

                    foreach (string validSerial in ValidSerials)
                    {
                        // Each matching prefix adds an entry, so a serial matching two prefixes
                        // would appear twice. The current list has one prefix.
                        if (serialNumber.StartsWith(validSerial))
                        {
                            // Starts with the not-found text as the port, which stays if
                            // resolution fails.
                            var devicex = new RalvenorInterfaceModel { SerialNumber = device.SerialNumber, Description = device.Description, ComPort = Resources.TxtComPortNotFound };
                            GetInterfaces().Add(devicex);
                            // Added before resolving, so the device stays listed even when its
                            // port cannot be read.
                            ResolveComPort(devicex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the COM port of the interface.
        /// </summary>
        /// <param name="value"></param>
        private static void ResolveComPort(RalvenorInterfaceModel value)
        {
            IntPtr ftHandle = IntPtr.Zero;
            try
            {
                // Opens the device by serial number to query its COM port number. Any failure here
                // is swallowed and the placeholder port kept.
                ftHandle = DriverFTD2XXDynWrapper.OpenEx(1, value.SerialNumber);
                var comPortNumber = DriverFTD2XXDynWrapper.GetComPortNumber(ftHandle);
                var comPort = comPortNumber.ToString();
                // The port becomes the configured prefix followed by the number; for example,
                // number 5 gives the prefix plus "5".
                value.ComPort = Resources.TxtComPortPerfix + comPort;
            }
            catch (Exception)
            { }
            finally
            {
                // The handle is closed only if it was opened. Close errors are swallowed so the
                // scan continues with the next device.
                try
                {
                    if (ftHandle != IntPtr.Zero)
                    {
                        DriverFTD2XXDynWrapper.Close(ftHandle);
                    }
                }
                catch (Exception)
                { }
            }
        }
    }
}
