/*
 * Physical link kinds; MBus has value 0, so it is the default.
 */
namespace Ralvenor.Libraries.Helpers
{
    public enum PhysicalChannelTypes
    {
        MBus = 0,
        OpticalHead = 1
    }
}
