using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.ValueConverter;

namespace Ralvenor.Drivers.CII.Model
{
    /// <summary>
    /// Mengenelement mit einem oder mehreren Datenelementen
    /// </summary>
    /// <remarks>
    /// Dieses Element wird bei den Datentypen CollectionDTO.Array bzw. CollectionDTO.Structure verwendet.
    /// Die CiI-Daten haben keine Beschreibung oder zusätzliche Datenfelder. Daher mit Hilfe der aktuellen Position Beschreibungen erzeugt aus 0,1,2,...
    /// 
    /// Um geschachtelte Datenstrukturen zu erzeugen kann das Element DlmsValuesCollectionDTO mehrfach pro Element enthalten
    /// Dies wird genutzt beim Objekt 3050000800 
    ///    struct
    ///      Array(1): 
    ///             struct
    ///               Value(DateTime): 01.01.2000 00:01
    ///               Value(Long64): 100
    ///      Array(12): 
    ///             struct
    ///               Value(Long64): 20001
    ///               Value(Long64): 0
    ///      Array(10): 
    ///             struct
    ///               Value(DateTime): 01.01.2000 00:01
    ///               Value(Long64): 2.838017199999999E18
    ///      Array(0): 
    /// 
    /// </remarks>
    public class DlmsValuesCollectionDTO : DlmsDataBaseDTO
    {
        #region Data
        [Newtonsoft.Json.JsonIgnore]
        public override string Description { get; protected set; }
        [Newtonsoft.Json.JsonIgnore]
        /// <summary>
        /// Datentyp der Daten
        /// </summary>
        public override DataTypeTags DataType { get; protected set; }
        /// <summary>
        /// Daten
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public override object RawValue { get { return ValuesList;} protected set { } }
        [Newtonsoft.Json.JsonIgnore]
        public override string DisplayValue { get { return DataType.ToString(); } protected set { } }
        [Newtonsoft.Json.JsonProperty("Items")]
        /// <summary>
        /// Wert-Inemente für Datatype==TypeDescription.Array, Datatype==TypeDescription.Array oder TypeDescription.Array
        /// </summary>
        public List<DlmsDataBaseDTO> ValuesList { get; protected set; }
        [Newtonsoft.Json.JsonIgnore]
        public override bool HasNestedElements { get { return (ValuesList?.Count > 0); } }
        [Newtonsoft.Json.JsonIgnore]
        /// <summary>
        /// Converter, der für die Aufbereitung der Daten im Value-Property angewendet wird
        /// </summary>
        /// <remarks>
        /// Default-Wert: DefaultConverter()
        /// </remarks>
        public override IValueConverter ValueConverter { get; set; } = new DefaultConverter();
        #endregion
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="description">Beschreibung der Daten</param>
        /// <param name="dataType">Datentyp der Daten</param>
        /// <param name="value">Daten</param>
        public DlmsValuesCollectionDTO(string description, DataTypeTags dataType, List<DlmsDataBaseDTO> values)
        {
            this.Description = description;
            this.DataType = dataType;
            this.ValuesList = values;
        }

        /// <summary>
        /// Liefert die Daten des DlmsValueCollectionDTO als String
        /// </summary>
        /// <returns>aktueller Werte als String</returns>
        public override string GetValueAsString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine(string.Format("{0} (NumberOfElements={1})",this.Description, this.ValuesList.Count));
            // Einrückung für die Matrixmitgliedsvariablen erhöhen
            FormatOptions.SetIndentLevel(FormatOptions.GetIndentLevel() + 1);
            foreach (var item in this.ValuesList)
                s.AppendLine(item.ToString().FormatIndentString());
            // Einrückung für die Matrixmitgliedsvariablen wieder reduzieren
            FormatOptions.SetIndentLevel(FormatOptions.GetIndentLevel() - 1);
            return s.ToString();
        }

        /// <summary>
        /// Liefert die Daten des DlmsValueCollectionDTO als String.
        /// Liegen Daten in einer Liste vor, wird jeder Wert einzeln aufbereitet.
        /// </summary>
        /// <param name="isHeader">True, wenn bei den Einzelelementen der Header oder die Werte<./param>
        /// <param name="separator">Seperatorzeichen<./param>
        /// <returns>aktueller Werte als String</returns>
        public override string GetValueAsCsvData(bool isHeader, string separator)
        {
            StringBuilder s = new StringBuilder();
            foreach (var item in this.ValuesList)
                s.Append(item.GetValueAsCsvData(isHeader, separator));
            return s.ToString();
        }

        #region Auxiliary
        /// <summary>
        /// Gibt eine lesbar aufbereitete Zeichenfolge des aktuellen Objekts zurück.
        /// </summary>
        /// <returns>Die Beschreibung und die Werte des aktuellen Objekts</returns>
        /// <remarks>
        /// Probleme sind mit leeren Übergaben Array, CompactArray und Structure eingetreten ohne Elemente.
        /// Wurde mit Replace() gelöst.
        /// </remarks>
        public override string ToString()
        {
            return this.GetValueAsString().Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);           
        }
        /// <summary>
        /// Formatiert den Datentyp in lesbarer Form mit Description (Datas-Type)
        /// </summary>
        /// <returns>Beschreibung und in runden Klammen mit Datentyp</returns>
        public override string GetDatatypeString()
        {
            List<string> objecList = this.ValuesList.Select(b => b.GetDatatypeString()).ToList();
            return this.Description + " (" + string.Join($", ", objecList) + ")";
        }
        #endregion
    }
}
