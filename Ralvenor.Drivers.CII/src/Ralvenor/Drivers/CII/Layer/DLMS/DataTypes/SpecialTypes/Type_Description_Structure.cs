/*
 * Keeps an ordered list of Type_Description elements and converts it to and from A-XDR bytes.
 * Encode writes a variable-size count followed by each element's own encoding, and Decode reads
 * that count and then that many elements from the same stream. ToString and ToDataTransferObject
 * walk the same list to build indented text and a collection DTO. The list is the only state these
 * methods share, and it is set by the constructor, Set_TypeDescriptionList or Decode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Layer.DLMS.DataTypes.SpecialTypes
{
    /*
    * DESCRIPTION:
    *  The _Type_Description Structure Implementation...
    */
    public class Type_Description_Structure : Interfaces.IAXDR
    {
        #region PROPERTIES

        public String Description { get { return _Description; } }
        public DataTypeTags DataType { get { return _Type_Description_Structure; } }

        #endregion

        #region PRIVATE FIELDS VARIABLES

        private readonly string _Description = StringTable.DecodedString280();
        private readonly DataTypeTags _Type_Description_Structure = DataTypeTags.Unknown;

        /// <summary>
        /// Null after the parameterless constructor. Encode, ToString and ToDataTransferObject
        /// dereference it, so a list must be set or decoded first.
        /// </summary>
        private List<Type_Description> _Type_Description_List;

        #endregion

        #region CONSTRUCTOR

        public Type_Description_Structure()
        {
        }

        /// <summary>
        ///     Type description structre constructor.
        /// </summary>
        public Type_Description_Structure(List<Type_Description> list)
        {
            Set_TypeDescriptionList(list);
        }

        public void Set_TypeDescriptionList(List<Type_Description> list)
        {
            // Stores the caller's reference, so later changes the caller makes to that list appear
            // in Encode and ToString.
            _Type_Description_List = list;
        }

        public List<Type_Description> Get_TypeDescriptionList()
        {
            return _Type_Description_List;
        }

        #endregion

        #region IMPLEMENTATION OF INTERFACE

        public byte[] Encode()
        {
            // List of byte raw data.
            var tmp = new List<byte>();

            // The count prefix is what Decode reads to know how many elements to consume. For
            // three elements, the count bytes come first and the three encodings follow back to
            // back.
            tmp.AddRange(AXDRConverter.GetBytesVariableSize(_Type_Description_List.Count));

            foreach (var atd in _Type_Description_List) tmp.AddRange(atd.Encode());

            return tmp.ToArray();
        }

        public void Decode(MemoryStream stream)
        {
            // A fresh list replaces any earlier one, so decoding twice does not append elements.
            this._Type_Description_List = new List<Type_Description>();

            var length = AXDRConverter.ToVariableSize(stream);

            for (var i = 0; i < length; i++)
            {
                var element = new Type_Description();
                // Each element reads from the current stream position, so elements come back in
                // the order Encode wrote them.
                element.Decode(stream);
                this._Type_Description_List.Add(element);
            }
        }

        public override string ToString()
        {
            var outPut = new StringBuilder();

            outPut.AppendLine(string.Format(StringTable.DecodedString255(), Description, _Type_Description_List.Count));

            // Indent is raised only around the children so they nest one level below the header
            // line. The decrement afterwards restores it for the caller.
            FormatOptions.Indent++;
            foreach (var item in _Type_Description_List)
            {
                outPut.AppendLine(item.ToString().FormatIndentString());
            }

            FormatOptions.Indent--;

            return outPut.ToString();
        }

        public DlmsDataBaseDTO ToDataTransferObject()
        {
            List<DlmsDataBaseDTO> values = new List<DlmsDataBaseDTO>();

            foreach (var item in _Type_Description_List)
            {
                values.Add(item.ToDataTransferObject());
            }

            // The child DTOs keep the list's order.
            DlmsDataBaseDTO dto = new DlmsValuesCollectionDTO(Description, DataType, values);

            return dto;
        }
        #endregion
    }
}
