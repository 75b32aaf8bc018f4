using System.Collections.Generic;
using Ralvenor.Drivers.CII.Physical.Model;

namespace Ralvenor.Drivers.CII.Physical.Model
{
    public class PhysicalSettingsSim : PhysicalSettingsBase
    {
        // Die Übergabe ist als List<byte> gewählt, da diese beliebige Längen aufnehmen kann und die übergabeParameter für den EmbeddedHttpServer diese Art der übergabe unterstützt.
        public List<byte> CiiDataBytes { get; set; }
    }
}
