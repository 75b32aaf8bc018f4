using System.IO;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class Bitstring : IAXDR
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
        /// A bitstring as a string
        /// </summary>
        public string Value { get; private set; }

        private readonly string _description = StringTable.DecodedString248();
        private readonly DataTypeTags _dataType = DataTypeTags.BitString;

        /// <summary>
        /// Initializes a new instance of the Bitstring class.
        /// </summary>
        public Bitstring()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Bitstring class.
        /// </summary>
        /// <param name="bitString">The bitstring converted to a string</param>
        public Bitstring(string bitString)
        {
            Set_Bitstring(bitString);
        }

        public void Set_Bitstring(string bitString)
        {
            Value = bitString;
        }

        #region Interface IData

        public byte[] Encode()
        {
            return AXDRConverter.GetBytesBitstring(Value, -1);
        }

        public void Decode(MemoryStream stream)
        {
            Value = AXDRConverter.ToBitstring(stream);
        }

        public override string ToString()
        {
            return Description + StringTable.DecodedString237() + Value;
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
        #endregion
    }
}
