/*
 * Converts OBIS codes between packed hex and readable "A-B:C.D.E*F" text, and reads a numeric OBIS
 * code out of a DLMS octet-string value. The ulong overload turns the number into 12 hex digits
 * and hands them to the string overload, which splits them into one byte per group. Any DLMS value
 * that cannot be read yields 0.
 */
using System;
using System.Globalization;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.Helpers
{
    public class ObisHelper
    {
        public const int CONST_OBIS_CODE_STRING_LENGTH = 12;
        public const int CONST_NON_VALID_OBIS_CODE = 0;

        public static string ConvertToVisible(ulong obisCodeHex) {
            // Left-padding keeps leading zero bytes, so 0x0100520000FF becomes "0100520000FF"
            // rather than "100520000FF".
            return ConvertToVisible(obisCodeHex.ToString("X").PadLeft(CONST_OBIS_CODE_STRING_LENGTH, '0'), false);
        }

        /// <summary>
        /// Converts Obiscode in hex string format ("0100520000FF") to Obiscode format as readable string ("1-0:82.0.0*255")
        /// </summary>
        public static string ConvertToVisible(string hexNibblesOctets, bool shortForm = false)
        {
            // If the input is neither 12 nor 10 characters long, every group stays -1 and is
            // formatted as -1, including a trailing "*-1".
            int valueA = -1;
            int valueB = -1;
            int valueC = -1;
            int valueD = -1;
            int valueE = -1;
            int valueF = -1;
            string textC = "";
            string textD = "";
            if (hexNibblesOctets.Length == CONST_OBIS_CODE_STRING_LENGTH)
            {
                // Each pair of hex characters is one byte, so "0100520000FF" gives A=1, B=0, C=82,
                // D=0, E=0, F=255; non-hex characters make Convert.ToInt32 throw.
                valueA = Convert.ToInt32(hexNibblesOctets.Substring(0, 2), 16);
                valueB = Convert.ToInt32(hexNibblesOctets.Substring(2, 2), 16);
                valueC = Convert.ToInt32(hexNibblesOctets.Substring(4, 2), 16);
                valueD = Convert.ToInt32(hexNibblesOctets.Substring(6, 2), 16);
                valueE = Convert.ToInt32(hexNibblesOctets.Substring(8, 2), 16);
                valueF = Convert.ToInt32(hexNibblesOctets.Substring(10, 2), 16);
            }
            else if (hexNibblesOctets.Length == 10)
            {
                valueA = Convert.ToInt32(hexNibblesOctets.Substring(0, 2), 16);
                valueB = Convert.ToInt32(hexNibblesOctets.Substring(2, 2), 16);
                valueC = Convert.ToInt32(hexNibblesOctets.Substring(4, 2), 16);
                valueD = Convert.ToInt32(hexNibblesOctets.Substring(6, 2), 16);
                valueE = Convert.ToInt32(hexNibblesOctets.Substring(8, 2), 16);
                // A 10-character input carries only five groups, so F is set to 255 and is
                // therefore left out of the output.
                valueF = 255;
            }
            // In short form, C or D values 96 to 99 are written as letters, so 96 becomes "A" and
            // 99 becomes "D".
            string[] ShortFormPrefix = new string[] { "A", "B", "C", "D" };
            if (shortForm)
            {
                if (valueC >= 96 && valueC <= 99)
                {
                    textC = ShortFormPrefix[valueC - 96];
                }
                else
                {
                    textC = valueC.ToString();
                }
                if (valueD >= 96 && valueD <= 99)
                {
                    textD = ShortFormPrefix[valueD - 96];
                }
                else
                {
                    textD = valueD.ToString();
                }
            }
            else
            {
                textC = valueC.ToString();
                textD = valueD.ToString();
            }

            // With F equal to 255 the suffix is dropped, so "0100520000FF" yields "1-0:82.0.0".
            if (valueF != 255)
            {
                return String.Format("{0}-{1}:{2}.{3}.{4}*{5}", valueA, valueB, textC, textD, valueE, valueF);
            }
            else
            {
                return String.Format("{0}-{1}:{2}.{3}.{4}", valueA, valueB, textC, textD, valueE);
            }
        }

        /// <summary>
        /// Convert obisCode in hex dlms format to long
        /// </summary>
        public static ulong ObisCodeFromDlmsValueToHex(DlmsValueDTO dlmsValue)
        {
            try
            {
                if (!(dlmsValue.DataType == DataTypeTags.OctetString))
                    return CONST_NON_VALID_OBIS_CODE;

                string valueStr = (string)(dlmsValue.RawValue);
                if (valueStr.Length != CONST_OBIS_CODE_STRING_LENGTH)
                    return CONST_NON_VALID_OBIS_CODE;

                uint OBISCode = 0;
                // Twelve hex digits span 48 bits, so uint parsing succeeds only when the first
                // four digits are zero; wider codes fall through to ulong.Parse.
                if (uint.TryParse(valueStr, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out OBISCode))
                    return OBISCode;

                return ulong.Parse(valueStr, NumberStyles.HexNumber);

            }
            catch (Exception) { }
            // Reached on a non-octet-string type, a wrong length, or any exception from the cast
            // or parsing.
            return CONST_NON_VALID_OBIS_CODE;

        }
    }
}
