/*
 * Selects the physical transport kind: serial port, MQTT, or simulator.
 */
namespace Ralvenor.Drivers.CII.Helpers
{
    public enum PhysicalIoType
    {
        Serial = 0,
        Mqtt = 1,
        Simulator = 2
    }
}
