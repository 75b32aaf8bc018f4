/*
 * Checks that CIITerminalSettingsHandler saves and loads settings unchanged, that it migrates the
 * older flat layout into a single meter entry, and that ConnectBySerialModel and EncryptionModel
 * derive their values correctly. The handler is reached through the singleton Instance, and each
 * test first points it at a new temp file with Init.
 */
using System.IO;
using System.IO.Ports;
using Newtonsoft.Json;
using Ralvenor.Libraries.CIITerminal.Settings;
using Ralvenor.Libraries.CIITerminal.Settings.Model;
using Ralvenor.Libraries.Helpers;
using Xunit;

namespace Ralvenor.Tests
{
    // The handler is a singleton over one settings file: its tests run one after the other in this class.
    public class SettingsTests
    {
        /// <summary>
        /// Each call makes a new temp folder, so the fixed file name never meets an earlier test's
        /// file.
        /// </summary>
        private static string NewTempFile() => Path.Combine(Directory.CreateTempSubdirectory("ralvenor").FullName, "application_settings.json");

        [Fact]
        public void SavedSettingsLoadBackEqual()
        {
            var handler = CIITerminalSettingsHandler.Instance;
            handler.Init(NewTempFile(), true);
            var settings = handler.GetSettings();
            // One serial meter with only encryption on and one MQTT meter with only authentication
            // on cover both connection subtypes and two encryption flag combinations.
            settings.CIITerminalSettings.Meters.Add(new MeterModel
            {
                Connection = new ConnectBySerialModel { ConnectionName = "Meter A", ComPort = "COM7", SerialConnectionType = ConnectBySerialModel.SerialConnectionTypes.OpticalHead, Baudrate = BaudrateTypes.Baud9600, Parity = Parity.None },
                Encryption = new EncryptionModel { IsUsingEncryptionKey = true, EncryptionKeyHexString = "000102030405060708090A0B0C0D0E0F" }
            });
            settings.CIITerminalSettings.Meters.Add(new MeterModel
            {
                Connection = new ConnectByMqttModel { ConnectionName = "Meter B", MqttServer = "127.0.0.1", MqttPort = 11883, BrokerType = ConnectByMqttModel.MessageBrokerType.UserExternalBroker },
                Encryption = new EncryptionModel { IsUsingAuthenticationKey = true, AuthenticationKeyHexString = "D0D1D2D3D4D5D6D7D8D9DADBDCDDDEDF" }
            });
            settings.CIITerminalSettings.CsvSettings.CsvExportPath = "/tmp/csv";
            settings.CIITerminalSettings.CsvSettings.MaxFileSizeMB = 12;
            settings.AppSettings.UseDarkMode = true;
            settings.AppSettings.ApplicationLanguage = LanguageType.German;
            settings.AppSettings.Logger.ApplicationLogLevel = LogLevelType.Trace;
            // Serializing before the save gives a reference that covers every property, so the
            // final comparison catches any field lost on disk.
            string expected = JsonConvert.SerializeObject(settings);
            string error = null;

            Assert.True(handler.Save(ref error), error);
            // Init gets the folder of the saved file, so Load reads from disk; the NotSame check
            // confirms a new object came back.
            handler.Init(Path.GetDirectoryName(handler.GetSettingsFilePath()));
            Assert.True(handler.Load(ref error), error);

            var loaded = handler.GetSettings();
            Assert.NotSame(settings, loaded);
            // The concrete connection subtype survives the round trip, so the JSON must keep type
            // information.
            var serial = Assert.IsType<ConnectBySerialModel>(loaded.CIITerminalSettings.Meters[0].Connection);
            // ToString prefixes the port, then gives data bits, parity letter and stop bits, then
            // the baud rate.
            Assert.Equal("COM7: 8-N-1 @ 9600 bps", serial.ToString());
            var mqtt = Assert.IsType<ConnectByMqttModel>(loaded.CIITerminalSettings.Meters[1].Connection);
            Assert.Equal(11883, mqtt.MqttPort);
            // EncryptionType is derived, not stored: only the authentication flag is set, so it
            // reads AuthenticationOnly.
            Assert.Equal(EncryptionModel.EncryptionTypes.AuthenticationOnly, loaded.CIITerminalSettings.Meters[1].Encryption.EncryptionType);
            Assert.Equal(expected, JsonConvert.SerializeObject(loaded));
        }

