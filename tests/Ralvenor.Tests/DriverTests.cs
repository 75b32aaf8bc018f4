/*
 * Tests the meter-data receive path from raw frames to decoded values. CiiFrames builds each
 * frame, a simulated or serial physical IO delivers it, and DlmsReceiver handles it through
 * alternating ReceiveMessage and DecodeMessage calls, after which CurrentMessage is inspected.
 * Simulate joins all frames into one byte stream, so successive ReceiveMessage calls walk through
 * them in order. The remaining tests check the FCS routine, the value converters, OBIS formatting,
 * compact-array decoding in DlmsLayer, and how DriverCII refuses to open. The class shares the
 * Driver collection with MqttTests, so xUnit never runs those tests in parallel with these.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Core;
using DlmsReceiving;
using Ralvenor.Drivers.CII;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Physical.Model;
using Ralvenor.Drivers.CII.ValueConverter;
using Ralvenor.Libraries.Helpers;
using Xunit;

namespace Ralvenor.Tests
{
    // The HDLC checksum mode is process-wide: every test that receives frames runs in this collection.
    [CollectionDefinition("Driver")]
    public class DriverCollection
    {
    }

    [Collection("Driver")]
    public class DriverTests
    {
        /// <summary>
        /// Sixteen bytes counting up from 0x00, used both by every receiver that Simulate builds
        /// and by the ciphering test that builds frames, so encryption and decryption use the same
        /// key.
        /// </summary>
        private static readonly byte[] EncryptionKey = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
        /// <summary>
        /// Sixteen bytes counting up from 0xD0; the ciphering test uses it for the frame that must
        /// pass and a different key for the frame that must fail.
        /// </summary>
        private static readonly byte[] AuthenticationKey = Enumerable.Range(0xD0, 16).Select(i => (byte)i).ToArray();

        /// <summary>
        /// SelectMany flattens the frames into one list, so the receiver sees them back to back, as
        /// on a line. The ignoreChecksumErrors flag travels with both keys into
        /// ConfigureEncryption, and it also governs plain frames, as the FCS test shows.
        /// </summary>
        internal static DlmsReceiver Simulate(bool ignoreChecksumErrors, params byte[][] frames)
        {
            var physicalIO = new SimulatedPhysicalIO();
            physicalIO.Setup(new PhysicalSettingsSim { CiiDataBytes = frames.SelectMany(f => f).ToList() });
            var receiver = new DlmsReceiver(physicalIO);
            receiver.ConfigureEncryption(new DlmsSettingsEncryption { EncryptionKey = EncryptionKey, AuthenticationKey = AuthenticationKey }, ignoreChecksumErrors);
            return receiver;
        }

        /// <summary>
        /// The cast fails with InvalidCastException if the decoded message holds any other DTO
        /// kind, which fails the test. In these tests index 0 is the OBIS octet string, 1 the
        /// number given to DataNotification and 2 the text.
        /// </summary>
        internal static List<DlmsDataBaseDTO> PushedValues(DlmsMessageDTO message)
        {
            return ((DlmsValuesCollectionDTO)message.DlmsData).ValuesList;
        }

        [Fact]
        public void PlainDataNotificationDecodesWithAndWithoutDateTime()
        {
            // The second frame leaves out the date-time field, and the test shows that it still
            // decodes to the same value layout.
            var receiver = Simulate(false, CiiFrames.Hdlc(CiiFrames.DataNotification(1234)), CiiFrames.Hdlc(CiiFrames.DataNotification(99, withDateTime: false)));

            Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
            Assert.Equal(DecodeResultType.PassedFullMessage, receiver.DecodeMessage());
            var values = PushedValues(receiver.CurrentMessage);
            Assert.Equal(DataTypeTagsOf(values), new[] { "OctetString", "DoubleLongUnsigned", "VisibleString" });
            Assert.Equal("0100010700FF", values[0].RawValue);
            Assert.Equal(1234u, values[1].RawValue);
            Assert.Equal("CII", values[2].RawValue);
            // The timestamp comes from the first notification's date-time field; the second frame
            // has no such field.
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), receiver.CurrentMessage.ReceiveTimestamp);
            // The frame is not ciphered, so the result is AuthDisabled even though Simulate
            // configured both keys.
            Assert.Equal(AuthCheckResultType.AuthDisabled, receiver.CurrentMessage.AuthenticationCheckResult);

            Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
            Assert.Equal(DecodeResultType.PassedFullMessage, receiver.DecodeMessage());
            Assert.Equal(99u, PushedValues(receiver.CurrentMessage)[1].RawValue);

            // Once the simulated stream is used up, ReceiveMessage reports NoDataReceived rather
            // than throwing.
            Assert.Equal(ReceiveResultType.NoDataReceived, receiver.ReceiveMessage());
        }

        private static string[] DataTypeTagsOf(List<DlmsDataBaseDTO> values) => values.Select(v => v.DataType.ToString()).ToArray();

        [Fact]
        public void GloCipheredFrameDecryptsWithTheRightKeysAndFailsWithAWrongAuthenticationKey()
        {
            // The same plain APDU is wrapped twice, so the only difference between the frames is
            // the authentication key used to cipher them.
            byte[] apdu = CiiFrames.DataNotification(4321);
            var receiver = Simulate(false,
                CiiFrames.Hdlc(CiiFrames.GeneralGloCiphering(apdu, EncryptionKey, AuthenticationKey)),
                CiiFrames.Hdlc(CiiFrames.GeneralGloCiphering(apdu, EncryptionKey, new byte[16])));

            Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
            Assert.Equal(DecodeResultType.PassedFullMessage, receiver.DecodeMessage());
            Assert.Equal(AuthCheckResultType.CheckPassed, receiver.CurrentMessage.AuthenticationCheckResult);
            Assert.Equal(4321u, PushedValues(receiver.CurrentMessage)[1].RawValue);

            // Framing is intact, so receiving still passes; the authentication failure appears
            // only when DecodeMessage runs.
            Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
            Assert.Equal(DecodeResultType.Failed, receiver.DecodeMessage());
        }

        [Fact]
        public void BlockTransferAndHdlcSegmentsReassemble()
        {
            // The 150-character text makes the APDU long enough to split at byte 140 for block
            // transfer and at byte 100 for HDLC segmentation.
            string longText = new string('x', 150);
            byte[] apdu = CiiFrames.DataNotification(77, text: longText);
            byte[] first = apdu.Take(140).ToArray(), second = apdu.Skip(140).ToArray();
            // Four frames: general-block-transfer blocks 1 and 2, with the second marked last,
            // then the same APDU split over two HDLC frames, the first flagged segmented and the
            // second sent without an LLC header.
            var receiver = Simulate(false,
                CiiFrames.Hdlc(CiiFrames.GeneralBlockTransfer(1, false, first)),
                CiiFrames.Hdlc(CiiFrames.GeneralBlockTransfer(2, true, second)),
                CiiFrames.Hdlc(apdu.Take(100).ToArray(), segmented: true),
                CiiFrames.Hdlc(apdu.Skip(100).ToArray(), llcHeader: false));

            Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
            // After block 1 the receiver holds the partial APDU and reports PassedButIncomplete;
            // it completes only when block 2 arrives.
            Assert.Equal(DecodeResultType.PassedButIncomplete, receiver.DecodeMessage());
            Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
            Assert.Equal(DecodeResultType.PassedFullMessage, receiver.DecodeMessage());
            // The whole text comes back at index 2, which shows the two blocks were joined in
            // order across the 140-byte cut.
            Assert.Equal(longText, PushedValues(receiver.CurrentMessage)[2].RawValue);

            // For HDLC segments the receive step itself reports PassedReadMoreData, and no decode
            // happens in between; the next call reads the last segment and returns Passed.
            Assert.Equal(ReceiveResultType.PassedReadMoreData, receiver.ReceiveMessage());
            Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
            Assert.Equal(DecodeResultType.PassedFullMessage, receiver.DecodeMessage());
            Assert.Equal(77u, PushedValues(receiver.CurrentMessage)[1].RawValue);
        }

        /// <summary>
        /// The check-value assert passes offset 1 and count 9, so the leading '#' is skipped, which
        /// shows that CFcs.Calculate honours its offset and count.
        /// </summary>
        [Fact]
        public void WrongFcsIsRefusedUnlessChecksumErrorsAreIgnored()
        {
            // CRC-16/X.25 check value
            Assert.Equal(0x906E, CFcs.Calculate(0xFFFF, Encoding.ASCII.GetBytes("#123456789"), 1, 9));
            byte[] broken = CiiFrames.Hdlc(CiiFrames.DataNotification(5), breakFcs: true);

            // With checksum errors not ignored, the broken frame already fails at the receive
            // step.
            Assert.Equal(ReceiveResultType.Failed, Simulate(false, broken).ReceiveMessage());

            // The same bytes pass both receive and decode when checksum errors are ignored, so the
            // broken FCS is the only fault in the frame.
            var tolerant = Simulate(true, broken);
            Assert.Equal(ReceiveResultType.Passed, tolerant.ReceiveMessage());
            Assert.Equal(DecodeResultType.PassedFullMessage, tolerant.DecodeMessage());
        }

        [Fact]
        public void SerialPortReadsAFrameFromAPseudoTerminal()
        {
            // A fresh temp folder holds the two symlinks that socat creates, so runs never
            // collide.
            string folder = Directory.CreateTempSubdirectory("ralvenor-pty").FullName;
            string meterSide = Path.Combine(folder, "meter"), driverSide = Path.Combine(folder, "driver");
            // socat links two raw pseudo-terminals with echo off, so bytes written to meterSide
            // arrive on driverSide; this test needs socat on the PATH and a platform with ptys.
            using var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={meterSide} pty,raw,echo=0,link={driverSide}") { RedirectStandardError = true });
            try
            {
                // Polls up to 50 times at 100 ms, about five seconds, until both links exist; if
                // they never appear, the test goes on and fails at Setup or OpenCommunication.
                for (int i = 0; i < 50 && !(File.Exists(meterSide) && File.Exists(driverSide)); i++)
                    Thread.Sleep(100);
                var physicalIO = new SerialPhysicalIO();
                physicalIO.Setup(new PhysicalSettingsCom { ComPort = driverSide, Baudrate = 9600, Parity = System.IO.Ports.Parity.None });
                physicalIO.OpenCommunication();
                var receiver = new DlmsReceiver(physicalIO);
                // Empty encryption settings are enough because the frame is sent plain.
                receiver.ConfigureEncryption(new DlmsSettingsEncryption(), false);

                using (var meter = new FileStream(meterSide, FileMode.Open, FileAccess.Write))
                {
                    byte[] frame = CiiFrames.Hdlc(CiiFrames.DataNotification(2468));
                    meter.Write(frame, 0, frame.Length);
                    meter.Flush();
                    // The receive runs while the meter side is still open, so the frame is read as
                    // it arrives on the port.
                    Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
                }
                // Closing the port before decoding shows that DecodeMessage works on the already
                // received message without the port.
                physicalIO.CloseCommunication();

                Assert.Equal(DecodeResultType.PassedFullMessage, receiver.DecodeMessage());
                Assert.Equal(2468u, PushedValues(receiver.CurrentMessage)[1].RawValue);
            }
            finally
            {
                // Killing socat in finally stops it from outliving a failing assert.
                socat.Kill();
            }
        }

        [Fact]
        public void ValueConvertersGiveDlmsValueAndUnit()
        {
            var power = new ScalerUnitConverter();
            // Parameters are { scaler, unit }: scaler 0 leaves 1234 unchanged, and unit 27 is
            // asserted to print as W.
            power.ApplyConverterParameter(new object[] { 0, 27 });
            Assert.Equal("1234 W", power.ValueToString(1234u));
            var energy = new ScalerUnitConverter();
            // Scaler 2 multiplies by 10^2, so 123456789 becomes 12345678900, with unit 30 shown as
            // Wh.
            energy.ApplyConverterParameter(new object[] { 2, 30 });
            Assert.Equal("12345678900 Wh", energy.ValueToString(123456789UL));
            var count = new ScalerUnitConverter();
            // Unit 255 yields the bare number with no unit text.
            count.ApplyConverterParameter(new object[] { 0, 255 });
            Assert.Equal("17", count.ValueToString((byte)17));

            // Six hex bytes become the A-B:C.D.E form; a last byte of FF adds no suffix, while the
            // next case, with last byte 01, ends in "*1" and shows 0x60 as 96.
            Assert.Equal("1-0:1.7.0", ObisHelper.ConvertToVisible("0100010700FF"));
            Assert.Equal("0-0:96.1.0*1", ObisHelper.ConvertToVisible(0x0000600100_01UL));

            byte[] dateTime = { 0x07, 0xEA, 0x03, 0x04, 0x03, 0x05, 0x06, 0x07, 0x00, 0x80, 0x00, 0x00 };
            IValueConverter toDateTime = new OctetStringToDateTime();
            // The converter's output is compared with DateTime.ToString in the current culture, so
            // the expectation is built the same way rather than written as a literal.
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7).ToString(), toDateTime.ValueToString("07EA", dateTime));
            // Date.Encode yields the first five bytes of the date-time octet string above.
            Assert.Equal(new byte[] { 0x07, 0xEA, 0x03, 0x04, 0x03 }, new Ralvenor.Drivers.CII.Layer.DLMS.DataTypes.Date(new DateTime(2026, 3, 4)).Encode());
        }

        [Fact]
        public void CompactArrayIsExpandedAndAByteThatIsNoTagIsRefused()
        {
            // compact-array of structure { long-unsigned, unsigned }, contents 000A 01 000B 02
            var layer = new DlmsLayer();
            layer.Decode(new MemoryStream(new byte[] { 0x13, 0x02, 0x02, 0x12, 0x11, 0x06, 0x00, 0x0A, 0x01, 0x00, 0x0B, 0x02 }));

            // The decoded collection holds one collection per row; the compact array expands into
            // two rows of two values each.
            var rows = ((DlmsValuesCollectionDTO)layer.ToDataTransferObject()).ValuesList.Cast<DlmsValuesCollectionDTO>().ToList();
            Assert.Equal(2, rows.Count);
            // The second row's values keep the CLR types that the description implies: ushort for
            // long-unsigned and byte for unsigned.
            Assert.Equal(new object[] { (ushort)11, (byte)2 }, rows[1].ValuesList.Select(v => v.RawValue).ToArray());

            // A leading byte that is no known tag makes Decode throw DlmsPduException instead of
            // returning a partial result.
            Assert.Throws<DlmsPduException>(() => new DlmsLayer().Decode(new MemoryStream(new byte[] { 0x08, 0x00 })));
        }

        [Fact]
        public void DriverRefusesWithoutLicenceAndOpenConnectionWithoutUnlockKey()
        {
            // Without a licence, even constructing the driver throws.
            Assert.Throws<ApplicationException>(() => new DriverCII());
            Assert.False(LicenseGuard.GetInstance().ValidateLicense());

            // behind the licence check: the driver as it would stand after a licensed start
            var driver = (DriverCII)RuntimeHelpers.GetUninitializedObject(typeof(DriverCII));
            driver.SetupCommunicationSettings(new PhysicalSettingsSim { CiiDataBytes = new List<byte>() }, PhysicalIoType.Simulator);
            // OpenConnection refuses while the driver has not been unlocked.
            Assert.Throws<ApplicationException>(() => driver.OpenConnection());

            // the right key from an application that is not the CII Terminal unlocks nothing
            driver.UnlockDriver(EncryptionHelper.EncryptString(typeof(DriverCII).GetKeyString(), EcryptionTargetType.UnlockKeyPassword));
            // After UnlockDriver is given the type's key string, encrypted as an
            // UnlockKeyPassword, OpenConnection still throws in this test host.
            Assert.Throws<ApplicationException>(() => driver.OpenConnection());
        }
    }
}
