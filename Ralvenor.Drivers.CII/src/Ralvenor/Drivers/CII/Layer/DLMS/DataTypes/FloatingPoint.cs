/*
 * Wraps a 32-bit float under the DLMS FloatingPoint tag. It uses the same AXDRConverter float
 * calls as Float32, so the same bytes decode into either class, and only DataType and Description
 * tell them apart.
 */
using System;
using System.IO;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    /// <summary>
    /// Float32 
    /// </summary>
    public class FloatingPoint : IAXDR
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
        public float Value { get; private set; }

        private readonly string _description = StringTable.DecodedString261();
        /// <summary>
        /// This tag is the only thing that separates this type from Float32 in the DTO and in any
        /// code that switches on DataType.
        /// </summary>
        private readonly DataTypeTags _dataType = DataTypeTags.FloatingPoint;

        /// <summary>
        /// Initializes a new instance of the FloatingPoint class.
        /// </summary>
        public FloatingPoint()
        {
            // NaN lets an unset value be told apart from 0. Test for it with Single.IsNaN, because
            // NaN never equals itself.
            Value = Single.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the FloatingPoint class.
        /// </summary>
        /// <param name="f">Float value</param>
        public FloatingPoint(float f)
        {
            Value = f;
        }

        #region Interface IData

        public byte[] Encode()
        {
            return AXDRConverter.GetBytes(Value);
        }

        public void Decode(MemoryStream stream)
        {
            // Value changes only here or in the constructor, because its setter is private.
            Value = AXDRConverter.ToFloat(stream);
        }
        
        public override string ToString()
        {
            // Uses current-culture float formatting, so the decimal separator can vary between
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
