/*
 * Identifies a message shape by push type plus DLMS data type string; ProfileCatalog reuses a
 * profile only when both match, and JSON writes the push type by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ralvenor.Devices.CII.Dlms.Obis.Model;

namespace Ralvenor.Devices.CII.DataProfile.Model
{

    public class Fingerprint
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public PushTypes PushType { get; set; }
        public string DlmsDatatypesString { get; set; } = string.Empty;

        public Fingerprint(PushTypes pushType, string dataTypesString)
        {
            PushType = pushType;
            DlmsDatatypesString = dataTypesString;
        }
    }
}
