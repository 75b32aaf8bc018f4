/*
 * Holds a string as a DLMS UTF-8 string. Decode and Encode delegate to the ToUTF8String and
 * GetBytesUTF8String helpers, and ToString appends the text to the description.
 */
using System.IO;

using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// UTF8 string, data type [12]
    /// </summary>
    public class UTF8String : IAXDR
    {
        private readonly string description = StringTable.DecodedString276();
        private readonly DataTypeTags dataType = DataTypeTags.UTF8String;

        /// <summary>
        /// Backing field for Value, written only by the constructors and Decode because the setter
        /// is private.
        /// </summary>
        private string value;
       
        public string Description => description;
        
        public DataTypeTags DataType => dataType;

        public UTF8String()
        {
        }
        public UTF8String(string s) => Value = s;
        public UTF8String(string hex, int size) => Value = hex;
       
        /// <summary>
        /// Converted value
        /// </summary>
        public string Value 
        { 
            get => value; 
            private set => this.value = value; 
        }
        
        public void Decode(MemoryStream stream)
        {
            // The same -1 argument goes to both helpers, keeping Decode and Encode symmetric.
            Value = stream.ToUTF8String(-1);
        }
        public byte[] Encode()
        {
            return Value.GetBytesUTF8String(-1);
        }
        public override string ToString()
        {
            // Concatenation turns a null Value into nothing, leaving only the description and
            // separator.
            return Description + StringTable.DecodedString237() + Value;
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
    }
}
