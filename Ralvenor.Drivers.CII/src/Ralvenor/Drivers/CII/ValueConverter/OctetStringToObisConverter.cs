/*
 * Turns a string value into its visible OBIS form via ObisHelper.ConvertToVisible. A non-string
 * input or any helper exception returns the input unchanged with false.
 */
using System;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.ValueConverter
{
    public class OctetStringToObisConverter : ValueConverterBase, IValueConverter
    {
        public override bool TryToConvertValue(object valueToConvert, out object convertedValue)
        {
            try
            {
                string obis = (string)valueToConvert;
                convertedValue = ObisHelper.ConvertToVisible(obis, false);
                return true;
            }
            catch (Exception)
            {
                convertedValue = valueToConvert;
                return false;
            }
        }
    }
}
