/*
 * Renders a register value as a scaled number followed by its unit symbol. ApplyConverterParameter
 * stores a power-of-ten scaler and a unit code. TryToConvertValue then multiplies the value by
 * 10^scaler and appends the symbol from UnitNames. Without a successful parameter call both fields
 * stay 0, and because code 0 has no table entry, conversion reports false and returns the input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.ValueConverter
{
    public class ScalerUnitConverter : ValueConverterBase, IValueConverter
    {
        private int unitCode;

        private int scaler;

        private bool isConfigured;

        /// <summary>
        /// Units by their DLMS unit code (enumeration of the register's scaler_unit).
        /// </summary>
        private static Dictionary<int, string> UnitNames = new Dictionary<int, string>
        {
            { 1, "a" },
            { 2, "mo" },
            { 3, "wk" },
            { 4, "d" },
            { 5, "h" },
            { 6, "min" },
            { 7, "s" },
            { 8, "°" },
            { 9, "°C" },
            { 10, "currency" },
            { 11, "m" },
            { 12, "m/s" },
            { 13, "m³" },
            { 14, "m³" },
            { 15, "m³/h" },
            { 16, "m³/h" },
            { 17, "m³/d" },
            { 18, "m³/d" },
            { 19, "l" },
            { 20, "kg" },
            { 21, "N" },
            { 22, "Nm" },
            { 23, "Pa" },
            { 24, "bar" },
            { 25, "J" },
            { 26, "J/h" },
            { 27, "W" },
            { 28, "VA" },
            { 29, "var" },
            { 30, "Wh" },
            { 31, "VAh" },
            { 32, "varh" },
            { 33, "A" },
            { 34, "C" },
            { 35, "V" },
            { 36, "V/m" },
            { 37, "F" },
            { 38, "Ω" },
            { 39, "Ωm²/m" },
            { 40, "Wb" },
            { 41, "T" },
            { 42, "A/m" },
            { 43, "H" },
            { 44, "Hz" },
            { 45, "1/(Wh)" },
            { 46, "1/(varh)" },
            { 47, "1/(VAh)" },
            { 48, "V²h" },
            { 49, "A²h" },
            { 50, "kg/s" },
            { 51, "S" },
            { 52, "K" },
            { 53, "1/(V²h)" },
            { 54, "1/(A²h)" },
            { 55, "1/m³" },
            { 56, "%" },
            { 57, "Ah" },
            { 60, "Wh/m³" },
            { 61, "J/m³" },
            { 62, "mol %" },
            { 63, "g/m³" },
            { 64, "Pa s" },
            { 65, "J/kg" },
            { 66, "g/cm²" },
            { 67, "atm" },
            { 70, "dBm" },
            { 71, "dBµV" },
            { 72, "dB" },
            { 253, "" },
            { 254, "" },
            { 255, "" }
        };

        public override bool TryToConvertValue(object valueToConvert, out object convertedValue)
        {
            try
            {
                // The factor is built in decimal by repeated ×10 or ÷10, so it is exact before the
                // single cast to double. For example, scaler -2 gives 0.01, turning 12345 into
                // 123.45.
                decimal factor = 1m;
                for (int i = 0; i < Math.Abs(scaler); i++)
                {
                    factor = scaler > 0 ? factor * 10m : factor / 10m;
                }
                // The input is parsed with the invariant culture, but the double is formatted
                // below with the current culture, so the decimal separator in the output can vary.
                double scaledValue = (double)(Convert.ToDecimal(valueToConvert, CultureInfo.InvariantCulture) * factor);
                // With unit 30 the result is "123.45 Wh". Codes 253–255 map to an empty symbol,
                // and TrimEnd removes the leftover space. An unknown code throws
                // KeyNotFoundException, and the catch returns the input with false.
                convertedValue = string.Format("{0} {1}", scaledValue, UnitNames[unitCode]).TrimEnd();
                return true;
            }
            catch (Exception)
            {
                convertedValue = valueToConvert;
                return false;
            }
        }

        public override void ApplyConverterParameter(object[] converterParameter)
        {
            try
            {
                // Parameters is stored before the casts, so it is set even if they fail. Both
                // entries must be boxed ints; a boxed long or byte, or an array that is too short,
                // throws and is swallowed, leaving scaler and unitCode at their previous values.
                base.Parameters = converterParameter;
                scaler = (int)converterParameter[0];
                unitCode = (int)converterParameter[1];
                isConfigured = true;
            }
            catch (Exception)
            {
            }
        }
    }
}
