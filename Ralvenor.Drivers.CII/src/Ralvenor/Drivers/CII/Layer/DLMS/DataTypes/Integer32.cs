/*
 * Wraps a signed 32-bit value under the DLMS DoubleLong tag. Encoding and decoding go through
 * AXDRConverter's Int32 calls. Both methods are virtual and the setter is protected, so a subclass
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
    public class Integer32 : IAXDR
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
        public int Value { get; protected set; }

        private readonly string _description = StringTable.DecodedString264();
        /// <summary>
        /// In DLMS naming, DoubleLong is the 32-bit signed type, twice the width of Long.
        /// </summary>
        private readonly DataTypeTags _dataType = DataTypeTags.DoubleLong;

        /// <summary>
        /// Initializes a new instance of the Integer32 class.
        /// </summary>
        public Integer32()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Integer32 class.
        /// </summary>
        public Integer32(int n)
        {
            Value = n;
        }

        #region Interface IData

        public virtual byte[] Encode()
        {
            // The overload is chosen by the int type of Value, so the 32-bit conversion is used.
            return AXDRConverter.GetBytes(Value);
        }

        public virtual void Decode(MemoryStream stream)
        {            
            Value = AXDRConverter.ToInt32(stream);
        }

        public override string ToString()
        {
            // The decimal form is built first and is replaced when PrintHex is on. The hex form
            // uses its own string-table format for this width.
            string s = String.Format(StringTable.DecodedString246(), Value);
            if (FormatOptions.PrintHex)
                s = String.Format(StringTable.DecodedString265(), Value);
            return Description + StringTable.DecodedString237() + s;
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            // The DTO holds the value as an int, with DoubleLong as its type tag.
            return new DlmsValueDTO(Description, DataType, Value);
        }
        #endregion
    }
}
