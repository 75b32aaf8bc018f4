/*
 * Base for value converters: subclasses supply TryToConvertValue, and ValueToString turns its
 * result into text, using the input's own ToString() when conversion reports false.
 */
namespace Ralvenor.Drivers.CII.ValueConverter
{
    public abstract class ValueConverterBase
    {
        internal object[] Parameters;

        public abstract bool TryToConvertValue(object valueToConvert, out object convertedValue);

        /// <summary>
        /// This is not virtual, so a subclass ValueToString declared with new takes effect only
        /// through a reference of that subclass type. byteValue is ignored here.
        /// </summary>
        public string ValueToString(object valueToConvert, byte[] byteValue = null)
        {
            object convertedValue;
            if (TryToConvertValue(valueToConvert, out convertedValue))
            {
                return convertedValue.ToString();
            }
            return valueToConvert.ToString();
        }

        public virtual void ApplyConverterParameter(object[] converterParameter)
        {
            Parameters = converterParameter;
        }
    }
}
