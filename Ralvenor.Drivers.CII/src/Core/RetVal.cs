namespace Core
{
    /// <summary>
    /// Numbers that name the sender of a log line.
    /// </summary>
    internal static class RetVal
    {
        internal static class LOADING
        {
            internal static class FRM
            {
                internal const int CRC_INVALID = 101;
            }

            internal static class SES
            {
                internal const int GET_PHYSICAL_LAYER_SID = 201;
            }

            internal static class DRV
            {
                internal const int LIC_INVALID_EXCEPTION = 301;
            }
        }
    }
}
