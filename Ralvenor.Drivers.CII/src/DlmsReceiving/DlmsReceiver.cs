using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Libraries.Helpers;
using static Ralvenor.Libraries.Helpers.ExtensionMethods;

namespace DlmsReceiving
{
    internal class DlmsReceiver : IDlmsSession
    {
        /// <summary>
        /// The abstraction of the physical port that's enabling communication with the meter.
        /// </summary>
        private IPhysicalIO physicalIO;

        private HdlcReader hdlcReader;

        private readonly static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private FrameHeaderStripper headerStripper;

        private DataNotificationPdu dataNotificationPdu;

        private BlockTransferPdu blockTransferPdu;

        private GloCipheringPdu globalCipheringPdu;

        private List<byte> plainBytes;

        private string frameSummary;

        private AuthCheckResultType authResult;

        private string systemTitleHexString = string.Empty;

        /// <summary>
        /// Contains the name of this class, used for the purpose of writing the log.
        /// </summary>
        private const string ClassName = "CII_Client";

        private DlmsMessageDTO currentMessage;

        public DlmsMessageDTO CurrentMessage {
            get { return currentMessage; }
            private set { currentMessage = value; }
        }

        public DlmsReceiver(IPhysicalIO physicalIO) {
            this.physicalIO = physicalIO;
            this.plainBytes = new List<byte>();
        }

        public void ConfigureEncryption(DlmsSettingsEncryption encryptionSettings, bool strictChecking) {
            this.dataNotificationPdu = new DataNotificationPdu();
            this.blockTransferPdu = new BlockTransferPdu();
            this.globalCipheringPdu = new GloCipheringPdu(encryptionSettings);
            HdlcFrame.SetStrictChecking(strictChecking);
        }

        /// <summary>
        /// Handles received data, accepted from the physical port <see cref="IPhysicalIO"/>.
        /// </summary>
        /// <example>        
        /// 7E A0 85 03 00 01 02 2B 35 6F E7 E6 00 0F 43 54 D8 50 00 01 D9 27 22 F3 9D 27 B9 42 26 4B 92 DB 69 79 34 62 51 E4 9F D2 
        /// 92 C9 A3 14 9C BE CF F6 F2 50 55 5D 61 70 33 69 97 79 B0 9F E3 18 FE 7F 13 1B BB C3 74 75 FB CC A1 75 01 A3 69 95 D7 E9 0F 5D 9D 1B 5A CB 
        /// F1 D4 B3 FC E9 94 E6 AD 48 7F 23 D2 3A 19 48 8F C4 2C 4A 3A E6 D5 AC B6 1B 98 89 80 D5 ED 63 21 3F 9A FD 3F 4C 80 D7 C2 79 92 59 A9 31 57 F6 84 
        /// CC 93 EE D1 D0 32 D2 72 31 34 7E 63 56 00 49 A8 64 79 50 C9 79 E6 55 46 79 9E DC 16 0E E2 9B C9 55 68 85 92 5C 71 4B FE C6 B6 62 BF DF C1 FD AA DC 
        /// 4B 70 3C D8 FF 12 D6 15 9A 69 B6 96 38 50 C9 52 FB E8 15 2F 51 CE BB 3C B2 BE F6 88 F8 90 43 B8 2A 00 00 0C 30 5C 11 BF 58 
        /// </example>
        public ReceiveResultType ReceiveMessage() {
            try {
                this.hdlcReader = new HdlcReader();
                this.headerStripper = new FrameHeaderStripper();
                byte[] header = new byte[0];

                #region MSP -> Driver.CII

                try {
                    const int headerLength = 6;
                    header = physicalIO.ReceiveExactEx(headerLength, 2000);
                } catch (System.Exception ex) {
                    logger.Write(NLog.LogLevel.Trace, StringTable.DecodedString316() + ex.Message + StringTable.DecodedString241(),
                        StringTable.DecodedString317(), LogDirectionType.Output);
                    return ReceiveResultType.NoDataReceived;
                }

                var remainingLength = hdlcReader.GetFrameLength(header);
                remainingLength -= header.Count();

                var remainder = physicalIO.ReceiveExactEx(remainingLength, 2000);
                
                var receivedBytes = new List<byte>();
                receivedBytes.AddRange(header);
                receivedBytes.AddRange(remainder);
                logger.Write(NLog.LogLevel.Debug, StringTable.DecodedString318() + BitConverter.ToString(receivedBytes.ToArray()), StringTable.DecodedString317(), LogDirectionType.Input);

                this.authResult = AuthCheckResultType.AuthDisabled;
                systemTitleHexString = string.Empty;

                var frameBytes = hdlcReader.ParseFrame(receivedBytes);
                frameSummary = hdlcReader.GetFrameSummary();

                var strippedBytes = headerStripper.StripHeader(frameBytes);
                plainBytes.AddRange(strippedBytes);
                logger.Write(NLog.LogLevel.Debug, StringTable.DecodedString319() + BitConverter.ToString(plainBytes.ToArray()), StringTable.DecodedString317(), LogDirectionType.Input);

                return hdlcReader.IsResponseFrame() ? ReceiveResultType.PassedReadMoreData : ReceiveResultType.Passed;
                #endregion
            } catch (System.Exception ex) {
                logger.Write(NLog.LogLevel.Error, StringTable.DecodedString320() + ex.Message, StringTable.DecodedString317(), LogDirectionType.Output);
                logger.Error(ex);
                return ReceiveResultType.Failed;
            }
        }

