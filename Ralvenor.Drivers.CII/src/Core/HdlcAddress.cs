using System;
using StringData;
using Ralvenor.Drivers.CII.Layer.HDLC;
using Ralvenor.Drivers.CII.Properties;

namespace Core
{
    /// <summary>
    /// An HDLC address field.
    /// </summary>
    internal class HdlcAddress
    {
        /// <summary>
        /// Value for a missing address part.
        /// </summary>
        public const ushort NoAddress = 0xFFFF;

        private ushort _firstAddress;

        private ushort _secondAddress;

        private AddressLength _addressLength;

        /// <summary>
        /// Gets the first (upper) address.
        /// </summary>
        /// <returns></returns>
        public ushort GetFirstAddress()
        {
            return _firstAddress;
        }

        /// <summary>
        /// Sets the first (upper) address.
        /// </summary>
        /// <param name="value"></param>
        protected void SetFirstAddress(ushort value)
        {
            _firstAddress = value;
        }

        /// <summary>
        /// Gets the second (lower) address.
        /// </summary>
        /// <returns></returns>
        public ushort GetSecondAddress()
        {
            return _secondAddress;
        }

        /// <summary>
        /// Sets the second (lower) address.
        /// </summary>
        /// <param name="value"></param>
        protected void SetSecondAddress(ushort value)
        {
            _secondAddress = value;
        }

        /// <summary>
        /// Gets the length of the address field.
        /// </summary>
        /// <returns></returns>
        public AddressLength GetAddressLength()
        {
            return _addressLength;
        }

        /// <summary>
        /// Sets the length of the address field.
        /// </summary>
        /// <param name="value"></param>
        protected void SetAddressLength(AddressLength value)
        {
            _addressLength = value;
        }

        /// <summary>
        /// Reads the address field starting at the offset.
        /// </summary>
        /// <param name="data">The frame.</param>
        /// <param name="offset">The offset of the address field.</param>
        internal void Parse(byte[] data, int offset)
        {
            if ((data[offset] & 0x01) == 0x01)
            {
                SetAddressLength(AddressLength.OneByte);
            }
            else if ((data[offset + 1] & 0x01) == 0x01)
            {
                SetAddressLength(AddressLength.TwoByte);
            }
            else if ((data[offset + 3] & 0x01) == 0x01)
            {
                SetAddressLength(AddressLength.FourByte);
            }
            else
            {
                throw new ApplicationException(string.Format(StringTable.DecodedString101(), offset, offset + 1, offset + 3));
            }

            if (GetAddressLength() == AddressLength.OneByte)
            {
                SetFirstAddress((ushort)(data[offset] >> 1));
                SetSecondAddress(NoAddress);
                return;
            }

            if (GetAddressLength() == AddressLength.TwoByte)
            {
                SetFirstAddress((ushort)(data[offset] >> 1));
                SetSecondAddress((ushort)(data[offset + 1] >> 1));
                return;
            }

            if (GetAddressLength() == AddressLength.FourByte)
            {
                SetFirstAddress((ushort)(data[offset] << 6));
                SetFirstAddress((ushort)(GetFirstAddress() | (ushort)(data[offset + 1] >> 1)));
                SetSecondAddress((ushort)(data[offset + 2] << 6));
                SetSecondAddress((ushort)(GetSecondAddress() | (ushort)(data[offset + 3] >> 1)));
                return;
            }

            throw new HdlcException(StringTable.DecodedString102());
        }

        /// <summary>
        /// Gets the rest of buffer.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        internal byte[] Encode(ushort offset, ushort length)
        {
            throw new NotImplementedException(Resources.TxtExceptionFrameClassDoesNotSupportRawData);
        }

        /// <summary>
        /// Gets the length of the address field in bytes.
        /// </summary>
        /// <returns></returns>
        internal int GetByteCount()
        {
            AddressLength type = GetAddressLength();
            switch (type)
            {
                case AddressLength.OneByte:
                    return 1;

                case AddressLength.TwoByte:
                    return 2;

                case AddressLength.FourByte:
                    return 4;

                default:
                    throw new NotImplementedException(Resources.TxtExceptionFrameTypeNotImplemnted + GetAddressLength().ToString() + Resources.TxtPleaseInitializeType);
            }
        }

        /// <summary>
        /// Gets the address value.
        /// </summary>
        /// <returns></returns>
        public object GetValue(bool verbose)
        {
            switch (GetAddressLength())
            {
                case AddressLength.OneByte:
                    ushort shortAddress = GetFirstAddress();

                    if (!verbose)
                    {
                        return shortAddress;
                    }

                    return string.Format(Resources.TxtSaShortFormat, shortAddress);

                case AddressLength.TwoByte:
                    int extendedAddress = GetFirstAddress() << 8 | GetSecondAddress();

                    if (!verbose)
                    {
                        return extendedAddress;
                    }

                    return string.Format(Resources.TxtSaExtendedFormat, extendedAddress);

                case AddressLength.FourByte:
                    int bigAddress = (GetFirstAddress() << 16) | GetSecondAddress();

                    if (!verbose)
                    {
                        return bigAddress;
                    }

                    return string.Format(Resources.TxtSaAdvancedFormat, bigAddress);

                default:
                    return NoAddress;/// Gleich 65535.
            }
        }

        public enum AddressLength
        {
            OneByte = 0,
            TwoByte = 1,
            FourByte = 2
        }
    }
}
