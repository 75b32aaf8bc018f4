/*
 * Holds one unsigned byte as a DLMS unsigned value and writes it as that single byte with no tag
 * in front. Its detailed and plain format strings are the same ones Integer8 uses, selected
 * through FormatOptions.IsDetailed().
 */
using System.IO;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// Unsigned, data type [17]
    /// </summary>
    public class Unsigned8 : IAXDR
    {
        private readonly string description = StringTable.DecodedString275();
        private readonly DataTypeTags dataType = DataTypeTags.Unsigned;
        
        /// <summary>
        /// Converted value
        /// </summary>
        public byte Value { get; protected set; }

        public string Description => description;
        public DataTypeTags DataType => dataType;

        public Unsigned8()
        {
        }
        public Unsigned8(byte n) => Value = n;
       
        public virtual byte[] Encode()
        {
            // The value is written as is, so 200 encodes as 0xC8.
            return new[] { Value };
        }
        public virtual void Decode(MemoryStream stream)
        {
            // The check comes before the read because ReadByte returns -1 once the stream is
            // exhausted, and the cast would turn that into 255, a valid-looking value.
            AXDRConverter.EnsureAvailable(stream, 1, "Unsigned8");
            Value = (byte)stream.ReadByte();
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
