using System;
using System.IO;
using System.Text;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class BOOLean : IAXDR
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
        /// Boolean data type can be either 'true' or 'false'.
        /// </summary>
        public bool Value { get; private set; }

        private readonly string _description = StringTable.DecodedString249();
        private readonly DataTypeTags _dataType = DataTypeTags.Boolean;

        /// <summary>
        /// Initializes a new instance of the BOOLean class.
        /// </summary>
        public BOOLean()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BOOLean class.
        /// </summary>
        /// <param name="b">A bool as either true or false.</param>
        public BOOLean(bool b)
        {
            Value = b;
        }

        #region Interface IData

        public byte[] Encode()
        {
            return AXDRConverter.GetBytes(Value);
        }

        public void Decode(MemoryStream stream)
        {
           Value = AXDRConverter.ToBoolean(stream);
        }
        
        public override string ToString()
        {
            return string.Format(StringTable.DecodedString250(), Description, Value);
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
        #endregion
    }
}
