/*
 * Tag numbers of the DLMS Data choice. ToDlmsDataTypeFlag accepts only the listed values.
 * DlmsLayer maps most of them to value types and refuses the rest.
 */
namespace Ralvenor.Drivers.CII.Layer.DLMS
{
    /// <summary>
    /// The tags of the DLMS Data choice (IEC 62056-6-2).
    /// </summary>
    public enum DataTypeTags
    {
        /// <summary>
        /// Never produced from a stream, because ToDlmsDataTypeFlag refuses negative values.
        /// </summary>
        Unknown = -1,
        NullData = 0,
        Array = 1,
        Structure = 2,
        Boolean = 3,
        BitString = 4,
        DoubleLong = 5,
        DoubleLongUnsigned = 6,
        FloatingPoint = 7,
        OctetString = 9,
        VisibleString = 10,
        UTF8String = 12,
        Bcd = 13,
        Integer = 15,
        Long = 16,
        Unsigned = 17,
        LongUnsigned = 18,
        CompactArray = 19,
        Long64 = 20,
        Long64Unsigned = 21,
        Enum = 22,
        Float32 = 23,
        Float64 = 24,
        DateTime = 25,
        Date = 26,
        Time = 27,
        DontCare = 255
    }
}
