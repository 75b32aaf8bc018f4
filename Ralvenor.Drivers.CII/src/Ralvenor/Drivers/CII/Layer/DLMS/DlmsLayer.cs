/*
 * Holds one DLMS Data value as a tag plus a typed value object and converts it between bytes and
 * objects. Decoding reads or takes a tag, builds a fresh empty value for it through CreateValue,
 * and lets that value read its own bytes from the stream. Encoding writes the tag byte followed by
 * the value's bytes. A new instance stands for null data until it is decoded.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.DLMS.DataTypes;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS
{
    /// <summary>
    /// The DLMS Data choice: a data type tag and the value it announces.
    /// </summary>
    public class DlmsLayer
    {
        /// <summary>
        /// By default Encode writes tag byte 0 followed by the NULL value's bytes.
        /// </summary>
        public DataTypeTags Tag { get; private set; } = DataTypeTags.NullData;

        public IAXDR Value { get; private set; } = new NULL();

        public DlmsLayer()
        {
        }

        public DlmsLayer(DataTypeTags tag, List<DlmsLayer> values)
        {
            Tag = tag;
            // Array builds an array value from the children; every other tag builds a structure
            // value from them.
            Value = tag == DataTypeTags.Array ? new Data_Array(values) : new Data_Struct(values);
        }

        /// <summary>
        /// Reads the tag, then the value it announces.
        /// </summary>
        public void Decode(MemoryStream stream)
        {
            // ReadByte gives -1 at end of stream. ToDlmsDataTypeFlag refuses that with a
            // DlmsPduException, as it does any byte that is no listed tag.
            Decode(stream.ReadByte().ToDlmsDataTypeFlag(), stream);
        }

        /// <summary>
        /// Reads the value of a known tag.
        /// </summary>
        public void Decode(DataTypeTags tag, MemoryStream stream)
        {
            // The value is always replaced by a new object, so decoding into a reused instance
            // keeps nothing of the old value.
            Tag = tag;
            Value = CreateValue(tag);
            Value.Decode(stream);
        }

        public byte[] Encode()
        {
            // One tag byte comes first; tag Unsigned (17) prefixes the value bytes with 0x11.
            return new[] { (byte)Tag }.Concat(Value.Encode()).ToArray();
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            return Value.ToDataTransferObject();
        }

        private static IAXDR CreateValue(DataTypeTags tag)
        {
            switch (tag)
            {
                case DataTypeTags.NullData: return new NULL();
                case DataTypeTags.Array: return new Data_Array();
                case DataTypeTags.Structure: return new Data_Struct();
                case DataTypeTags.Boolean: return new BOOLean();
                case DataTypeTags.BitString: return new Bitstring();
                case DataTypeTags.DoubleLong: return new Integer32();
                case DataTypeTags.DoubleLongUnsigned: return new Unsigned32();
                case DataTypeTags.FloatingPoint: return new FloatingPoint();
                case DataTypeTags.OctetString: return new OctetString();
                case DataTypeTags.VisibleString: return new VisibleString();
                case DataTypeTags.UTF8String: return new UTF8String();
                case DataTypeTags.Integer: return new Integer8();
                case DataTypeTags.Long: return new Integer16();
                case DataTypeTags.Unsigned: return new Unsigned8();
                case DataTypeTags.LongUnsigned: return new Unsigned16();
                case DataTypeTags.CompactArray: return new Data_CompactArray();
                case DataTypeTags.Long64: return new Integer64();
                case DataTypeTags.Long64Unsigned: return new Unsigned64();
                case DataTypeTags.Enum: return new EnumData();
                case DataTypeTags.Float32: return new Float32();
                case DataTypeTags.Float64: return new Float64();
                case DataTypeTags.DateTime: return new Date_Time();
                case DataTypeTags.Date: return new Date();
                case DataTypeTags.Time: return new Time();
                // Unknown, Bcd and DontCare have no value type and end up here.
                default: throw new DlmsPduException(nameof(DlmsLayer), $"The data type {tag} is not supported.");
            }
        }
    }
}
