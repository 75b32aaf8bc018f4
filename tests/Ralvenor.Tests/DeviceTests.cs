/*
 * Runs complete frames built by CiiFrames through DriverTests.Simulate and the decoder into
 * CiiMessage, then checks the device constructor, push decoding, CSV logging and the profile
 * catalog. xUnit builds a new instance for each test, so each test gets its own temp folder, which
 * Dispose removes. Tests that touch ProfileCatalog first Load a profiles.json inside that folder,
 * so the shared instance points at this test's file.
 */
using System;
using System.IO;
using System.Linq;
using CsvFileLogging;
using Ralvenor.Devices.CII;
using Ralvenor.Devices.CII.Dlms;
using Ralvenor.Devices.CII.Dlms.Obis.Model;
using Ralvenor.Devices.CII.FileLog.Model;
using Ralvenor.Devices.CII.Model;
using Ralvenor.Drivers.CII.Helpers;
using Xunit;

namespace Ralvenor.Tests
{
    // ProfileCatalog is process-wide, and receiving frames shares the driver's checksum mode.
    [Collection("Driver")]
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps folders apart between tests and between runs.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ralvenor-device-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Some tests never create the folder, so it is checked before the delete.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private static CiiMessage Receive(byte[] apdu)
        {
            // Wraps the APDU in one HDLC frame with the LLC header and a valid checksum, then
            // asserts that both receiving and decoding pass before the push setup data is read.
            var receiver = DriverTests.Simulate(false, CiiFrames.Hdlc(apdu));
            Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
            Assert.Equal(DecodeResultType.PassedFullMessage, receiver.DecodeMessage());
            var message = new CiiMessage();
            message.DecodePushSetupData(receiver.CurrentMessage);
            return message;
        }

        [Fact]
        public void DeviceRefusesWithoutLicense()
        {
            // The folder is never created in this test; it passes only if constructing DeviceCII
            // throws ApplicationException.
            var settings = new DeviceSettingsModel { LogSettings = new FileLogSettings { FilePath = folder }, DataProfilesPath = Path.Combine(folder, "profiles.json") };
            Assert.Throws<ApplicationException>(() => new DeviceCII(settings));
        }

        [Fact]
        public void ConsumerInformationPushBecomesCiiMessage()
        {
            var message = Receive(CiiFrames.ConsumerInformationPush(1234));

            // Expects the push object list to be recognised as push setup data: its first entry
            // names the push object, and the other two describe the payload values that follow.
            Assert.Equal(PushTypes.ConsumerInformation1, message.PushType);
            Assert.Equal("0-8:25.9.0", message.PushLogicalName.ObisString);
            Assert.True(message.IsPushSetupListDecoded && message.IsPayloadListDecoded);
            Assert.Equal(new[] { "Device ID 1", "Active energy import (+A) total" }, message.PayloadList.Select(p => p.Obis.Description));
            // The energy is shown with its unit, so the raw 1234 becomes "1234 Wh".
            Assert.Equal(new[] { "SN123", "1234 Wh" }, message.PayloadList.Select(p => p.DlmsValue.GetValueAsString()));
            // The profile is chosen by the datatypes of the payload, not by its values.
            Assert.Equal(FingerprintOf(message), message.DataProfile.Fingerprint.DlmsDatatypesString);
        }

        private static string FingerprintOf(CiiMessage message)
        {
            // With two payload entries of datatypes X and Y this gives "DLMS datatypes: X|Y|",
            // with a separator after the last entry.
            return "DLMS datatypes: " + string.Join("|", message.PayloadList.Select(p => p.DlmsValue.GetDatatypeString())) + "|";
        }

        [Fact]
        public void PushWithoutObjectListKeepsValuesWithUnknownObis()
        {
            // Without a push object list, all three structure elements, the OBIS octet-string
            // included, land in the payload and none is matched to an OBIS.
            var message = Receive(CiiFrames.DataNotification(77, withDateTime: false));

            Assert.Equal(PushTypes.Undef, message.PushType);
            Assert.False(message.IsPushSetupListDecoded);
            Assert.Equal(3, message.PayloadList.Count);
            Assert.All(message.PayloadList, p => Assert.Equal("OBIS code unknown", p.Obis.Description));
        }

