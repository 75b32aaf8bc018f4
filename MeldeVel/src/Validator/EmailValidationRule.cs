/*
 * Checks that a bound string is a plain email address and returns the required-field hint for both
 * null and malformed input; a non-null value that is not a string passes unchecked.
 */
using System.Globalization;
using System.Net.Mail;
using System.Windows.Controls;

namespace MeldeVel.Validator
{
    public class EmailValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var hintText = Properties.Resources.TxtRequiredField;

            if (value is string)
            {
                if (EmailValidationRule.IsValidMailAddress(value))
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

        public static bool IsValidMailAddress(object value)
        {
            try
            {
                var valueString = value as string;
                var address = new MailAddress(valueString);
                return address.Address == valueString;
            }
            catch
            {
                return false;
            }
        }
    }
}
