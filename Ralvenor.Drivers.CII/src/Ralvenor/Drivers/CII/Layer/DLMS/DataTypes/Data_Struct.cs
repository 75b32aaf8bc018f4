/*
 * Holds a DLMS structure as an ordered list of DlmsLayer fields and converts it to and from A-XDR
 * bytes. Decode always reads a leading field count and then one DlmsLayer per field. Encode writes
 * that count only when Size is -1, then writes each field's encoding. ToString renders the fields
 * as an indented tree, and ToDataTransferObject builds a collection DTO from each field's DTO.
 * StructLength is exposed to JSON under the name Count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class Data_Struct : IAXDR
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
        /// Is null rather than zero while Value is unset, for example after the parameterless
        /// constructor.
        /// </summary>
        [JsonProperty("Count")]
        public int? StructLength
        {
            get { return Value?.Count; }
        }

        /// <summary>
        /// The value of this struct as a list DlmsLayers
        /// </summary>
        public List<DlmsLayer> Value { get; private set; }

        /// <summary>
        /// Affects only Encode and is left out of JSON. Decode never changes it.
        /// </summary>
        [JsonIgnore]
        public int Size { get; private set; }

        private readonly string _description = StringTable.DecodedString254();
        private readonly DataTypeTags _dataType = DataTypeTags.Structure;

        /// <summary>
        /// Initializes a new instance of the Data_Struct class.
        /// </summary>
        public Data_Struct()
        {
            // -1 is the default, so the count is written unless a caller passes another size.
            Size = -1;
        }

        /// <summary>
        /// Initializes a new instance of the Data_Struct class.
        /// </summary>
        /// <param name="dataStruct">The struct contents as DlmsLayers.</param>
        public Data_Struct(List<DlmsLayer> dataStruct)
        {
            Value = dataStruct;
            Size = -1;
        }

        /// <summary>
        /// Initializes a new instance of the Data_Struct class.
        /// </summary>
        /// <param name="dataStruct">The struct contents as DlmsLayers.</param>
        /// <param name="size">-1 to encode the element count, any other value to leave it out.</param>
        public Data_Struct(List<DlmsLayer> dataStruct, int size)
        {
            Value = dataStruct;
            Size = size;
        }

        #region Interface IData

        public void Decode(MemoryStream stream)
        {
            List<DlmsLayer> data = new List<DlmsLayer>();

            // The count is read regardless of Size, since Size only governs Encode.
            var numOfStructElements = AXDRConverter.ToVariableSize(stream);
            for (int i = 0; i < numOfStructElements; i++)
            {
                var item = new DlmsLayer();
                item.Decode(stream);   
                data.Add(item);
            }
            Value = data;
        }

        public byte[] Encode()
        {
            List<byte> bytes = new List<byte>();

            // With any Size other than -1, only the fields are written, and Decode cannot read
            // that output back because it expects the count first. Example: three fields with Size
            // -1 produce the count bytes for 3 followed by the three field encodings, while Size 0
            // produces only the three encodings.
            if (Size == -1)
            {
                bytes.AddRange(AXDRConverter.GetBytesVariableSize(Value.Count));
            }

            foreach (var dataLayer in Value)
            {
                bytes.AddRange(dataLayer.Encode());
            }
            return bytes.ToArray();
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(string.Format(StringTable.DecodedString255(),Description, Value.Count));

            // TreeLevel is raised before the fields are rendered and lowered after, so it returns
            // to the caller's level and a nested structure adds one level.
            FormatOptions.TreeLevel++;
            foreach (var dlmsDataLayer in Value)
            {
                sb.AppendLine(dlmsDataLayer.ToString().FormatIndentString());
            }
            FormatOptions.TreeLevel--;
            return sb.ToString();
        }
		
		public DlmsDataBaseDTO ToDataTransferObject()
        {
            var items = new List<DlmsDataBaseDTO>();
            foreach (var dlmsDataLayer in Value)
            {
                items.Add(dlmsDataLayer.ToDataTransferObject());
            }
            return new DlmsValuesCollectionDTO(Description, DataType, items);
        }
        #endregion
    }
}
