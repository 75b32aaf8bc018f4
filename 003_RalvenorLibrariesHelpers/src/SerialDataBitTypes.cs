namespace Ralvenor.Libraries.Helpers
{
    public enum SerialDataBitTypes
    {
        _7_Bits = 7,
        _8_Bits = 8
    }
}
