/*
 * Rejects null and the empty string with the required-field hint; any other string passes,
 * including one of whitespace only, and so does any non-null value that is not a string.
 */
using System.Globalization;
using System.Windows.Controls;

namespace MeldeVel.Validator
{
    public class NotEmptyValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var hintText = Properties.Resources.TxtRequiredField;

            if (value is string)
            {
                if (!string.IsNullOrEmpty(value as string))
                {
                    return ValidationResult.ValidResult;
                }
                else
                {
                    return new ValidationResult(false, hintText);
                }
            }
            else if (value == null)
            {
                return new ValidationResult(false, hintText);
            }

            return ValidationResult.ValidResult;
        }
    }
}
