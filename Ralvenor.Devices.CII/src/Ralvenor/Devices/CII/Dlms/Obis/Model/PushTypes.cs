/*
 * Undef is listed first, so a default PushTypes value is Undef.
 */
namespace Ralvenor.Devices.CII.Dlms.Obis.Model {
    public enum PushTypes {
        Undef,
        ConsumerMessage,
        ConsumerInformation1,
        ConsumerInformation2,
        ConsumerInformation3,
        ConsumerInformation4
    };
}
