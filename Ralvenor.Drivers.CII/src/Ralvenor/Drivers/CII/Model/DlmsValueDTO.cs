using Newtonsoft.Json;
using System;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.ValueConverter;

namespace Ralvenor.Drivers.CII.Model
{
    /// <summary>
    /// Wrapper Klasse um einen CII/DLMS-Wert
    /// </summary>
    public class DlmsValueDTO : DlmsDataBaseDTO
    {
        #region Data
        public override string Description { get; protected set; }
        [JsonIgnore]
        public override DataTypeTags DataType { get; protected set; }
        public override Object RawValue { get; protected set; }
        [JsonIgnore]
        public override string DisplayValue { get { return GetValueAsString(); } protected set { } }
        [JsonIgnore]
        public override bool HasNestedElements { get { return false; } }
        [JsonIgnore]
        /// <summary>
        /// Converter, der für die Aufbereitung der Daten im Value-Property angewendet wird
        /// </summary>
        public override IValueConverter ValueConverter { get; set; } = new DefaultConverter();

        [JsonIgnore]
        public byte[] ByteValue { get; set;}
        #endregion
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="description">Beschreibung oder Category des Datenfelds</param>
        /// <param name="value">einstelliger aktueller Wert des Datenfelds</param>
        public DlmsValueDTO(string description, DataTypeTags dataType, Object rawValue, byte[] byteValue = null)
        {
            Description = description;
            DataType = dataType;
            RawValue = rawValue;
            ByteValue = byteValue;
        }

        /// <summary>
        /// Liefert den Wert des DlmsValueDTO als String konvertiert
        /// </summary>
        /// <returns>aktueller Werte als String</returns>
        public override string GetValueAsString()
        {
            switch(this.DataType)
            {
                case DataTypeTags.Boolean:
                case DataTypeTags.BitString:
                case DataTypeTags.DoubleLong:
                case DataTypeTags.DoubleLongUnsigned:
                case DataTypeTags.FloatingPoint:
                case DataTypeTags.VisibleString:
                case DataTypeTags.UTF8String:
                case DataTypeTags.Bcd:
                case DataTypeTags.Integer:
                case DataTypeTags.Long:
                case DataTypeTags.Unsigned:
                case DataTypeTags.LongUnsigned:
                case DataTypeTags.Long64:
                case DataTypeTags.Long64Unsigned:
                case DataTypeTags.Enum:
                case DataTypeTags.Float32:
                case DataTypeTags.Float64:
                case DataTypeTags.DateTime:
                    return this.ValueConverter.ValueToString(RawValue);
                case DataTypeTags.Date:
                     return ((DateTime)this.RawValue).ToShortDateString();
                case DataTypeTags.Time:
                    return ((DateTime)this.RawValue).ToShortTimeString();
                case DataTypeTags.OctetString:
                    return this.ValueConverter.ValueToString(RawValue, ByteValue);
                case DataTypeTags.NullData:
                case DataTypeTags.Array:
                case DataTypeTags.Structure:
                case DataTypeTags.CompactArray:
                   // Wenn ein Null oder ein Subset gefordert ist, dann wird die Beschreibung ausgegeben
                    return Description;
                case DataTypeTags.DontCare:
                    return "*";
                case DataTypeTags.Unknown:
                    return "?";
                default:
                    return "###";
            }
        }

        /// <summary>
        /// Liefert den Wert des DlmsValueDTO als String konvertiert.
        /// Liegen Daten in einer Liste vor, wird jeder Wert einzeln aufbereitet.
        /// </summary>
        /// <param name="isHeader">True, wenn der Header liefert werden soll</param>
        /// <param name="separator">Seperatorzeichen</param>
        /// <returns>aktueller Werte als String</returns>
        public override string GetValueAsCsvData(bool isHeader, string separator)
        {
            if (isHeader)
                return Description + separator;
            else
                return GetValueAsString() + separator;
        }

        #region Auxiliary
        /// <summary>
        /// Gibt eine lesbar aufbereitete Zeichenfolge des aktuellen Objekts zurück.
        /// </summary>
        /// <returns>Die Beschreibung und der Wert des aktuellen Objekts</returns>
        public override string ToString()
        {
            return this.Description + " = " + GetValueAsString();
        }
        /// <summary>
        /// Formatiert den Datentyp in lesbarer Form mit Description
        /// </summary>
        /// <returns></returns>
        public override string GetDatatypeString()
        {
            return this.Description;
        }
        #endregion
    }
}
