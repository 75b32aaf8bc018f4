using System;
using System.Text;
using Core;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Layer.DLMS;

namespace Ralvenor.Drivers.CII.Model
{
    /// <summary>
    /// Objekt zur Übertragung der Daten, die von einem DLMS-Gerät empfangen wurden.
    /// Zusätzlich sind Zeitstempel und der eines Empfangsauftrags ermittelte Herstellerkurzname sowie das Authentifizierungsergbnis enthalten
    /// </summary>
    public class DlmsMessageDTO
    {
        #region Data
        private readonly DateTime receiveTimestamp;
        private readonly AuthCheckResultType authenticationCheckResult;
        private readonly string manufacturerIdentHexString;
        private readonly DlmsDataBaseDTO dlmsData;
        /// <summary>
        /// Zeitstempel des Empfangs
        /// </summary>
        public DateTime ReceiveTimestamp { get {return this.receiveTimestamp; }}
        /// <summary>
        /// Ergebnis der Authenifizierungsprüfung
        /// </summary>
        public AuthCheckResultType AuthenticationCheckResult { get { return this.authenticationCheckResult; }} 
        /// <summary>
        /// HexString des Herstellerkurznamens
        /// Im DLMS/CII-Protokoll ist vor den Daten der Herstellerkurzname übertragen (aus drei Buchstaben werden zwei Byte eines 32-bit-UINT zusammengefasst)
        /// </summary>
        public string ManufacturerIdentHexString { get { return this.manufacturerIdentHexString; }} 
        /// <summary>
        /// CiI-Daten
        /// </summary>
        public DlmsDataBaseDTO DlmsData { get { return this.dlmsData; }}
        #endregion
        #region Construktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="receiveTimestamp">Zeitstempel des Empfangs</param>
        /// <param name="authenticationCheckResult">Ergebnis der Authenifizierungsprüfung</param>
        /// <param name="manufacturerIdentHexString">Herstellerkurzname als HexString</param>
        /// <param name="dlmsData">CiI-Daten</param>
        public DlmsMessageDTO(DateTime receiveTimestamp, AuthCheckResultType authenticationCheckResult, string manufacturerIdentHexString, DlmsDataBaseDTO dlmsData)
        {
            this.receiveTimestamp = receiveTimestamp;
            this.authenticationCheckResult = authenticationCheckResult;
            this.manufacturerIdentHexString = manufacturerIdentHexString;
            this.dlmsData = dlmsData;
        }
        #endregion
        #region Auxiliary
        /// <summary>
        /// Gibt eine lesbar aufbereitete Zeichenfolge des aktuellen Objekts zurück.
        /// </summary>
        /// <returns>Die Beschreibung und die Werte des aktuellen Objekts</returns>
        /// <remarks>
        /// Es ist in Visual Studio 2013 die Ausgabe "table table" bei den Topstruktur verschwunden.
        /// Der Grund war nicht zu ermitteln. Wahrscheinlcih hat ein Element einen Leerstring mit "\r\n".
        /// Beispiel: ToString() kann dann als Ergebnis "table\r\n\r\ntable\r\n" haben
        /// Das \r\n\r\n wurde hier durch \r\n ersetzt.
        /// </remarks>
        public override string ToString()
        {
            // Einrückung für die Matrixmitgliedsvariablen auf die erste Ebene setzen
            FormatOptions.SetIndentLevel(1);
            StringBuilder s = new StringBuilder();
            s.AppendLine(DlmsData.ToString());
            return s.ToString().Replace(Environment.NewLine+Environment.NewLine, Environment.NewLine);
        }
        #endregion
    }
}
