/*
 * Wraps a DLMS enum value as one raw byte. Encode and Decode write and read exactly that byte,
 * with no tag or length, and ToString prints it in decimal or hex according to
 * FormatOptions.PrintHex.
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
    public class EnumData : IAXDR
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
        /// The enum value as a single byte
        /// </summary>
        public byte Value { get; private set; }

        private readonly string _description = StringTable.DecodedString258();
        private readonly DataTypeTags _dataType = DataTypeTags.Enum;

        /// <summary>
        /// Initializes a new instance of the EnumData class.
        /// </summary>
        public EnumData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnumData class.
        /// </summary>
        public EnumData(byte n)
        {
            Value = n;
        }

        #region Interface IData

        public byte[] Encode()
        {
            // The encoding is the value byte alone; no type tag is added here.
            return new[] { Value };
        }

        public void Decode(MemoryStream stream)
        {
            // The availability check runs before the read because ReadByte returns -1 at end of
            // stream, and the cast would silently turn that into 255.
            AXDRConverter.EnsureAvailable(stream, 1, "EnumData");
            Value = (byte)stream.ReadByte();
        }

        public override string ToString()
        {
            string s = String.Format(StringTable.DecodedString246(), Value);
            // PrintHex is read on every call, so one global switch changes this text for all
            // values.
            if (FormatOptions.PrintHex)
                s = String.Format(StringTable.DecodedString247(), Value);
			return Description + StringTable.DecodedString237() + s;
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
        #endregion
    }
}
