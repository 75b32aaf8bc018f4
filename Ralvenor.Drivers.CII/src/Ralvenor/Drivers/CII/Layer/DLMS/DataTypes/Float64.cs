/*
 * Wraps a 64-bit double under the DLMS Float64 tag. AXDRConverter handles the byte conversion in
 * both directions, and the text and DTO output are built from Description and Value.
 */
using System;
using System.IO;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class Float64 : IAXDR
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
        /// Float value
        /// </summary>
        public double Value { get; private set; }

        private readonly string _description = StringTable.DecodedString260();
        private readonly DataTypeTags _dataType = DataTypeTags.Float64;

        /// <summary>
        /// Initializes a new instance of the Float64 class.
        /// </summary>
        public Float64()
        {
            // NaN lets an unset value be told apart from 0. NaN never equals itself, so test for
            // it with Double.IsNaN.
            Value = Double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the Float64 class.
        /// </summary>
        /// <param name="f">Float value</param>
        public Float64(double f)
        {
            Value = f;
        }

        #region Interface IData

        public byte[] Encode()
        {
            // The overload is chosen by the double type of Value, so this takes the 64-bit path
            // rather than the float one.
            return AXDRConverter.GetBytes(Value);
        }

        public void Decode(MemoryStream stream)
        {
            Value = AXDRConverter.ToDouble(stream);
        }
        
        public override string ToString()
        {
            // double.ToString uses the current culture, so the decimal separator can vary between
            // machines.
            return Description + StringTable.DecodedString237() + Value.ToString();
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            return new DlmsValueDTO(Description, DataType, Value);
        }
        #endregion
    }
}
