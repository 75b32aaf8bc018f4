/*
 * Holds an unsigned 32-bit number as a DLMS double-long-unsigned, with ToUInt32 and the uint
 * GetBytes helper doing the byte conversion. The virtual Encode and Decode and the protected Value
 * setter let a subclass change the wire form while keeping ToString and the DTO.
 */
using System.IO;
using Core;
using StringData;

using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// Double Long Unsigned,  Data type [6]
    /// </summary>
    public class Unsigned32 : IAXDR
    {
        private readonly string description = StringTable.DecodedString273();
        private readonly DataTypeTags dataType = DataTypeTags.DoubleLongUnsigned;

        /// <summary>
        /// Converted value
        /// </summary>
        public uint Value { get; protected set; }

        public string Description => description;
        public DataTypeTags DataType => dataType;

        public Unsigned32()
        {
        }
        public Unsigned32(uint n) => Value = n;

        public virtual byte[] Encode()
        {
            return Value.GetBytes();
        }
        public virtual void Decode(MemoryStream stream)
        {
            Value = stream.ToUInt32();
        }
        public override string ToString()
        {
            // Detailed mode uses a format string of its own for this width, while the plain format
            // is the same one the other integer types use.
            string valueFormat = FormatOptions.IsDetailed() ? StringTable.DecodedString265() : StringTable.DecodedString246();
            string valueDecimal = string.Format(valueFormat, Value);
            return $"{Description}{StringTable.DecodedString237()}{valueDecimal}";
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
    }
}
