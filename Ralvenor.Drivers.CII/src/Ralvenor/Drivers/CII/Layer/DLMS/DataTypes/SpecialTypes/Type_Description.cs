/*
 * Describes a DLMS data type rather than a value: a one-byte tag, plus a nested description for
 * arrays and structures held in the private value field. Type_Description and
 * Type_Description_Array call each other's Encode and Decode, so nested array and structure
 * descriptions recurse to any depth. The setters and SetFromTag fix the tag and nested part
 * together, and the Get_ methods and GetValueFromTag read them back. Encode and Decode write or
 * read the same tag-then-nested layout.
 */
using System;
using System.Collections.Generic;
using System.IO;

using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes.SpecialTypes
{

    /// <summary>
    /// Type_Description
    /// </summary>
    public class Type_Description : IAXDR
    {
        /// <summary>
        /// The numeric values are the tag bytes written by Encode and read by Decode. NoValueSet is
        /// -1, which is exactly what casting MemoryStream.ReadByte yields at end of stream.
        /// </summary>
        public enum Tags
        {
            NoValueSet = -1,

            NullData = 0,
            Array = 1,
            Structure = 2,
            Boolean = 3,
            BitString = 4,
            DoubleLong = 5,
            DoubleLongUnsigned = 6,
            FloatingPoint = 7,
            OctetString = 9,
            VisibleString = 10,
            Bcd = 13,
            Integer = 15,
            Long = 16,
            Unsigned = 17,
            LongUnsigned = 18,
            Long64 = 20,
            Long64Unsigned = 21,
            Enum = 22,
            Float32 = 23,
            Float64 = 24,
            DateTime = 25,
            Date = 26,
            Time = 27,
            DontCare = 255
        }

        private readonly string description = StringTable.DecodedString278();
        private readonly DataTypeTags dataType = DataTypeTags.Unknown;

        public string Description => description;
        public DataTypeTags DataType => dataType;
       

        public Type_Description()
        {
        }
        public Type_Description(Tags tag)
        {
            SetFromTag(tag, new NULL());
        }
        /// <summary>
        /// Used for Array and Structure, where obj carries the nested description; scalar tags
        /// discard obj.
        /// </summary>
        public Type_Description(Tags tag, IAXDR obj)
        {
            SetFromTag(tag, obj);
        }

        /// <summary>
        /// Until a setter or Decode runs, this is the enum default 0, which is NullData.
        /// </summary>
        public Tags Tag { get; private set; }
        /// <summary>
        /// Non-null only for Array and Structure, because every other setter clears it, and that is
        /// what keeps Encode from writing a nested part for scalar tags.
        /// </summary>
        private IAXDR value;

        /// <summary>
        /// For Array and Structure, data must be a Type_Description_Array or a
        /// Type_Description_Structure respectively, or the cast throws InvalidCastException. Every
        /// other listed tag ignores data. A tag outside the switch, such as NoValueSet, changes
        /// nothing and leaves the previous Tag and value in place.
        /// </summary>
        public void SetFromTag(Tags tag, object data)
        {
            switch (tag)
            {
                case Tags.NullData: Set_NullData(); break;
                case Tags.Array: Set_Array((Type_Description_Array)data); break;
                case Tags.Structure: Set_Structure((Type_Description_Structure)data); break;
                case Tags.Boolean: Set_Boolean(); break;
                case Tags.BitString: Set_BitString(); break;
                case Tags.DoubleLong: Set_DoubleLong(); break;
                case Tags.DoubleLongUnsigned: Set_DoubleLongUnsigned(); break;
                case Tags.FloatingPoint: Set_FloatingPoint(); break;
                case Tags.OctetString: Set_OctetString(); break;
                case Tags.VisibleString: Set_GraphicString(); break;
                case Tags.Bcd: Set_Bcd(); break;
                case Tags.Integer: Set_Integer(); break;
                case Tags.Long: Set_Long(); break;
                case Tags.Unsigned: Set_Unsigned(); break;
                case Tags.LongUnsigned: Set_LongUnsigned(); break;
                case Tags.Long64: Set_Long64(); break;
                case Tags.Long64Unsigned: Set_Long64Unsigned(); break;
                case Tags.Enum: Set_Enum(); break;
                case Tags.Float32: Set_Float32(); break;
                case Tags.Float64: Set_Float64(); break;
                case Tags.DateTime: Set_DateTime(); break;
                case Tags.Date: Set_Date(); break;
                case Tags.Time: Set_Time(); break;
                case Tags.DontCare: Set_DontCare(); break;
            }
        }

        /// <summary>
        /// Each scalar setter pairs its tag with a null value, so Encode emits the tag byte alone.
        /// </summary>
        public void Set_NullData()
        {
            Tag = Tags.NullData;
            value = null;
        }
        /// <summary>
        /// The array description becomes the nested part, and Encode appends its bytes right after
        /// tag byte 1.
        /// </summary>
        public void Set_Array(Type_Description_Array data)
        {
            Tag = Tags.Array;
            value = data;
        }
        public void Set_Structure(Type_Description_Structure data)
        {
            Tag = Tags.Structure;
            value = data;
        }
        public void Set_Boolean()
        {
            Tag = Tags.Boolean;
            value = null;
        }
        public void Set_BitString()
        {
            Tag = Tags.BitString;
            value = null;
        }
        public void Set_DoubleLong()
        {
            Tag = Tags.DoubleLong;
            value = null;
        }
        public void Set_DoubleLongUnsigned()
        {
            Tag = Tags.DoubleLongUnsigned;
            value = null;
        }
        public void Set_FloatingPoint()
        {
            Tag = Tags.FloatingPoint;
            value = null;
        }
        public void Set_OctetString()
        {
            Tag = Tags.OctetString;
            value = null;
        }
        public void Set_GraphicString()
        {
            Tag = Tags.VisibleString;
            value = null;
        }
        public void Set_Bcd()
        {
            Tag = Tags.Bcd;
            value = null;
        }
        public void Set_Integer()
        {
            Tag = Tags.Integer;
            value = null;
        }
        public void Set_Long()
        {
            Tag = Tags.Long;
            value = null;
        }
        public void Set_Unsigned()
        {
            Tag = Tags.Unsigned;
            value = null;
        }
        public void Set_LongUnsigned()
        {
            Tag = Tags.LongUnsigned;
            value = null;
        }
        public void Set_Long64()
        {
            Tag = Tags.Long64;
            value = null;
        }
        public void Set_Long64Unsigned()
        {
            Tag = Tags.Long64Unsigned;
            value = null;
        }
        public void Set_Enum()
        {
            Tag = Tags.Enum;
            value = null;
        }
        public void Set_Float32()
        {
            Tag = Tags.Float32;
            value = null;
        }
        public void Set_Float64()
        {
            Tag = Tags.Float64;
            value = null;
        }
        public void Set_DateTime()
        {
            Tag = Tags.DateTime;
            value = null;
        }
        public void Set_Date()
        {
            Tag = Tags.Date;
            value = null;
        }
        public void Set_Time()
        {
            Tag = Tags.Time;
            value = null;
        }
        public void Set_DontCare()
        {
            Tag = Tags.DontCare;
            value = null;
        }

        /// <summary>
        /// The argument only chooses the branch. Scalar branches return the stored Tag whatever tag
        /// was asked for. Array and Structure cast the stored value, which gives null for a scalar
        /// description and throws InvalidCastException when the value holds the other compound
        /// kind. Tags outside the list raise DlmsPduException.
        /// </summary>
        public object GetValueFromTag(Tags tag)
        {
            switch (tag)
            {
                case Tags.NullData: return Get_NullData();
                case Tags.Array: return Get_Array();
                case Tags.Structure: return Get_Structure();
                case Tags.Boolean: return Get_Boolean();
                case Tags.BitString: return Get_BitString();
                case Tags.DoubleLong: return Get_DoubleLong();
                case Tags.DoubleLongUnsigned: return Get_DoubleLongUnsigned();
                case Tags.FloatingPoint: return Get_FloatingPoint();
                case Tags.OctetString: return Get_OctetString();
                case Tags.VisibleString: return Get_GraphicString();
                case Tags.Bcd: return Get_Bcd();
                case Tags.Integer: return Get_Integer();
                case Tags.Long: return Get_Long();
                case Tags.Unsigned: return Get_Unsigned();
                case Tags.LongUnsigned: return Get_LongUnsigned();
                case Tags.Long64: return Get_Long64();
                case Tags.Long64Unsigned: return Get_Long64Unsigned();
                case Tags.Enum: return Get_Enum();
                case Tags.Float32: return Get_Float32();
                case Tags.Float64: return Get_Float64();
                case Tags.DateTime: return Get_DateTime();
                case Tags.Date: return Get_Date();
                case Tags.Time: return Get_Time();
                case Tags.DontCare: return Get_DontCare();
                default: throw new DlmsPduException(StringTable.DecodedString243(), StringTable.DecodedString244());
            }
        }

        /// <summary>
        /// Every scalar getter returns Tag itself, since a scalar description has no content beyond
        /// its tag.
        /// </summary>
        public Tags Get_NullData()
        {
            return Tag;
        }
        public Type_Description_Array Get_Array()
        {
            return (Type_Description_Array)value;
        }
        public Type_Description_Structure Get_Structure()
        {
            return (Type_Description_Structure)value;
        }
        public Tags Get_Boolean()
        {
            return Tag;
        }
        public Tags Get_BitString()
        {
            return Tag;
        }
        public Tags Get_DoubleLong()
        {
            return Tag;
        }
        public Tags Get_DoubleLongUnsigned()
        {
            return Tag;
        }
        public Tags Get_FloatingPoint()
        {
            return Tag;
        }
        public Tags Get_OctetString()
        {
            return Tag;
        }
        public Tags Get_GraphicString()
        {
            return Tag;
        }
        public Tags Get_Bcd()
        {
            return Tag;
        }
        public Tags Get_Integer()
        {
            return Tag;
        }
        public Tags Get_Long()
        {
            return Tag;
        }
        public Tags Get_Unsigned()
        {
            return Tag;
        }
        public Tags Get_LongUnsigned()
        {
            return Tag;
        }
        public Tags Get_Long64()
        {
            return Tag;
        }
        public Tags Get_Long64Unsigned()
        {
            return Tag;
        }
        public Tags Get_Enum()
        {
            return Tag;
        }
        public Tags Get_Float32()
        {
            return Tag;
        }
        public Tags Get_Float64()
        {
            return Tag;
        }
        public Tags Get_DateTime()
        {
            return Tag;
        }
        public Tags Get_Date()
        {
            return Tag;
        }
        public Tags Get_Time()
        {
            return Tag;
        }
        public Tags Get_DontCare()
        {
            return Tag;
        }


        public byte[] Encode()
        {
            // The cast keeps the low byte of the enum, so Array writes 0x01 and DontCare writes
            // 0xFF.
            var bytes = new List<byte> { (byte)Tag };
            // For example, an array of three Unsigned elements writes 0x01 and then the nested
            // Type_Description_Array bytes: the count as an Unsigned16, followed by the element
            // description, whose single byte is 0x11 (17).
            if(value != null)
                bytes.AddRange(value.Encode());
            return bytes.ToArray();
        }
        public void Decode(MemoryStream stream)
        {
            // Reads exactly one byte; at end of stream ReadByte gives -1, which casts to
            // NoValueSet.
            Tag = (Tags)stream.ReadByte();
            if(Tag == Tags.Array)
            {
                // A fresh nested object is created on each call and decodes from the current
                // position. The stream must therefore hold the count and element description right
                // after the tag.
                value = new Type_Description_Array();
                value.Decode(stream);
            }
            else
            {
                // Structure decoding works the same way through Type_Description_Structure, and
                // scalar tags consume no further bytes.
                if (Tag == Tags.Structure)
                {
                    value = new Type_Description_Structure();
                    value.Decode(stream);
                }
            }
        }

        public override string ToString()
        {
            // The null-conditional call leaves just the description and separator for scalar tags,
            // whose value is null.
            return Description + StringTable.DecodedString237() + value?.ToString();
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            // The DTO receives the nested description object itself, or null for scalar tags.
            return new DlmsValueDTO(Description, DataType, value);
        }
    }
}
