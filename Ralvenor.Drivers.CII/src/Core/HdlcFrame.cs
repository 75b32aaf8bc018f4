using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NLog;
using Ralvenor.Drivers.CII;
using Ralvenor.Drivers.CII.Layer.HDLC;
using Ralvenor.Libraries.Helpers;
using Ralvenor.Drivers.CII.Properties;

namespace Core
{
    /// <summary>
    /// A High Level Data Link Frame class
    /// </summary>
    internal class HdlcFrame
    {
        /// <summary>
        /// The log prefix
        /// </summary>
        private const string CLogPrefix = "HDLC_FR";

        /// <summary>
        /// The start indicator
        ///     ... ist der HDLC-Start, bzw. im HDLC-Start enthalten.
        /// </summary>
        private const byte FrameStart = 0x7E;

        /// <summary>
        /// Default frame format field
        /// </summary>
        private const byte FrameFormatType = 0xA0;

        /// <summary>
        /// Default min size for a valid frame.
        /// </summary>
        private const byte MinFrameSize = 9;

        /// <summary>
        /// Offset of the first address field.
        /// </summary>
        private const int AddressFieldOffset = 3;

        /// <summary>
        /// Max. Frame Size.
        /// </summary>
        private const ushort MaxFrameSize = 0x7FF;

        /// <summary>
        /// Segmentation bit of the frame format field.
        /// </summary>
        private const byte SegmentationBit = 0x08;

        /// <summary>
        /// The crc size
        /// </summary>
        private const int CrcSize = 2;

        /// <summary>
        /// The control size
        /// </summary>
        private const int ControlSize = 1;

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #region private types
        /// <summary>
        /// The status of the last parsed frame.
        /// </summary>
        private static FrameStatus _status = FrameStatus.Ok;

        /// <summary>
        /// Gets the status of the last parsed frame.
        /// </summary>
        /// <returns></returns>
        public static FrameStatus GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// Sets the status of the last parsed frame.
        /// </summary>
        /// <param name="value"></param>
        protected static void SetStatus(FrameStatus value)
        {
            _status = value;
        }

        /// <summary>
        /// The number of bytes missing for a complete frame.
        /// </summary>
        private int _missingBytes;

        /// <summary>
        /// Gets the number of bytes missing for a complete frame.
        /// </summary>
        /// <returns></returns>
        public int GetMissingBytes()
        {
            return _missingBytes;
        }

        /// <summary>
        /// Sets the number of bytes missing for a complete frame.
        /// </summary>
        /// <param name="value"></param>
        protected void SetMissingBytes(int value)
        {
            _missingBytes = value;
        }

        /// <summary>
        /// The result
        /// </summary>
        private List<byte> _payload = new List<byte>();

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <returns></returns>
        public List<byte> GetPayload()
        {
            return _payload;
        }

        /// <summary>
        /// Sets the result.
        /// </summary>
        /// <param name="value"></param>
        protected void SetPayload(List<byte> value)
        {
            _payload = value;
        }

        /// <summary>
        /// The source address.
        /// </summary>
        private HdlcAddress _sourceAddress;

        /// <summary>
        /// Gets the adresse of the source of the frame.
        /// </summary>
        /// <returns></returns>
        public HdlcAddress GetSourceAddress()
        {
            return _sourceAddress;
        }

        /// <summary>
        /// Sets the source address of the frame.
        /// </summary>
        /// <param name="value"></param>
        protected void SetSourceAddress(HdlcAddress value)
        {
            _sourceAddress = value;
        }

        /// <summary>
        /// The destination address.
        /// </summary>
        private HdlcAddress _destinationAddress;

        /// <summary>
        /// Get destination 
        /// </summary>
        /// <returns></returns>
        public HdlcAddress GetDestinationAddress()
        {
            return _destinationAddress;
        }

        /// <summary>
        /// Sets the destination addresse
        /// </summary>
        /// <param name="value"></param>
        protected void SetDestinationAddress(HdlcAddress value)
        {
            _destinationAddress = value;
        }

        /// <summary>
        /// The frame length read from the header.
        /// </summary>
        private static ushort _frameLength;

        /// <summary>
        /// Gets the frame length read from the header.
        /// </summary>
        /// <returns></returns>
        public static ushort GetFrameLength()
        {
            return _frameLength;
        }

        /// <summary>
        /// Sets the frame length.
        /// </summary>
        /// <param name="value"></param>
        protected static void SetFrameLength(ushort value)
        {
            _frameLength = value;
        }

        /// <summary>
        /// If set, checksum errors are only logged.
        /// </summary>
        private static bool _strictChecking;

        /// <summary>
        /// Gets a value indicating if checksum errors are only logged.
        /// </summary>
        /// <returns></returns>
        public static bool IsStrictChecking()
        {
            return _strictChecking;
        }

        /// <summary>
        /// Sets a value indicating if checksum errors are only logged.
        /// </summary>
        /// <param name="value"></param>
        public static void SetStrictChecking(bool value)
        {
            _strictChecking = value;
        }
        #endregion

