/*
 * Represents DLMS null-data, which carries no payload. Encode yields an empty array, Decode
 * consumes nothing from the stream, and Value stays null in every path, including the DTO.
 */
using System.IO;

using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// No data, Data type [0]
    /// </summary>
    public class NULL : IAXDR
    {
        private readonly string description = StringTable.DecodedString269();
        private readonly DataTypeTags dataType = DataTypeTags.NullData;

        public string Description => description;
        public DataTypeTags DataType => dataType;

        public NULL()
        {
        }

        /// <summary>
        /// No converted value
        /// </summary>
        public object Value { get; private set; }

        public void Decode(MemoryStream stream)
        {
            // The stream position is left untouched, so the next element is read from the same
            // place.
            Value = null;
        }
        public byte[] Encode()
        {
            return new byte[0];
        }
        public override string ToString()
        {
            // Falls back to a fixed table string only when Description is null.
            return Description ?? StringTable.DecodedString4();
        }
        public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
    }
}
