/*
 * Pass-through converter: TryToConvertValue returns the input unchanged and always reports
 * success, so the inherited ValueToString yields the value's own ToString().
 */
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.ValueConverter
{
    public class DefaultConverter : ValueConverterBase, IValueConverter
    {
        public override bool TryToConvertValue(object valueToConvert, out object convertedValue)
        {
            convertedValue = valueToConvert;
            return true;
        }
    }
}
