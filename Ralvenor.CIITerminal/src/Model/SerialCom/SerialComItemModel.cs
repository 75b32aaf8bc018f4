using System;

using Ralvenor.CIITerminal.Properties;

namespace Ralvenor.CIITerminal.Model.SerialCom
{
    /// <summary>
    /// Beinhaltet die Informationen zum einem seriellen Port
    /// </summary>
    public class SerialComItemModel
    {
        /// <summary>
        /// Comport Bezeichnung (COM?)
        /// </summary>
        public string ComPort { get; set; } = string.Empty;

        /// <summary>
        /// Seriennummer
        /// </summary>
        public string SerialNumber { get; set; } = string.Empty;

        /// <summary>
        /// Beschreibung vom Port
        /// </summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="comport"></param>
        public SerialComItemModel(string comport)
        {
            this.ComPort = comport;
        }

        /// <summary>
        /// Formatiert das Objekt dass es im ComboBox nach Wunsch angezeigt wird
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(SerialNumber))
                return $"{ComPort}: {SerialNumber} {Environment.NewLine}({Description})";
            else
                return $"{ComPort}: {Resources.TxtSerialDeviceUnknow}";
        }
    }
}
