/*
 * Empty base shared by the serial, MQTT and simulation settings classes.
 */
namespace Ralvenor.Drivers.CII.Physical.Model
{
    public abstract class PhysicalSettingsBase
    {
    }
}
