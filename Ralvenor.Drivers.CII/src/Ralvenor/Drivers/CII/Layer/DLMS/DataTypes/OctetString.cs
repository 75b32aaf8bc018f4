/*
 * Wraps a raw byte array as a DLMS octet string. Only the bytes are stored, and the hex text and
 * an attempted UTF-8 reading are derived from them on each access. Decode and Encode leave length
 * handling to the stream and array helpers, and ToString shows UTF-8 or hex depending on
 * FormatOptions.IsTextPreferred().
 */
using System.IO;

using Core;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// Octet string,  Data type [9]
    /// </summary>
    public class OctetString : IAXDR
    {
        private readonly string description = StringTable.DecodedString270();
        private readonly DataTypeTags dataType = DataTypeTags.OctetString;

        public string Description => description;
        public DataTypeTags DataType => dataType;

        public OctetString()
        {
        }
        public OctetString(string hexString)
        {
            // The hex text is converted once here, and Value rebuilds a hex string from these
            // bytes on demand.
            ByteValue = hexString.ToByteArray();
        }
        public OctetString(byte[] octetArray)
        {
            ByteValue = octetArray;
        }

        /// <summary>
        /// Converted value to HEX string
        /// </summary>
        public string Value => ByteValue.ToHexString();

        /// <summary>
        /// Value as byte array
        /// </summary>
        public byte[] ByteValue { get; private set; }

        /// <summary>
        /// Try to convert to UTF8
        /// </summary>
        public string Utf8Value => ByteValue.TryParseToUtf8String();

        public void Decode(MemoryStream stream)
        {
            // Replaces the stored bytes, passing the same -1 argument that Encode passes so the
            // two calls stay symmetric.
            ByteValue = stream.ToOctetArray(-1);
        }
        public byte[] Encode()
        {
            return ByteValue.GetBytesOctetArray(-1);
        }
        public override string ToString()
        {
            string valueAsAscii = FormatOptions.IsTextPreferred() ? Utf8Value : Value;
            return $"{Description}{StringTable.DecodedString237()}{valueAsAscii}";
        }
        public DlmsDataBaseDTO ToDataTransferObject()
        {
            // Both the hex form and the raw bytes go to the DTO.
            return new DlmsValueDTO(Description, DataType, Value, ByteValue);
        }
    }
}
