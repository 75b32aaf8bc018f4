/*
 * Holds a DLMS compact array as a type description plus an octet string of packed element bytes,
 * and expands those bytes into DlmsLayer trees on demand. Decode and Encode handle the two parts
 * in the same order: description first, then contents. Expand walks the contents using the type
 * description as a template. Structures recurse over their field descriptions, arrays repeat their
 * element description a fixed number of times, and any other tag decodes one value.
 * ToDataTransferObject expands the contents on every call, while ToString shows only the
 * description text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.DLMS.DataTypes.SpecialTypes;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class Data_CompactArray : IAXDR
    {
        /// <summary>
        /// Template for every element in the contents. It is set by Decode or by the two-argument
        /// constructor and is null otherwise.
        /// </summary>
        private Type_Description _typeDescription;
        /// <summary>
        /// Packed element data kept as an octet string. Expand converts its Value back into bytes
        /// before reading.
        /// </summary>
        private OctetString _arrayContents;

        public string Description
        {
            get { return _description; }
        }

        public DataTypeTags DataType
        {
            get { return _dataType; }
        }
        
        private readonly string _description = StringTable.DecodedString252();
        private readonly DataTypeTags _dataType = DataTypeTags.CompactArray;

        /// <summary>
        /// Initializes a new instance of the Data_CompactArray class.
        /// </summary>
        public Data_CompactArray()
        { }

        /// <summary>
        /// Initializes a new instance of the Data_CompactArray class.
        /// </summary>
        public Data_CompactArray(Type_Description typeDescription, string hexArrayContents)
        {
            PutArrayDescription(typeDescription);
            PutArrayContents(hexArrayContents);
        }

        #region Interface IData

        /// <summary>
        /// Both parts are read from the same stream, so the description must be decoded before the
        /// contents.
        /// </summary>
        public void Decode(MemoryStream stream)
        {
            _typeDescription = new Type_Description();
            _typeDescription.Decode(stream);

            _arrayContents = new OctetString();
            _arrayContents.Decode(stream);
        }

        public byte[] Encode()
        {
            List<byte> bytes = new List<byte>();
            bytes.AddRange(_typeDescription.Encode());
            bytes.AddRange(_arrayContents.Encode());
            return bytes.ToArray();
        }

        public List<DlmsLayer> Expand()
        {
            // Expansion reads from a new stream over the converted contents, so it does not touch
            // the position of the stream this object was decoded from.
            MemoryStream stream = new MemoryStream(AXDRConverter.ToByteArray(_arrayContents.Value));

            List<DlmsLayer> values = new List<DlmsLayer>();
            // Each pass decodes one top-level element, and the loop ends when the bytes run out.
            // The element count is therefore not stored and follows from the content length.
            // Example: a structure whose two fields take 3 bytes together, with 6 content bytes,
            // makes the loop run twice and return two structure layers. Empty contents give an
            // empty list.
            while (stream.Position < stream.Length)
            {
                switch (_typeDescription.Tag)
                {
                    case Type_Description.Tags.Structure:
                        values.Add(OnStructureElement(_typeDescription.Get_Structure(), stream));
                        break;
                    case Type_Description.Tags.Array:
                        values.Add(this.OnArrayElement(_typeDescription.Get_Array(), stream));
                        break;
                    default:
                        values.Add(OnOtherTypeElement(_typeDescription.Tag, stream));
                        break;
                }
            }
            return values;
        }

        public override string ToString()
        {
            return Description + StringTable.DecodedString253();
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            // Expand runs on every call; its result is not cached.
            var items = Expand().Select(element => element.ToDataTransferObject()).ToList();
            return new DlmsValuesCollectionDTO(Description, DataType, items);
        }
        #endregion


        private void PutArrayDescription(Type_Description typeDescription)
        {
            _typeDescription = typeDescription;
        }

        private void PutArrayContents(string hexArrayContents)
        {
            _arrayContents = new OctetString(hexArrayContents);
        }

        private Type_Description GetArrayDescription()
        {
            return _typeDescription;
        }

        private string GetArrayContents()
        {
            return _arrayContents.Value;
        }

        /// <summary>
        /// Reads Get_NumberOfElements items of a single element description from the shared stream,
        /// recursing for nested structures and arrays, and wraps the items as one Array layer.
        /// </summary>
        private DlmsLayer OnArrayElement(Type_Description_Array arrayDescp, MemoryStream stream)
        {
            List<DlmsLayer> values = new List<DlmsLayer>();
            var typeDesp = arrayDescp.Get_TypeDescription();

            for (int i = 0; i < arrayDescp.Get_NumberOfElements(); i++)
            {
                switch (typeDesp.Tag)
                {
                    case Type_Description.Tags.Structure:
                        values.Add(this.OnStructureElement(typeDesp.Get_Structure(), stream));
                        break;
                    case Type_Description.Tags.Array:
                        values.Add(this.OnArrayElement(typeDesp.Get_Array(), stream));
                        break;
                    default:
                        values.Add(this.OnOtherTypeElement(typeDesp.Tag, stream));
                        break;
                }
            }
            return new DlmsLayer(DataTypeTags.Array, values);
        }

        /// <summary>
        /// Reads one value per field description, in the order the description lists them, so that
        /// order must match the byte order in the contents. The values are wrapped as a Structure
        /// layer.
        /// </summary>
        private DlmsLayer OnStructureElement(Type_Description_Structure structDescp, MemoryStream stream)
        {
            List<DlmsLayer> values = new List<DlmsLayer>();
            var types = structDescp.Get_TypeDescriptionList();

            foreach (var desc in types)
            {
                switch (desc.Tag)
                {
                    case Type_Description.Tags.Structure:
                        values.Add(this.OnStructureElement(desc.Get_Structure(), stream));
                        break;
                    case Type_Description.Tags.Array:
                        values.Add(OnArrayElement(desc.Get_Array(), stream));
                        break;
                    default:
                        values.Add(OnOtherTypeElement(desc.Tag, stream));
                        break;
                }
            }
            return new DlmsLayer(DataTypeTags.Structure, values);
        }

        private DlmsLayer OnOtherTypeElement(Type_Description.Tags tag, MemoryStream stream)
        {
            // Values in the contents carry no tag of their own. The tag from the description is
            // therefore converted with ToDlmsDataTypeFlag and passed to Decode instead of being
            // read from the stream.
            var element = new DlmsLayer();
            int tagVal = (int)tag;
            element.Decode(tagVal.ToDlmsDataTypeFlag(), stream);
            return element;
        }
    }
}
