/*
 * Turns the serial-port, encryption, push-type and authentication-result enum values shown in WPF
 * bindings into localized texts from the resource file. Convert asks GetEnumText for the text,
 * which matches the value's runtime type against a fixed chain of enum types and each member
 * against a resource string. When no text is found, the binding gets the value's own name; when
 * anything throws, it gets an empty string. Conversion only goes one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Ralvenor.CIITerminal.Properties;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.CIITerminal.Converter
{
    /// <summary>
    /// Wandelt ein Enum in einen Text um
    /// </summary>
    public class EnumToStringConverter : IValueConverter
    {
        /// <summary>
        /// Konvertiert den Enum anhand des Wertes und dem Typen in einen Text
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value makes value.GetType() throw a NullReferenceException, which is caught
            // below, so the binding shows an empty string.
            try
            {
                // The enum type comes from the bound value itself, not from targetType;
                // targetType, parameter and culture are not used.
                string result = GetEnumText(value, value.GetType());
                // Null means the type or member has no case, e.g. StopBits.OnePointFive falls
                // through and shows "OnePointFive".
                return result != null ? result : value.ToString();
            }
            catch (Exception)
            {
                // Any failure yields an empty text instead of an exception in the binding.
                return string.Empty;
            }
        }

        /// <summary>
        /// Wird nicht benötigt
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings may use this converter; a binding that writes back would get
            // this exception.
            throw new NotImplementedException();
        }

        #region Helper
        /// <summary>
        /// Helper, konvertiert den enum Wert und Typ in den konkreten Text
        /// </summary>
        /// <param name="enumvalue"></param>
        /// <param name="enumtype"></param>
        /// <returns></returns>
        /// <exception cref="ApplicationException"></exception>
        private string GetEnumText(object enumvalue, Type enumtype)
        {
            // This try also catches the ApplicationException from each default case, so unmapped
            // members end as a null return, not as an exception reaching Convert.
            try
            {
                // Types are compared for exact equality; an enum type not in this chain skips
                // every branch and ends at the null return.
                if (enumtype == typeof(BaudrateTypes))
                {
                    switch ((BaudrateTypes)enumvalue)
                    {
                        case BaudrateTypes.Baud300:
                            return Resources.TxtEnum300bps;

                        case BaudrateTypes.Baud600:
                            return Resources.TxtEnum600bps;

                        case BaudrateTypes.Baud1200:
                            return Resources.TxtEnum1200bps;

                        case BaudrateTypes.Baud2400:
                            return Resources.TxtEnum2400bps;

                        case BaudrateTypes.Baud4800:
                            return Resources.TxtEnum4800bps;

                        case BaudrateTypes.Baud9600:
                            return Resources.TxtEnum9600bps;

                        case BaudrateTypes.Baud19200:
                            return Resources.TxtEnum19200bps;

                        case BaudrateTypes.Baud38400:
                            return Resources.TxtEnum38400bps;

                        case BaudrateTypes.Baud57600:
                            return Resources.TxtEnum57600bps;

                        case BaudrateTypes.Baud115200:
                            return Resources.TxtEnum115200bps;

                        case BaudrateTypes.Baud128000:
                            return Resources.TxtEnum128000bps;

                        // Reached for a numeric value with no named case, e.g. (BaudrateTypes)999;
                        // the throw is caught below, so Convert shows "999".
                        default:
                            throw new ApplicationException(string.Format("Enum value '{0}' not implemented", (BaudrateTypes)enumvalue));
                    }
                }
                else
                if (enumtype == typeof(SerialDataBitTypes))
                {
                    // Only seven and eight data bits have texts.
                    switch ((SerialDataBitTypes)enumvalue)
                    {
                        case SerialDataBitTypes.SevenBits:
                            return Resources.TxtEnum7DataBits;

                        case SerialDataBitTypes.EightBits:
                            return Resources.TxtEnum8DataBits;

                        default:
                            throw new ApplicationException(string.Format("Enum value '{0}' not implemented", (BaudrateTypes)enumvalue));
                    }
                }
                else
                if (enumtype == typeof(System.IO.Ports.StopBits))
                {
                    switch ((System.IO.Ports.StopBits)enumvalue)
                    {
                        // None has a text although SerialConfigValues offers only One and Two;
                        // OnePointFive has no case.
                        case System.IO.Ports.StopBits.None:
                            return Resources.TxtEnum0StopBits;

                        case System.IO.Ports.StopBits.One:
                            return Resources.TxtEnum1StopBits;

                        case System.IO.Ports.StopBits.Two:
                            return Resources.TxtEnum2StopBits;

                        default:
                            throw new ApplicationException(string.Format("Enum value '{0}' not implemented", (BaudrateTypes)enumvalue));
                    }
                }
                else
                if (enumtype == typeof(System.IO.Ports.Parity))
                {
                    switch ((System.IO.Ports.Parity)enumvalue)
                    {
                        // Mark and Space have no case, so they fall to default and Convert shows
                        // their names.
                        case System.IO.Ports.Parity.Even:
                            return Resources.TxtEnumParityEven;

                        case System.IO.Ports.Parity.Odd:
                            return Resources.TxtEnumParityOdd;

                        case System.IO.Ports.Parity.None:
                            return Resources.TxtEnumParityNone;

                        default:
                            throw new ApplicationException(string.Format("Enum value '{0}' not implemented", (BaudrateTypes)enumvalue));
                    }
                }
                else
                if (enumtype == typeof(Libraries.CIITerminal.Settings.Model.EncryptionModel.EncryptionTypes))
                {
                    // All four encryption modes map to their own resource texts.
                    switch ((Libraries.CIITerminal.Settings.Model.EncryptionModel.EncryptionTypes)enumvalue)
                    {
                        case Libraries.CIITerminal.Settings.Model.EncryptionModel.EncryptionTypes.None:
                            return Resources.TxtEnumNoCiphering;

                        case Libraries.CIITerminal.Settings.Model.EncryptionModel.EncryptionTypes.EncryptionOnly:
                            return Resources.TxtEnumEncryptionOnly;

                        case Libraries.CIITerminal.Settings.Model.EncryptionModel.EncryptionTypes.AuthenticationOnly:
                            return Resources.TxtEnumAuthenticationOnly;

                        case Libraries.CIITerminal.Settings.Model.EncryptionModel.EncryptionTypes.AuthenticationAndEncryption:
                            return Resources.TxtEnumAuthenticationAndEncryption;

                        default:
                            throw new ApplicationException(string.Format("Enum value '{0}' not implemented", (BaudrateTypes)enumvalue));
                    }
                }
                else
                if (enumtype == typeof(Devices.CII.Dlms.Obis.Model.PushTypes))
                {
                    // Undef has its own text, so an unset push type still shows a localized label.
                    switch ((Devices.CII.Dlms.Obis.Model.PushTypes)enumvalue)
                    {
                        case Devices.CII.Dlms.Obis.Model.PushTypes.Undef:
                            return Resources.TxtEnumCiiUndef;

                        case Devices.CII.Dlms.Obis.Model.PushTypes.ConsumerMessage:
                            return Resources.TxtEnumConsumerMessage;

                        case Devices.CII.Dlms.Obis.Model.PushTypes.ConsumerInformation1:
                            return Resources.TxtEnumConsumerInfo1;

                        case Devices.CII.Dlms.Obis.Model.PushTypes.ConsumerInformation2:
                            return Resources.TxtEnumConsumerInfo2;

                        case Devices.CII.Dlms.Obis.Model.PushTypes.ConsumerInformation3:
                            return Resources.TxtEnumConsumerInfo3;

                        case Devices.CII.Dlms.Obis.Model.PushTypes.ConsumerInformation4:
                            return Resources.TxtEnumConsumerInfo4;

                        default:
                            throw new ApplicationException(string.Format("Enum value '{0}' not implemented", (Devices.CII.Dlms.Obis.Model.PushTypes)enumvalue));
                    }
                }
                else
                if (enumtype == typeof(Drivers.CII.Helpers.AuthCheckResultType))
                {
                    // Each of the three authentication check outcomes has its own text.
                    switch ((Drivers.CII.Helpers.AuthCheckResultType)enumvalue)
                    {
                        case Drivers.CII.Helpers.AuthCheckResultType.AuthDisabled:
                            return Resources.TxtEnumAuthDisabled;

                        case Drivers.CII.Helpers.AuthCheckResultType.CheckPassed:
                            return Resources.TxtEnumAuthCheckPassed;

                        case Drivers.CII.Helpers.AuthCheckResultType.CheckFailed:
                            return Resources.TxtEnumAuthCheckFailed;

                        default:
                            throw new ApplicationException(string.Format("Enum value '{0}' not implemented", (Drivers.CII.Helpers.AuthCheckResultType)enumvalue));
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached when the type matches no branch or when an exception was caught above.
            return null;
        }
        #endregion
    }
}
