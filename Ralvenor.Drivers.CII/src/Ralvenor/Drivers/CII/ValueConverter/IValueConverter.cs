/*
 * Converts values, with optional raw bytes for string formatting and settable converter
 * parameters.
 */
namespace Ralvenor.Drivers.CII.ValueConverter
{
    public interface IValueConverter
    {
        bool TryToConvertValue(object valueToConvert, out object convertedValue);
        string? ValueToString(object valueToConvert, byte[]? byteValue = null);
        void ApplyConverterParameter(object[]? converterParameter);
    }
}
