/*
 * Passes values through unchanged, while its own ValueToString decodes raw bytes with
 * AXDRConverter.ToDateTime and falls back to the plain value text.
 */
using System;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Model;

namespace Ralvenor.Drivers.CII.ValueConverter
{
    public class OctetStringToDateTime : ValueConverterBase, IValueConverter
    {
        public override bool TryToConvertValue(object valueToConvert, out object convertedValue)
        {
            convertedValue = valueToConvert;
            return true;
        }

        /// <summary>
        /// This hides rather than overrides, so the decoding runs only through an
        /// OctetStringToDateTime-typed reference. With no bytes, or if decoding throws, the base
        /// text is returned.
        /// </summary>
        public new string ValueToString(object valueToConvert, byte[] byteValue = null)
        {
            try
            {
                if (byteValue == null)
                {
                    return base.ValueToString(valueToConvert);
                }
                return AXDRConverter.ToDateTime(byteValue).ToString();
            }
            catch (Exception)
            {
                return base.ValueToString(valueToConvert);
            }
        }
    }
}
