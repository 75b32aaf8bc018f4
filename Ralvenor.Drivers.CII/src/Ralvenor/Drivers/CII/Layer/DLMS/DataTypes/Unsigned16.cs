/*
 * Holds an unsigned 16-bit number as a DLMS long-unsigned and leaves byte order to the GetBytes
 * and ToUInt16 helpers; Type_Description_Array uses it for its element count. Encode and Decode
 * are virtual and the Value setter is protected, so a subclass can change the wire form while
 * reusing ToString and the DTO.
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
    /// Long unsigned, data type [18]
    /// </summary>
    public class Unsigned16 : IAXDR
    {
        private readonly string description = StringTable.DecodedString272();
        private readonly DataTypeTags dataType = DataTypeTags.LongUnsigned;     
       
        /// <summary>
        /// Converted value
        /// </summary>
        public ushort Value { get; protected set; }

        public string Description => description;
        public DataTypeTags DataType => dataType;

        public Unsigned16()
        {
        }
        public Unsigned16(ushort n) => Value = n;
       
        public virtual byte[] Encode()
        {
            return Value.GetBytes();
        }
        public virtual void Decode(MemoryStream stream)
        {
            Value = stream.ToUInt16();
        }
        public override string ToString()
        {
            // FormatOptions.IsDetailed() picks a detailed format string specific to this width,
            // while the plain one is shared with the other integer types.
            string valueFormat = FormatOptions.IsDetailed() ? StringTable.DecodedString263() : StringTable.DecodedString246();
            string valueDecimal = string.Format(valueFormat, Value);
            return $"{Description}{StringTable.DecodedString237()}{valueDecimal}";
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
    }
}
