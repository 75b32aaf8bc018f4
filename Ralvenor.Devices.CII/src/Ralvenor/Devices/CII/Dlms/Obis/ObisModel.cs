/*
 * Describes one OBIS object: its code packed into a ulong, an attribute id, a description, and an
 * optional converter type with parameters that stay null unless given. Every value is set once
 * through the constructor.
 */
using Ralvenor.Drivers.CII.Helpers;
using System;

namespace Ralvenor.Devices.CII.Dlms.Obis
{
    public class ObisModel
    {
        public ulong ObisCodeHex { get; private set; }
        /// <summary>
        /// Not stored: each read converts ObisCodeHex again through ObisHelper.ConvertToVisible.
        /// </summary>
        public string ObisString
        {
            get
            {
                return ConvertObisToString(ObisCodeHex);
            }
        }
        public int AttributeId { get; private set; }
        public String Description { get; private set; }
        public Type ConverterType { get; private set; }
        public object[] ConverterParameter { get; private set; }

        /// <summary>
        /// Markers for an unknown object: code 0, attribute 0 and the description "???".
        /// </summary>
        public const UInt64 CONST_OBIS_CODE_UNDEF = 0;
        public const int CONST_OBIS_ATTR_UNDEF = 0;
        public const string CONST_OBIS_DESC_UNDEF = "???";

        public ObisModel(ulong obisCodeHex, int attributeId, string description, Type converterType = null, object[] converterParameter = null)
        {
            ObisCodeHex = obisCodeHex;
            AttributeId = attributeId;
            Description = description;
            ConverterType = converterType;
            ConverterParameter = converterParameter;
        }

        private string ConvertObisToString(ulong obisCode)
        {
            return ObisHelper.ConvertToVisible(obisCode);
        }
    }
}
