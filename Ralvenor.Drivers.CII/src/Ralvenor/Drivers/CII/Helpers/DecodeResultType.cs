/*
 * Result of a decode step: failed, full message, or passed but incomplete.
 */
namespace Ralvenor.Drivers.CII.Helpers
{
    public enum DecodeResultType
    {
        Failed = 0,
        PassedFullMessage = 1,
        PassedButIncomplete = 2
    }
}
