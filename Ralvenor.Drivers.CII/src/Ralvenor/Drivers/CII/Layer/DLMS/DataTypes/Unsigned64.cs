/*
 * Holds an unsigned 64-bit number as a DLMS long64-unsigned, reading it with ToUInt64 and writing
 * it with the ulong GetBytes helper. A subclass can override the virtual Encode and Decode and
 * assign Value through its protected setter while inheriting ToString and the DTO conversion.
 */
using System.IO;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Model;
using Core;
using StringData;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// Long64 Unsigned, Data type [21]
    /// </summary>
    public class Unsigned64 : IAXDR
    {
        private readonly string description = StringTable.DecodedString274();
        private readonly DataTypeTags dataType = DataTypeTags.Long64Unsigned;
        
        /// <summary>
        /// Converted value
        /// </summary>
        public ulong Value { get; protected set; }

        public string Description => description;

        public DataTypeTags DataType => dataType;

        public Unsigned64()
        {
        }
        public Unsigned64(ulong n) => Value = n;

        public virtual byte[] Encode()
        {
            return Value.GetBytes();
        }
        public virtual void Decode(MemoryStream stream)
        {
            Value = stream.ToUInt64();
        }
        public override string ToString()
        {
            // Only the detailed format differs per width; the plain choice matches the other
            // integer types.
            string valueFormat = FormatOptions.IsDetailed() ? StringTable.DecodedString267() : StringTable.DecodedString246();
            string valueDecimal = string.Format(valueFormat, Value);
            return $"{Description}{StringTable.DecodedString237()}{valueDecimal}";
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
    }
}
