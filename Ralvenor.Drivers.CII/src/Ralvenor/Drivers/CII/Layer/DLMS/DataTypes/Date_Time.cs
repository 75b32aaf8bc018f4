/*
 * Wraps a DLMS date-time value as a DateTime and hands its byte conversion to AXDRConverter in
 * both directions. The parameterless constructor leaves Value at default(DateTime) until Decode
 * runs.
 */
using System;
using System.IO;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class Date_Time : IAXDR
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
        /// DateTime value
        /// </summary>
        public DateTime Value { get; private set; }

        private readonly string _description = StringTable.DecodedString257();
        private readonly DataTypeTags _dataType = DataTypeTags.DateTime;

        /// <summary>
        /// Initializes a new instance of the Date_Time class.
        /// </summary>
        public Date_Time()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Date_Time class.
        /// </summary>
        /// <param name="dateTime">DateTime in DateTime value</param>
        public Date_Time(DateTime dateTime)
        {
            Value = dateTime;
        }

        #region Interface IData

        public byte[] Encode()
        {
            return AXDRConverter.GetBytesDateTime(Value);
        }

        public void Decode(MemoryStream stream)
        {
            // Value changes only here or in the constructor, because its setter is private.
            Value = AXDRConverter.ToDateTime(stream);
        }
        
        public override string ToString()
        {
            // DateTime.ToString uses the current culture, so this text can differ between
            // machines.
            return Description + StringTable.DecodedString237() + Value.ToString();
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            // The DTO carries the DateTime itself, not its text form.
            return new DlmsValueDTO(Description, DataType, Value);
        }
        #endregion
    }
}
