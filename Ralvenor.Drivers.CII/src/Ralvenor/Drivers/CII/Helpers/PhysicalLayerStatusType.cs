/*
 * State of a physical link: closed, opened, or connection lost.
 */
namespace Ralvenor.Drivers.CII.Helpers
{
    public enum PhysicalLayerStatusType
    {
        Closed = 0,
        Opened = 1,
        ConnectionLost = 2
    }
}
