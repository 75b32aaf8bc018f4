/*
 * Wraps a DateTime as a DLMS time value, leaving the byte layout to the GetBytesTime and ToTime
 * helpers.
 */
using System;
using System.IO;

using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// Time, data type [27]
    /// </summary>
    public class Time : IAXDR
    {
        private readonly string description = StringTable.DecodedString271();
        private readonly DataTypeTags dataType = DataTypeTags.Time;


        public string Description => description;
        public DataTypeTags DataType => dataType;

        public Time()
        {
        }
        public Time(DateTime dateTime)
        {
            Value = dateTime;
        }

        /// <summary>
        /// A public field rather than a property, so callers may assign it directly; the default
        /// constructor leaves it at DateTime.MinValue.
        /// </summary>
        public DateTime Value;


        public byte[] Encode()
        {
            return Value.GetBytesTime();
        }
        public void Decode(MemoryStream stream)
        {
            Value = stream.ToTime();
        }
        public override string ToString()
        {
            // ToShortTimeString follows the current culture, so this text can differ between
            // machines.
            return $"{Description}{StringTable.DecodedString237()}{Value.ToShortTimeString()}";
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            // The DTO carries the whole DateTime, date part included.
            return new DlmsValueDTO(Description, DataType, Value);
        }
    }
}
