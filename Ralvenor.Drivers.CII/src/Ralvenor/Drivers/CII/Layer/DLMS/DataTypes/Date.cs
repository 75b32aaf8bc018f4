using System;
using System.IO;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class Date : IAXDR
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
        /// The date as DateTime value.
        /// </summary>
        public DateTime Value;

        private readonly string _description = StringTable.DecodedString256();
        private readonly DataTypeTags _dataType = DataTypeTags.Date;

        /// <summary>
        /// Initializes a new instance of the Date class.
        /// </summary>
        public Date()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Date class.
        /// </summary>
        /// <param name="dateTime">The DateTime as DateTime value</param>
        public Date(DateTime dateTime)
        {
            Value = dateTime;
        }

        #region Interface IData

        public byte[] Encode()
        {
            return AXDRConverter.GetBytesDate(Value);
        }

        public void Decode(MemoryStream stream)
        {
            Value = AXDRConverter.ToDate(stream);
        }

        public override string ToString()
        {
            return Description + StringTable.DecodedString237() + Value.ToShortDateString();
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
        #endregion
    }
}
