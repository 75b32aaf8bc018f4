/*
 * Describes an array type as an element count followed by the type description shared by every
 * element; this is the nested part that Type_Description stores after tag 1. Encode and Decode
 * handle the two parts in the same order. Because the element description is itself a
 * Type_Description, arrays of arrays or of structures nest recursively.
 */
using System.Collections.Generic;
using System.IO;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes.SpecialTypes
{

    /// <summary>
    /// Type_Description_Array
    /// </summary>
    public class Type_Description_Array : IAXDR
    {
        private readonly string description = StringTable.DecodedString279();
        private readonly DataTypeTags dataType = DataTypeTags.Unknown;

        public string Description => description;
        public DataTypeTags DataType => dataType;

        public Type_Description_Array()
        {
        }
        public Type_Description_Array(ushort numberOfElements, Type_Description typeDescription)
        {
            Set_NumberOfElements(numberOfElements);
            Set_TypeDescription(typeDescription);
        }

        /// <summary>
        /// Both fields stay null after the parameterless constructor until the setters or Decode
        /// run, and Encode and Get_NumberOfElements need them set first.
        /// </summary>
        private Unsigned16 numberOfElements;
        private Type_Description typeDescription;

        public void Set_NumberOfElements(ushort numerOfElements)
        {
            numberOfElements = new Unsigned16(numerOfElements);
        }
        public void Set_TypeDescription(Type_Description typeDescription)
        {
            this.typeDescription = typeDescription;
        }

        public ushort Get_NumberOfElements()
        {
            return numberOfElements.Value;
        }
        public Type_Description Get_TypeDescription()
        {
            return typeDescription;
        }

        public byte[] Encode()
        {
            var bytes = new List<byte>();
            // The count goes first and the element type second. Decode reads in this order, so
            // swapping these lines would break round trips.
            bytes.AddRange(numberOfElements.Encode());
            bytes.AddRange(typeDescription.Encode());
            return bytes.ToArray();
        }

        public void Decode(MemoryStream stream)
        {
            // New instances are made on every call, so a decoded array never shares objects with
            // its earlier state.
            numberOfElements = new Unsigned16();
            typeDescription = new Type_Description();

            numberOfElements.Decode(stream);
            typeDescription.Decode(stream);                        
        }

        public override string ToString()
        {
            return Description + StringTable.DecodedString237() + numberOfElements?.ToString() + StringTable.DecodedString86() + typeDescription.ToString();
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            var values = new List<DlmsDataBaseDTO>();
            return new DlmsValuesCollectionDTO(Description, DataType, values);
        }
    }
}
