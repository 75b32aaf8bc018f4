using System;
using System.Text;

namespace Ralvenor.Drivers.CII.Layer.DLMS.Helpers
{
    /// <summary>
    /// Raised when a DLMS PDU or its data can't be decoded.
    /// </summary>
    public class DlmsPduException : ApplicationException
    {
        public DlmsPduException(string message) : base(message)
        {
        }

        public DlmsPduException(string source, string message) : base(source + ": " + message)
        {
        }
    }

    public static class DlmsHelpers
    {
        /// <summary>
        /// The data type tag a read byte stands for; a byte that is no tag (or the end of the stream) is refused.
        /// </summary>
        public static DataTypeTags ToDlmsDataTypeFlag(this int value)
        {
            if (value < 0 || !Enum.IsDefined(typeof(DataTypeTags), value))
            {
                throw new DlmsPduException(nameof(DataTypeTags), $"{value} is no DLMS data type tag.");
            }
            return (DataTypeTags)value;
        }

        /// <summary>
        /// The bytes as UTF-8 text, or null when they are no valid UTF-8.
        /// </summary>
        public static string TryParseToUtf8String(this byte[] bytes)
        {
            try
            {
                return bytes == null ? null : new UTF8Encoding(false, true).GetString(bytes);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