        #region public
        /// <summary>
        /// Splits the specified received frame.
        /// </summary>
        /// <param name="data">The received frame.</param>
        internal FrameKind ParseFrame(byte[] data)
        {
            SetStatus(FrameStatus.Ok);
            SetMissingBytes(0);
            FrameKind frameKind = FrameKind.Command;
            GetPayload().Clear();

            CheckLength(data);
            /// wirft eine Exception, wenn die Frames eine Festgelegen Länge unterschreiten..

            CheckFormat(data);
            /// wirft eine Exception, wenn der Frame-Aufbau nicht dem HDLC entspricht.

            if ((data[1] & SegmentationBit) == SegmentationBit)
            {
                frameKind = FrameKind.Response;
            }

            /// read frame size
            /// Frame format length, including FCS 
            ushort frameFormatLength = (ushort)(((data[1] << 8) | data[2]) & MaxFrameSize);

            if (data.Length < (frameFormatLength + 2))
            {
                SetMissingBytes(frameFormatLength + 2 - data.Length);
                SetStatus(FrameStatus.Incomplete);

                return FrameKind.Truncated;
            }
            int offset = AddressFieldOffset;

            SetDestinationAddress(new HdlcAddress());
            GetDestinationAddress().Parse(data, offset);
            offset += GetDestinationAddress().GetByteCount();

            SetSourceAddress(new HdlcAddress());
            GetSourceAddress().Parse(data, offset);
            offset += GetSourceAddress().GetByteCount();

            /// lese Control-Field
            offset += ControlSize;

            /// Überprüfung der Header-CRC
            CheckCrc(data, offset, Resources.TxtCheckCrcIdentifier);
            offset += CrcSize;

            int payloadLength = frameFormatLength - offset - 2 + 1;
            GetPayload().AddRange(data.Skip(offset).Take(payloadLength));
            offset += payloadLength;

            CheckCrc(data, offset, Resources.TxtCheckFcsIdentifier);
            offset += CrcSize;

            return frameKind;
        }

        public enum FrameStatus
        {
            Ok = 0,
            BadStartFlag = 1,
            Reserved = 2,
            BadAddressField = 3,
            ChecksumMismatch = 4,
            TooShort = 5,
            Incomplete = 6
        }

        public enum FrameKind
        {
            Command = 0,
            Response = 1,
            Truncated = 2
        }
        #endregion


        /// <summary>
        /// Reads the frame header. Provides frame detection.
        /// </summary>
        /// <param name="data">The frame in bytes.</param>
        internal ushort ParseHeader(byte[] data)
        {
            /// met data[0] != 0x7E
            if (data[0] != FrameStart)
            {
                SetStatus(FrameStatus.BadStartFlag);
                throw new HdlcException(string.Format(Resources.TxtFrameStartWithIdentifier, data[0]));
            }

            /// met (data[1] & 0xF0) != FrameFormatType
            if ((data[1] & 0xF0) != FrameFormatType)
            {
                SetStatus(FrameStatus.BadAddressField);
                throw new HdlcException(string.Format(Resources.TxtFFCauseNotSynchronous, (data[1] & 0xF0)));
            }

            SetFrameLength((ushort)(((data[1] << 8) | data[2]) & MaxFrameSize));
            SetFrameLength((ushort)(GetFrameLength() + 2));

            return GetFrameLength();
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format(Resources.TxtSrcAddress, GetSourceAddress()?.GetValue(true)));
            sb.AppendLine(string.Format(Resources.TxtDestAddress, GetDestinationAddress()?.GetValue(true)));
            sb.Append(string.Format(Resources.TxtHdlcFcsReceived, GetFrameLength()));

            return sb.ToString();
        }

        #region private functions
        /// <summary>
        /// Checks the crc.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">Pointer to start of CRC in frame</param>
        /// <param name="crcIdentifier">'CRC' or 'FCS'</param>
        private static void CheckCrc(byte[] data, int offset, string crcIdentifier)
        {
            ushort frameCRCField = (ushort)((data[offset + 1] << 8) | data[offset]);
            ushort frameCRCCalculatedField = CFcs.Calculate(0xFFFF, data, 1, offset - 1);

            if (frameCRCField == frameCRCCalculatedField)
            {
                return;
            }

            string msg = crcIdentifier + Resources.TxtChecksumInvalid;

            if (!IsStrictChecking())
            {
                SetStatus(FrameStatus.ChecksumMismatch);

                throw new HdlcException(msg);
            }

            Logger.Write(LogLevel.Warn, msg, $"{CLogPrefix}_{(int)RetVal.LOADING.FRM.CRC_INVALID}", ExtensionMethods.LogDirectionType.None);
        }

        /// <summary>
        ///     Checks length of frame catched.
        /// </summary>
        /// <param name="data">
        ///     The frame catched.
        /// </param>
        /// <exception cref="HdlcException">
        ///     Resulting frame is too short.
        /// </exception>
        private void CheckLength(byte[] data)
        {
            if (data.Length < MinFrameSize)
            {
                SetStatus(FrameStatus.TooShort);

                throw new HdlcException(string.Format(Resources.TxtFrameLengthTooSmall, data.Length));
            }
        }

        /// <summary>
        ///     Checks format of frame catched.
        /// </summary>
        /// <param name="data">
        ///     The frame catched.
        /// </param>
        /// <exception cref="HdlcException">
        ///     Invalid start or end byte.
        /// </exception>
        private void CheckFormat(byte[] data)
        {
            if (data[0] != FrameStart)
            {
                SetStatus(FrameStatus.BadStartFlag);

                throw new HdlcException(string.Format(Resources.TxtFrameStartWithIdentifier, data[0]));
            }

            if (data[data.Length - 1] != FrameStart)
            {
                SetStatus(FrameStatus.BadStartFlag);

                throw new HdlcException(string.Format(Resources.TxtFrameEndWithIdentifier, data[(data.Length - 1)]));
            }

            if ((data[1] & 0xF0) != FrameFormatType)
            {
                SetStatus(FrameStatus.BadAddressField);

                throw new HdlcException(string.Format(Resources.TxtFFCauseNotSynchronous, (data[1] & 0xF0)));
            }
        }
        #endregion
    }
}
