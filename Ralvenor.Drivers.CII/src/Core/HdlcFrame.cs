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
    /// <HTMLFile>
    /// A High Level Data Link Frame class
    /// </HTMLFile>
    internal class HdlcFrame
    {
        /// <HTMLFile>
        /// The log prefix
        /// </HTMLFile>
        private const string CLogPrefix = "HDLC_FR";

        /// <HTMLFile>
        /// The start indicator
        ///     ... ist der HDLC-Start, bzw. im HDLC-Start enthalten.
        /// </HTMLFile>
        private const byte FrameStart = 0x7E;

        /// <HTMLFile>
        /// Default frame format field
        /// </HTMLFile>
        private const byte DefaultControlField = 0xA0;

        /// <HTMLFile>
        /// Default min size for a valid frame.
        /// </HTMLFile>
        private const byte MinFrameSize = 9;

        /// <HTMLFile>
        /// Offset of the first address field.
        /// </HTMLFile>
        private const int CFmeStartBits = 3;

        /// <HTMLFile>
        /// Max. Frame Size.
        /// </HTMLFile>
        private const ushort MaxFrameSize = 0x7FF;

        /// <HTMLFile>
        /// Segmentation bit of the frame format field.
        /// </HTMLFile>
        private const byte SegmentationBit = 0x08;

        /// <HTMLFile>
        /// The crc size
        /// </HTMLFile>
        private const int CrcSize = 2;

        /// <HTMLFile>
        /// The control size
        /// </HTMLFile>
        private const int ControlSize = 1;

        /// <HTMLFile>
        /// The logger
        /// </HTMLFile>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #region private types
        /// <HTMLFile>
        /// The status of the last parsed frame.
        /// </HTMLFile>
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

        /// <HTMLFile>
        /// The number of bytes missing for a complete frame.
        /// </HTMLFile>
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

        /// <HTMLFile>
        /// The result
        /// </HTMLFile>
        private List<byte> _result = new List<byte>();

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <returns></returns>
        public List<byte> GetPayload()
        {
            return _result;
        }

        /// <summary>
        /// Sets the result.
        /// </summary>
        /// <param name="value"></param>
        protected void SetPayload(List<byte> value)
        {
            _result = value;
        }

        /// <HTMLFile>
        /// The source address.
        /// </HTMLFile>
        private HdlcAddress _addr_src;

        /// <summary>
        /// Gets the adresse of the source of the frame.
        /// </summary>
        /// <returns></returns>
        public HdlcAddress GetSourceAddress()
        {
            return _addr_src;
        }

        /// <summary>
        /// Sets the source address of the frame.
        /// </summary>
        /// <param name="value"></param>
        protected void SetSourceAddress(HdlcAddress value)
        {
            _addr_src = value;
        }

        /// <HTMLFile>
        /// The destination address.
        /// </HTMLFile>
        private HdlcAddress _addr_dest;

        /// <summary>
        /// Get destination 
        /// </summary>
        /// <returns></returns>
        public HdlcAddress GetDestinationAddress()
        {
            return _addr_dest;
        }

        /// <summary>
        /// Sets the destination addresse
        /// </summary>
        /// <param name="value"></param>
        protected void SetDestinationAddress(HdlcAddress value)
        {
            _addr_dest = value;
        }

        /// <HTMLFile>
        /// The frame length read from the header.
        /// </HTMLFile>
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

        /// <HTMLFile>
        /// If set, checksum errors are only logged.
        /// </HTMLFile>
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
        /// <HTMLFile>
        /// Splits the specified received frame.
        /// </HTMLFile>
        /// <param name="data">The received frame.</param>
        internal FrameKind ParseFrame(byte[] data)
        {
            SetStatus(FrameStatus.Ok);
            SetMissingBytes(0);
            FrameKind ret = FrameKind.Command;
            GetPayload().Clear();

            CheckLength(data);
            /// wirft eine Exception, wenn die Frames eine Festgelegen Länge unterschreiten..

            CheckFormat(data);
            /// wirft eine Exception, wenn der Frame-Aufbau nicht dem HDLC entspricht.

            if ((data[1] & SegmentationBit) == SegmentationBit)
            {
                ret = FrameKind.Response;
            }

            /// read frame size
            /// Count Including FCS 
            ushort Count = (ushort)((((ushort)data[1] << 8) | data[2]) & MaxFrameSize);

            if (data.Length < (Count + 2))
            {
                SetMissingBytes(Count + 2 - data.Length);
                SetStatus(FrameStatus.Incomplete);

                return FrameKind.Truncated;
            }
            int Offset = CFmeStartBits;

            SetDestinationAddress(new HdlcAddress());
            GetDestinationAddress().Parse(data, Offset);
            Offset += GetDestinationAddress().GetByteCount();

            SetSourceAddress(new HdlcAddress());
            GetSourceAddress().Parse(data, Offset);
            Offset += GetSourceAddress().GetByteCount();

            /// lese Control-Field
            byte Ctrl = data[Offset];
            Offset += ControlSize;

            /// Überprüfung der Header-CRC
            CheckCrc(data, Offset, Resources.TxtCheckCrcIdentifier);
            Offset += CrcSize;

            int Length = Count - Offset - 2 + 1;
            GetPayload().AddRange(data.Skip(Offset).Take(Length));
            Offset += Length;

            CheckCrc(data, Offset, Resources.TxtCheckFcsIdentifier);
            Offset += CrcSize;

            return ret;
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


        /// <HTMLFile>
        /// Reads the frame header. Provides frame detection.
        /// </HTMLFile>
        /// <param name="data">The frame in bytes.</param>
        internal ushort ParseHeader(byte[] data)
        {
            /// met data[0] != 0x7E
            if (data[0] != FrameStart)
            {
                SetStatus(FrameStatus.BadStartFlag);
                throw new HdlcException(string.Format(Resources.TxtFrameStartWithIdentifier, data[0]));
            }

            /// met (data[1] & 0xF0) != DefaultControlField
            if ((data[1] & 0xF0) != DefaultControlField)
            {
                SetStatus(FrameStatus.BadAddressField);
                throw new HdlcException(string.Format(Resources.TxtFFCauseNotSynchronous, (data[1] & 0xF0)));
            }

            SetFrameLength((ushort)((((ushort)data[1] << 8) | data[2]) & MaxFrameSize));
            SetFrameLength((ushort)(GetFrameLength() + 2));

            return GetFrameLength();
        }

        /// <HTMLFile>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </HTMLFile>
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
        /// <HTMLFile>
        /// Checks the crc.
        /// </HTMLFile>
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
            int i = 0;
            if (data[i] != FrameStart)
            {
                SetStatus(FrameStatus.BadStartFlag);

                throw new HdlcException(string.Format(Resources.TxtFrameStartWithIdentifier, data[i]));
            }

            if (data[data.Length - 1] != FrameStart)
            {
                SetStatus(FrameStatus.BadStartFlag);

                throw new HdlcException(string.Format(Resources.TxtFrameEndWithIdentifier, data[(data.Length - 1)]));
            }

            if ((data[1] & 0xF0) != DefaultControlField)
            {
                SetStatus(FrameStatus.BadAddressField);

                throw new HdlcException(string.Format(Resources.TxtFFCauseNotSynchronous, (data[1] & 0xF0)));
            }
        }
        #endregion
    }
}
