/*
 * Wraps a signed 64-bit value under the DLMS Long64 tag. Encoding and decoding go through
 * AXDRConverter's Int64 calls. Both methods are virtual and the setter is protected, so a subclass
 * can change the wire form while reusing the text and DTO output.
 */
using System;
using System.IO;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class Integer64 : IAXDR
    {
        public string Description
        {
            get { return _description; }
        }

        public DataTypeTags DataType
        {
            get { return _dataType; }
        }

        /// <summary>
        /// The value
        /// </summary>
        public long Value { get; protected set; }

        private readonly string _description = StringTable.DecodedString266();
        /// <summary>
        /// Long64 is the 64-bit signed DLMS type, distinct from Long, which Integer16 uses for 16
        /// bits.
        /// </summary>
        private readonly DataTypeTags _dataType = DataTypeTags.Long64;

        /// <summary>
        /// Initializes a new instance of the Integer64 class.
        /// </summary>
        public Integer64()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Integer64 class.
        /// </summary>
        public Integer64(Int64 n)
        {
            Value = n;
        }

        #region Interface IData

        public virtual byte[] Encode()
        {
            // The overload is chosen by the long type of Value, so the 64-bit conversion is used.
            return AXDRConverter.GetBytes(Value);
        }

        public virtual void Decode(MemoryStream stream)
        {                   
            Value = AXDRConverter.ToInt64(stream);
        }

        public override string ToString()
        {
            // The decimal form is built first and is replaced when PrintHex is on. The hex form
            // uses its own string-table format for this width.
            string s = String.Format(StringTable.DecodedString246(), Value);
            if (FormatOptions.PrintHex)
                s = String.Format(StringTable.DecodedString267(), Value);
            return Description + StringTable.DecodedString237() + s;
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            // The DTO holds the value as a long, with Long64 as its type tag.
            return new DlmsValueDTO(Description, DataType, Value);
        }
        #endregion
    }
}
