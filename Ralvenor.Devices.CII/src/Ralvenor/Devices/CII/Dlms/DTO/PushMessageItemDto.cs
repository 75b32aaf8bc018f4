/*
 * Pairs an OBIS model with the DLMS value decoded for it; both are set once by the constructor and
 * are read-only outside.
 */
using Ralvenor.Devices.CII.Dlms.Obis;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Devices.CII.Dlms.DTO
{
    public class PushMessageItemDto
    {
        public ObisModel Obis { get; private set; }
        public DlmsDataBaseDTO DlmsValue { get; private set; }

        public PushMessageItemDto(ObisModel obis, DlmsDataBaseDTO dlmsValue)
        {
            Obis = obis;
            DlmsValue = dlmsValue;
        }
    }
}
