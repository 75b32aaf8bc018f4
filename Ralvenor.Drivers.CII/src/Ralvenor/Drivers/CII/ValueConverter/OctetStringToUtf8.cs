/*
 * Decodes octet values as UTF-8 text, either from a hex string or from raw bytes, and falls back
 * to the value's plain text when decoding fails.
 */
using System;
using System.Text;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.ValueConverter
{
    public class OctetStringToUtf8 : ValueConverterBase, IValueConverter
    {
        public override bool TryToConvertValue(object valueToConvert, out object convertedValue)
        {
            try
            {
                // The input must be a string of hex digits, read from offset 0. A non-string input
                // throws InvalidCastException, and the catch returns the original with false.
                byte[] bytesHexString = AXDRConverter.GetBytesHexString((string)valueToConvert, 0);
                convertedValue = Encoding.UTF8.GetString(bytesHexString);
                return true;
            }
            catch (Exception)
            {
                convertedValue = valueToConvert;
                return false;
            }
        }

        /// <summary>
        /// This hides the base method, so raw-byte decoding runs only through an
        /// OctetStringToUtf8-typed reference. A null or empty parse result falls back to the base
        /// path, which calls the hex-string override above.
        /// </summary>
        public new string ValueToString(object valueToConvert, byte[] byteValue = null)
        {
            try
            {
                if (byteValue == null)
                {
                    return base.ValueToString(valueToConvert);
                }
                string text = byteValue.TryParseToUtf8String();
                if (string.IsNullOrEmpty(text))
                {
                    return base.ValueToString(valueToConvert);
                }
                return text;
            }
            catch (Exception)
            {
                return base.ValueToString(valueToConvert);
            }
        }
    }
}
