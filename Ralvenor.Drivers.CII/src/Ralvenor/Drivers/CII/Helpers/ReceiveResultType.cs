/*
 * Outcome of one receive attempt: failed, nothing received, passed, or passed with more to read.
 */
namespace Ralvenor.Drivers.CII.Helpers
{
    public enum ReceiveResultType
    {
        Failed = 0,
        NoDataReceived = 1,
        Passed = 2,
        PassedReadMoreData = 3
    }
}
