/*
 * Holds a string as a DLMS visible string, which the ToVisibleString and GetBytesVisibleString
 * helpers read and write. ToString appends the text to the description.
 */
using System.IO;

using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// Graphic string, data type [10]
    /// </summary>
    public class VisibleString : IAXDR
    {
        private readonly string description = StringTable.DecodedString277();
        private readonly DataTypeTags dataType = DataTypeTags.VisibleString;

        /// <summary>
        /// Written only by the constructors and Decode, since the Value setter is private.
        /// </summary>
        private string value;
       
        public string Description => description;
        
        public DataTypeTags DataType => dataType;

        public VisibleString()
        {
        }
        public VisibleString(string s) => Value = s;
        public VisibleString(string hex, int size) => Value = hex;
       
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
            // Passes -1 just as Encode does, so both helpers are called the same way in each
            // direction.
            Value = stream.ToVisibleString(-1);
        }
        public byte[] Encode()
        {
            return Value.GetBytesVisibleString(-1);
        }
        public override string ToString()
        {
            // A null Value adds nothing after the separator, since string concatenation treats
            // null as empty.
            return Description + StringTable.DecodedString237() + Value;
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
    }
}
