/*
 * Fixed caption texts shared inside this assembly as compile-time constants.
 */
namespace Ralvenor.Devices.CII.Dlms
{
    /// <summary>CSV header captions and the parts of the data profile fingerprint.</summary>
    internal static class Captions
    {
        internal const string ReceiveTimestamp = "Receive timestamp";
        internal const string PushType = "Push type";
        internal const string PushLogical = "Push logical name";
        internal const string AuthCheck = "Authentication check";
        internal const string ObisNotFound = "OBIS code unknown";
        /// <summary>
        /// Ends in a colon and a space, so text appended straight after it reads as a labelled list
        /// without extra spacing.
        /// </summary>
        internal const string DlmsDatatypes = "DLMS datatypes: ";
        internal const string DatatypeSeparator = "|";
    }
}
