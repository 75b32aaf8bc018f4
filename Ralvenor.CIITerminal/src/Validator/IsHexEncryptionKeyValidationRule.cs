using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Ralvenor.CIITerminal.Properties;

namespace Ralvenor.CIITerminal.Validator
{
	public class IsHexEncryptionKeyValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			string errorMsg = Resources.TxtValidatorNotHexEncryptionKey;

			string strValue = value as string;
			if (string.IsNullOrEmpty(strValue))
			{
				return ValidationResult.ValidResult;
			}

			bool isValid = false;
			if (strValue.Length == 32)
			{
				isValid = IsValidHexString(strValue);
			}

			if (!isValid)
			{
				return new ValidationResult(false, errorMsg);
			}

			return ValidationResult.ValidResult;
		}

		/// <summary>
		/// Gibt true zurück wenn der übergebene String ein Hex-String ist
		/// </summary>
		/// <param name="hexstring"></param>
		/// <returns></returns>
		private bool IsValidHexString(string hexstring)
		{
			try
			{
				// Kann die Konvertierung nicht durchgeführt werden, wird eine Exception geworfen
				// und der String ist kein gültiger Hex-String.
				ToByteArray(hexstring);
				return true;
			}
			catch (Exception)
			{ }

			return false;
		}

		/// <summary>
		/// Konvertiert einen HexString in ein Byte-Array, z.B. “1122” in 0x11 0x22
		/// </summary>
		/// <param name="hex"></param>
		/// <returns></returns>
		private static byte[] ToByteArray(String hex)
		{
			return Enumerable.Range(0, hex.Length)
				.Where(x => x % 2 == 0)
				.Select(x => System.Convert.ToByte(hex.Substring(x, 2), 16))
				.ToArray();
		}

	}
}
