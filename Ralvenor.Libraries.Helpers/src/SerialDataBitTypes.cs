/*
 * Serial data-bit counts; each value equals its bit count, 7 or 8.
 */
namespace Ralvenor.Libraries.Helpers
{
    public enum SerialDataBitTypes
    {
        SevenBits = 7,
        EightBits = 8
    }
}