        /// <summary>
        /// Decode DLMS frames, encoded by meter, contained in an HDLC frames (without the HDLC frame boundaries)
        /// </summary>
        /// <remarks>
        /// Returns <see cref="DecodeResultType.PassedButIncomplete"/> while a block transfer has not yet received its last block.
        /// </remarks>
        public DecodeResultType DecodeMessage() {
            try {
                switch (PduBase.GetCommandType(plainBytes)) {
                    case CommandTypeTags.DataNotification:
                        this.dataNotificationPdu.Decode(plainBytes.ToArray());
                        return this.HandleDataNotification(this.dataNotificationPdu);

                    case CommandTypeTags.GeneralBlockTransfer:
                        this.blockTransferPdu.ReassembleBlocks();
                        this.blockTransferPdu.Decode(this.plainBytes.ToArray());
                        return this.HandleBlockTransfer(this.blockTransferPdu);

                    case CommandTypeTags.GeneralGloCiphering:
                        this.globalCipheringPdu.Decode(this.plainBytes.ToArray());
                        return this.HandleGlobalCiphering(this.globalCipheringPdu);

                    default:
                        throw new ApplicationException(StringTable.DecodedString321());
                }
            } catch (System.Exception ex) {
                logger.Write(NLog.LogLevel.Error, StringTable.DecodedString322() + ex.Message, StringTable.DecodedString317(), LogDirectionType.Output);
                logger.Error(ex);
                blockTransferPdu.ClearBlocks();
            } finally  {
                plainBytes.Clear();
            }

            return DecodeResultType.Failed;
        }

        private DecodeResultType HandleDataNotification(DataNotificationPdu notificationPdu) {
            notificationPdu.ReadDlmsLayer();

            this.CurrentMessage = new DlmsMessageDTO(dataNotificationPdu.DateTime.Value, authResult,
                systemTitleHexString,
                notificationPdu.DlmsLayer.ToDataTransferObject());

            logger.Write(NLog.LogLevel.Debug, string.Format(StringTable.DecodedString323(), this.frameSummary, notificationPdu.SourceAddress),
                StringTable.DecodedString317(), LogDirectionType.Output);

            return DecodeResultType.PassedFullMessage;
        }

        private DecodeResultType HandleBlockTransfer(BlockTransferPdu blockPdu) {
            if (!blockPdu.HasLastBlock())
                return DecodeResultType.PassedButIncomplete;

            blockPdu.TryAssemble();
            this.plainBytes = blockPdu.BlockPayload;
            return DecodeMessage();
        }

        private DecodeResultType HandleGlobalCiphering(GloCipheringPdu cipheringPdu) {
            plainBytes = cipheringPdu.Payload;
            authResult = cipheringPdu.AuthResult;
            systemTitleHexString = cipheringPdu.SystemTitle.EncodedValue.Value;
            return DecodeMessage();
        }
    }
}
