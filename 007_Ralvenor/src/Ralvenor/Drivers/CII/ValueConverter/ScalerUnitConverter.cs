using System;
using System.Collections.Generic;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.ValueConverter
{
    public class ScalerUnitConverter : ValueConverterBase, IValueConverter
    {
        private int unitCode;

        private int scaler;

        private bool isConfigured;

        private static Dictionary<int, string> UnitNames = new Dictionary<int, string>
        {
            { 1, "W" },
            { 2, "W/h" },
            { 3, "VA" },
            { 4, "V/ h" },
            { 5, "var" },
            { 6, "var / h" },
            { 7, "A" },
            { 8, "As" },
            { 9, "V" },
            { 10, "Vs" },
            { 11, "V/m" },
            { 12, "A/m" },
            { 13, "Wb" },
            { 14, "Wb" },
            { 15, "ohm" },
            { 16, "ohm" },
            { 17, "H" },
            { 18, "H" },
            { 19, "Notused" },
            { 20, "C" },
            { 21, "J / h" },
            { 22, "m³" },
            { 23, "m³ / s" },
            { 24, "m³ / h" },
            { 25, "m³ (working condition)" },
            { 26, "m³ (working condition) /s" },
            { 27, "m³ (working condition) /h" },
            { 28, "Nm³" },
            { 29, "Nm³ / s" },
            { 30, "Nm³ / h" },
            { 31, "l" },
            { 32, "kg / s" },
            { 33, "N" },
            { 34, "Nm" },
            { 35, "Pa" },
            { 36, "Bar" },
            { 37, "J" },
            { 38, " J/ s " },
            { 39, "deg C" },
            { 40, "Wh/m³" },
            { 41, "J/m³" },
            { 42, "Atm" },
            { 43, "m³/(m³" },
            { 44, "Percent" },
            { 45, "Ah" },
            { 46, "kg" },
            { 47, "Is not defined" },
            { 48, "Time" },
            { 49, "Date" },
            { 50, "Month / Year" },
            { 51, "Quantity (counter)" },
            { 52, "dB" },
            { 53, "m3C" },
            { 54, "Currency" },
            { 55, "Is not defined" },
            { 56, "Is not defined" },
            { 57, "Reactive energy half-cycle" },
            { 60, "Fluid flow" },
            { 61, "W" },
            { 62, "VAr" },
            { 63, "Var" },
            { 64, "Var/ h" },
            { 65, "Var" },
            { 70, "Technological parameter" },
            { 71, "Technological parameter" },
            { 72, "Technological parameter" },
            { 253, "reserved" },
            { 254, "reserved" },
            { 255, "reserved" }
        };

        public override bool TryToConvertValue(object valueToConvert, out object convertedValue)
        {
            try
            {
                int v = int.Parse(valueToConvert.ToString());
                convertedValue = string.Format("", v * Math.Pow(10.0, scaler), UnitNames[unitCode]);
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
