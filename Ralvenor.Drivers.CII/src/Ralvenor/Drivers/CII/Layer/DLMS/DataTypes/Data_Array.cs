/*
 * Holds a DLMS array as a list of DlmsLayer elements and converts it to and from its A-XDR bytes.
 * Decode reads an element count from the stream and then has a new DlmsLayer decode each element
 * in turn. Encode writes the count of Value and then each layer's own encoding, so the two methods
 * mirror each other. ToString and ToDataTransferObject walk the same list: the first builds an
 * indented text tree, and the second builds a collection DTO from each element's DTO. Value is
 * null after the parameterless constructor until Decode or another constructor sets it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes
{
    public class Data_Array : IAXDR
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
        /// A list of DLMS data layers
        /// </summary>
        public List<DlmsLayer> Value { get; private set; }

        private readonly string _description = StringTable.DecodedString251();
        private readonly DataTypeTags _dataType = DataTypeTags.Array;

        /// <summary>
        /// Initializes a new instance of the Data_Array class.
        /// </summary>
        public Data_Array()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Data_Array class.
        /// </summary>
        /// <param name="dataArray">A list of DLMS data layers</param>
        public Data_Array(List<DlmsLayer> dataArray)
        {
            Value = dataArray;
        }

        /// <summary>
        /// Initializes a new instance of the Data_Array class.
        /// </summary>
        /// <param name="dataArray">A list of DLMS data layers</param>
        public Data_Array(List<DlmsLayer> dataArray, int size)
        {
            Value = dataArray;
        }

        #region Interface IData

        public void Decode(MemoryStream stream)
        {
            List<DlmsLayer> data = new List<DlmsLayer>();

            // The count comes first, and each element then reads its bytes from the current stream
            // position, so the elements must be decoded strictly in order. A count of zero leaves
            // Value as an empty list, not null.
            var numOfArrayElements = AXDRConverter.ToVariableSize(stream);
            for (int i = 0; i < numOfArrayElements; i++)
            {
                var item = new DlmsLayer();
                item.Decode(stream);
                data.Add(item);
            }

            // Value is assigned only after every element has decoded, so an exception partway
            // through leaves the previous Value untouched.
            Value = data;
        }

        public byte[] Encode()
        {
            List<byte> bytes = new List<byte>();

            // The count is taken from Value.Count, so Value must already be set by a constructor
            // or Decode.
            bytes.AddRange(AXDRConverter.GetBytesVariableSize(Value.Count));
            foreach (var dataLayer in Value)
            {
                bytes.AddRange(dataLayer.Encode());
            }
            return bytes.ToArray();
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(string.Format(StringTable.DecodedString238(), Description, Value.Count));

            // TreeLevel is shared formatting state. It is raised before the children are rendered
            // and lowered after, so it ends at the caller's level and each nesting of arrays or
            // structures adds one level.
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
            // Each element turns itself into a DTO, so nested arrays and structures become nested
            // collections.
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
