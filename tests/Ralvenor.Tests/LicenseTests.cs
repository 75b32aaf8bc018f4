/*
 * Covers licence checking and registration helpers. It checks that LicenseManager.Validate refuses
 * a type tied to RalvenorLicenseProvider when no valid licence file exists, that
 * RalvenorLicenseValue survives ToStream and FromStream for each protocol version, when
 * RalvenorRegistrationChecker reports a pending registration, and how ToolFunctions stores and
 * finds request data. Each test works in its own temp directory, but LicenseFilesDirectory is
 * static and stays set for the rest of the process.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Ralvenor.Std.Libraries.Providers.License;
using Ralvenor.Std.Libraries.Providers.Registration;
using Ralvenor.Std.Libraries.Providers.Registration.Model;
using Ralvenor.Std.Libraries.Providers.Registration.Utils;
using Xunit;

namespace Ralvenor.Tests
{
    /// <summary>
    /// The fixed GUID names the licence file that the provider looks for, and the LicenseProvider
    /// attribute makes LicenseManager.Validate ask RalvenorLicenseProvider.
    /// </summary>
    [Guid("0B1C2D3E-4F50-4617-8293-A4B5C6D7E8F9")]
    [LicenseProvider(typeof(RalvenorLicenseProvider))]
    public class LicensedByTest
    {
    }

    public class LicenseTests
    {
        [Fact]
        public void LicenseCheckRefusesWithoutAStoredLicence()
        {
            string folder = Directory.CreateTempSubdirectory("ralvenor-lic").FullName;
            // Static setting: every later validation in the process reads licences from this
            // folder.
            RalvenorLicenseProvider.LicenseFilesDirectory = folder;

            // An empty folder means no licence, so validation throws LicenseException.
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(LicensedByTest), new LicensedByTest()));

            // an unreadable file under the type's name is no licence either
            File.WriteAllText(Path.Combine(folder, typeof(LicensedByTest).GUID.ToString().ToUpper() + RalvenorLicenseProvider.LicenseFileExtension), "not a licence");
            // The file name is the type's upper-case GUID plus LicenseFileExtension, exactly what
            // the provider looks up, yet content it cannot read still yields LicenseException.
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(LicensedByTest), new LicensedByTest()));
        }

        [Theory]
        [InlineData(RalvenorLicenseValue.CONST_PROTOCOL_VERSION_V002)]
        [InlineData(RalvenorLicenseValue.CONST_PROTOCOL_VERSION_V001)]
        [InlineData(RalvenorLicenseValue.CONST_PROTOCOL_VERSION_DEPRECIATED)]
        public void LicenceValueReadsBackFromItsStream(string protocolVersion)
        {
            var value = new RalvenorLicenseValue
            {
                LicType = RalvenorLicenseProvider.LicenseTypes.Enduser,
                LicVersion = 3,
                Product = "CII Terminal",
                Guid = "AD91F6C9-298F-42FA-9C0A-D55AC4DE225F",
                Version = "2.1",
                Company = "Meter Works",
                ExpirationValue = 30,
                RemainingValue = 12,
                StartDate = new DateTime(2026, 3, 4, 5, 6, 7),
                LastDate = new DateTime(2026, 4, 5, 6, 7, 8),
                HardwareRestrictions = RalvenorLicenseProvider.LicenseHardwareRestrictions.Dtu1kDriverWithoutWiunUsb,
                RegistrationRequired = RalvenorLicenseProvider.LicenseRegistrationRequired.yes,
                ProtocolVersion = protocolVersion
            };

            // Round trip through ToStream and FromStream; each field below must come back
            // unchanged.
            var read = RalvenorLicenseValue.FromStream(RalvenorLicenseValue.ToStream(value));

            Assert.Equal(protocolVersion, read.ProtocolVersion);
            Assert.Equal(value.Product, read.Product);
            Assert.Equal(value.Guid, read.Guid);
            Assert.Equal(value.Company, read.Company);
            Assert.Equal(value.LicType, read.LicType);
            Assert.Equal(3, read.LicVersion);
            Assert.Equal(30, read.ExpirationValue);
            Assert.Equal(12, read.RemainingValue);
            Assert.Equal(value.StartDate, read.StartDate);
            Assert.Equal(value.LastDate, read.LastDate);
            // Every version except the deprecated one carries hardware restrictions and the
            // registration flag; a deprecated stream reads back as none and no.
            bool hasV002Content = protocolVersion != RalvenorLicenseValue.CONST_PROTOCOL_VERSION_DEPRECIATED;
            Assert.Equal(hasV002Content ? value.HardwareRestrictions : RalvenorLicenseProvider.LicenseHardwareRestrictions.none, read.HardwareRestrictions);
            Assert.Equal(hasV002Content ? value.RegistrationRequired : RalvenorLicenseProvider.LicenseRegistrationRequired.no, read.RegistrationRequired);
        }

        [Fact]
        public void RegistrationIsPendingOnlyWhenTheLicenceRequiresIt()
        {
            string folder = Directory.CreateTempSubdirectory("ralvenor-reg").FullName;
            // The two licence values differ only in RegistrationRequired; notRequired keeps the
            // default.
            var required = new RalvenorLicenseValue { RegistrationRequired = RalvenorLicenseProvider.LicenseRegistrationRequired.yes };
            var notRequired = new RalvenorLicenseValue();

            // With an empty folder and registration required, a registration is pending; without
            // the requirement it never is.
            Assert.True(new RalvenorRegistrationChecker(required, folder).CheckIsRegistrationPendingV2("AD91F6C9-298F-42FA-9C0A-D55AC4DE225F", 2));
            Assert.False(new RalvenorRegistrationChecker(notRequired, folder).CheckIsRegistrationPendingV2("AD91F6C9-298F-42FA-9C0A-D55AC4DE225F", 2));
        }

        [Fact]
        public void SavedRequestParametersAreFoundAgainAndNoRegistrationCodeIsAccepted()
        {
            // The Registration subfolder does not exist yet, so the first scan and lookup must
            // cope with a missing folder.
            var tools = new ToolFunctions(Path.Combine(Directory.CreateTempSubdirectory("ralvenor-reg").FullName, "Registration"));
            // Before anything is saved, the scan finds nothing and GetUserRegistrationData returns
            // null.
            Assert.False(tools.ScanSystemFoldersForRegistrationData());
            Assert.Null(tools.GetUserRegistrationData());

            tools.SaveLastRequestParameters(new RalvenorRegistrationData { Company = "Meter Works", Lastname = "Muster", Email = "a@b.example" }, "AD91F6C9", 2);

            // After SaveLastRequestParameters, the scan finds the data and GetUserRegistrationData
            // returns the saved company and email.
            Assert.True(tools.ScanSystemFoldersForRegistrationData());
            var data = tools.GetUserRegistrationData();
            Assert.Equal("Meter Works", data.Company);
            Assert.Equal("a@b.example", data.Email);
            // For the same product id, the request code equals the machine fingerprint.
            Assert.Equal(tools.GetMachineFingerprint("AD91F6C9"), tools.GetRequestCode("AD91F6C9"));
            // An arbitrary registration code is rejected.
            Assert.False(tools.HandleRegistrationCode(123456789012L, "AD91F6C9", 2));
        }
    }
}
