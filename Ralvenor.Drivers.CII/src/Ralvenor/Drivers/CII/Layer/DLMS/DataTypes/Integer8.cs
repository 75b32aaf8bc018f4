/*
 * Holds one signed byte as a DLMS Integer and moves it to and from the wire as a single raw byte
 * with no tag in front. ToString picks one of two format strings through
 * FormatOptions.IsDetailed(), and ToDataTransferObject hands description, type and value to a
 * DlmsValueDTO.
 */
using Core;
using StringData;
using System.IO;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// Integer, data type [15]
    /// </summary>
    public class Integer8 : IAXDR
    {
        private readonly string description = StringTable.DecodedString268();
        private readonly DataTypeTags dataType = DataTypeTags.Integer;
        
        /// <summary>
        /// Converted value
        /// </summary>
        public sbyte Value { get; protected set; }

        public string Description => description;
        public DataTypeTags DataType => dataType;

        public Integer8()
        {
        }
        public Integer8(sbyte n) => Value = n;

        public virtual byte[] Encode()
        {
            // The cast keeps the two's-complement bits, so -2 becomes 0xFE and decodes back to -2.
            return new[] { (byte)Value };
        }
        public virtual void Decode(MemoryStream stream)
        {
            // With no byte left, ReadByte returns -1, and the cast below would turn that into -1,
            // the same result as a real 0xFF byte.
            AXDRConverter.EnsureAvailable(stream, 1, "Integer8");
            Value = (sbyte)stream.ReadByte();
        }
        public override string ToString()
        {
            string valueFormat = FormatOptions.IsDetailed() ? StringTable.DecodedString247() : StringTable.DecodedString246();
            string valueDecimal = string.Format(valueFormat, Value);
            return $"{Description}{StringTable.DecodedString237()}{valueDecimal}";
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
    }
}
