using System.Collections.ObjectModel;
using System.IO.Ports;

using Ralvenor.Libraries.Helpers;

namespace Ralvenor.CIITerminal.Model.SerialCom
{
    /// <summary>
    /// Enthält alle möglichen Werte der Comport-Parameter
    /// </summary>
    public class SerialConfigValues
    {
        /// <summary>
        /// Liste mit den möglichen Datenbits
        /// </summary>
        public ObservableCollection<SerialDataBitTypes> AvailableSerialDataBits { get; set; } = new ObservableCollection<SerialDataBitTypes>()
        {
            SerialDataBitTypes.SevenBits,
            SerialDataBitTypes.EightBits
        };

        /// <summary>
        /// Liste mit den möglichen Stoppbits
        /// </summary>
        public ObservableCollection<StopBits> AvailableSerialStopBits { get; set; } = new ObservableCollection<StopBits>()
        {
            StopBits.One,
            StopBits.Two
        };

        /// <summary>
        /// Liste mit den möglichen Parität
        /// </summary>
        public ObservableCollection<Parity> AvailableParityBits { get; set; } = new ObservableCollection<Parity>()
        {
            Parity.None,
            Parity.Even,
            Parity.Odd,
        };

        /// <summary>
        /// Liste mit den verschiedenen Baudraten
        /// </summary>
        public ObservableCollection<BaudrateTypes> AvailableBaudrates { get; set; } = new ObservableCollection<BaudrateTypes>()
        {
            BaudrateTypes.Baud300,
            BaudrateTypes.Baud600,
            BaudrateTypes.Baud1200,
            BaudrateTypes.Baud2400,
            BaudrateTypes.Baud4800,
            BaudrateTypes.Baud9600,
            BaudrateTypes.Baud19200,
            BaudrateTypes.Baud38400,
            BaudrateTypes.Baud57600,
            BaudrateTypes.Baud115200,
            BaudrateTypes.Baud128000
        };
    }
}
