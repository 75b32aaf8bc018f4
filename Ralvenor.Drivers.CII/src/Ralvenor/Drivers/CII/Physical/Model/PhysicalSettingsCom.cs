/*
 * Serial-port settings for a CII connection. The defaults are 9600 baud, 8 data bits, one stop bit
 * and timeouts of 2000 ms.
 */
using System.IO.Ports;
using StringData;

namespace Ralvenor.Drivers.CII.Physical.Model
{
    public class PhysicalSettingsCom : PhysicalSettingsBase
    {
        public string ComPort { get; set; } = StringTable.DecodedString231();
        public int DataBits { get; set; } = 8;
        /// <summary>
        /// Unset, so it takes the enum default, Parity.None.
        /// </summary>
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; } = StopBits.One;
        public int Baudrate { get; set; } = 9600;
        public int ReadTimeoutMs { get; set; } = 2000;
        public int BaudrateSwitchTimeMs { get; set; } = 2000;
    }
}