        [Fact]
        public void CsvFileLoggerWritesHeaderOnceAndRotatesAtMaxSize()
        {
            // DirectoryInfo.FullName is the folder itself, created on the way so the catalog and
            // the logger can write into it.
            string profiles = Path.Combine(Directory.CreateDirectory(folder).FullName, "profiles.json");
            ProfileCatalog.Instance.Load(profiles);
            var logger = new CsvFileLogger(new FileLogSettings { IsEnabled = true, FilePath = folder, MaxFileSizeMB = 1 });
            var first = Receive(CiiFrames.ConsumerInformationPush(1));
            logger.Write(first);
            // Writing a message is expected to store the profile, with its CSV file name, in
            // profiles.json.
            Assert.Contains(first.DataProfile.CsvProfile.CsvFileName, File.ReadAllText(profiles));
            logger.Write(Receive(CiiFrames.ConsumerInformationPush(2)));

            string file = Path.Combine(folder, first.DataProfile.CsvProfile.CsvFileName);
            Assert.Matches(@"^CII-Data_ConsumerInformation1_\d+_\.csv$", Path.GetFileName(file));
            var lines = File.ReadAllLines(file);
            // One header line and one row for each of the two writes.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("Receive timestamp;Push type;Push logical name;Authentication check;", lines[0]);
            // The row ends with the device ID and energy of the second push and a trailing
            // separator.
            Assert.EndsWith(";ConsumerInformation1;0-8:25.9.0;AuthDisabled;SN123;2 Wh;", lines[2]);

            // With a 0 MB limit the existing file is already too big, so the next write is
            // expected to rotate.
            logger.Settings.MaxFileSizeMB = 0;
            logger.Write(Receive(CiiFrames.ConsumerInformationPush(3)));
            // After rotation the file under the same name starts again with the header and only
            // the third row.
            Assert.Equal(2, File.ReadAllLines(file).Length);
            // The pattern needs one more underscore-separated part than the live file's name has,
            // so the single match is the rotated file holding the two earlier rows.
            Assert.Single(Directory.GetFiles(folder, "CII-Data_ConsumerInformation1_*_*_.csv"));
        }

        [Fact]
        public void ProfileCatalogKeepsProfilesByFingerprintAcrossSaveAndLoad()
        {
            string path = Path.Combine(Directory.CreateDirectory(folder).FullName, "profiles.json");
            var catalog = ProfileCatalog.Instance;
            catalog.Load(path);
            // Profiles are keyed by push type and fingerprint; asking again with the same pair
            // gives the same instance.
            var first = catalog.GetOrCreateProfile(PushTypes.ConsumerInformation2, "fingerprint A");
            first.CsvProfile = new Ralvenor.Devices.CII.DataProfile.Model.CsvExport(PushTypes.ConsumerInformation2);
            var other = catalog.GetOrCreateProfile(PushTypes.ConsumerInformation2, "fingerprint B");
            other.CsvProfile = new Ralvenor.Devices.CII.DataProfile.Model.CsvExport(PushTypes.ConsumerInformation2);

            Assert.Same(first, catalog.GetOrCreateProfile(PushTypes.ConsumerInformation2, "fingerprint A"));
            Assert.NotEqual(first.Guid, other.Guid);
            // The second CsvExport, created after the first, is expected to get an identifier
            // exactly 10 higher.
            Assert.Equal(first.CsvProfile.UniqueIdentifier + 10, other.CsvProfile.UniqueIdentifier);

            catalog.Save();
            // Reloading from the file replaces the instances in memory, so the same key then gives
            // a new object carrying the saved Guid and CSV file name.
            catalog.Load(path);
            var loaded = catalog.GetOrCreateProfile(PushTypes.ConsumerInformation2, "fingerprint B");
            Assert.NotSame(other, loaded);
            Assert.Equal(other.Guid, loaded.Guid);
            Assert.Equal(other.CsvProfile.CsvFileName, loaded.CsvProfile.CsvFileName);
        }
    }
}