        [Fact]
        public void VersionOneSettingsMigrateIntoOneMeter()
        {
            string file = NewTempFile();
            // The old layout has one SerialCom and one Encryption section, no Meters list, and
            // every value written as a string.
            File.WriteAllText(file, @"{ ""CIITerminalSettings"": {
                ""InitialSetup"": { ""ConnectionType"": ""Optical head"" },
                ""SerialCom"": { ""ComPort"": ""COM4"", ""Baudrate"": ""9600"", ""DataBits"": ""8"", ""StopBits"": ""One"", ""Parity"": ""None"" },
                ""Encryption"": { ""EncryptionKeyHexString"": ""AABB"", ""IsUsingEncryptionKey"": ""True"", ""AuthenticationKeyHexString"": """", ""IsUsingAuthenticationKey"": ""False"" } } }");
            var handler = CIITerminalSettingsHandler.Instance;
            handler.Init(file, true);

            // CheckForMigration converts the loaded data in memory; the asserts read the result
            // without calling Load again.
            handler.CheckForMigration();

            var meter = Assert.Single(handler.GetSettings().CIITerminalSettings.Meters);
            var serial = Assert.IsType<ConnectBySerialModel>(meter.Connection);
            Assert.Equal(ConnectBySerialModel.SerialConnectionTypes.OpticalHead, serial.SerialConnectionType);
            Assert.Equal("COM4", serial.ComPort);
            Assert.Equal(BaudrateTypes.Baud9600, serial.Baudrate);
            Assert.Equal(SerialDataBitTypes.EightBits, serial.DataBits);
            // Encryption "True" with authentication "False" becomes EncryptionOnly.
            Assert.Equal(EncryptionModel.EncryptionTypes.EncryptionOnly, meter.Encryption.EncryptionType);
            Assert.Equal("AABB", meter.Encryption.EncryptionKeyHexString);
        }

        [Fact]
        public void SerialDefaultsFollowTheConnectionType()
        {
            // The starting values are the opposite of the defaults, so the asserts show
            // LoadDefaultValues overwriting them.
            var serial = new ConnectBySerialModel { Parity = Parity.Odd, Baudrate = BaudrateTypes.Baud300, DataBits = SerialDataBitTypes.SevenBits };
            serial.LoadDefaultValues();
            // With the default connection type, the defaults are 8-E-1 at 2400 bps.
            Assert.Equal("8-E-1 @ 2400 bps", serial.BitsDescription);

            serial.SerialConnectionType = ConnectBySerialModel.SerialConnectionTypes.OpticalHead;
            serial.LoadDefaultValues();
            // As an optical head the defaults become 8-N-1 at 9600 bps; with no ComPort set,
            // ToString gives only the bit settings.
            Assert.Equal("8-N-1 @ 9600 bps", serial.ToString());

            serial.Parity = Parity.Mark;
            // Mark parity has no letter of its own and shows as '?'.
            Assert.Equal("8-?-1 @ 9600 bps", serial.GetBitSettingsString());
        }

        [Fact]
        public void EncryptionTypeFollowsTheFlags()
        {
            var encryption = new EncryptionModel();
            // With neither flag set, EncryptionType is None; it is recomputed each time it is
            // read.
            Assert.Equal(EncryptionModel.EncryptionTypes.None, encryption.EncryptionType);
            encryption.IsUsingAuthenticationKey = true;
            encryption.IsUsingEncryptionKey = true;
            Assert.Equal(EncryptionModel.EncryptionTypes.AuthenticationAndEncryption, encryption.EncryptionType);
            encryption.IsUsingAuthenticationKey = false;
            Assert.Equal(EncryptionModel.EncryptionTypes.EncryptionOnly, encryption.EncryptionType);
        }
    }
}
