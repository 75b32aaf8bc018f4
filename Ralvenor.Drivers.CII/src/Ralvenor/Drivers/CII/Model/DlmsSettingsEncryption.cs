using Ralvenor.Drivers.CII.Layer.DLMS;

namespace Ralvenor.Drivers.CII.Model
{
    /// <summary>
    /// Parameter, die die Verbindung am DlmsClient beeinflussen
    /// </summary>
    public class DlmsSettingsEncryption
    {
        /// <summary>
        /// Verschlüsselungs-Schlüssel, der gespeichert wurde, als der Zähler produziert wurde.
        /// DLMS-Standard-Name: Encryption-Key bzw. Global-Ciphering-Key
        /// Alternativer Name: Kc
        /// </summary>
        public byte[] EncryptionKey { get; set; }
        /// <summary>
        /// Authentifizierungsschlüssel, Verschlüsselung bei aktiviertem Encryption Mechanism "Level 7"
        /// DLMS-Standard-Name: Authentication Key
        /// Alternative Namen: 
        ///          Kd = Katschlüssel, bildet zusammen mit dem Encryption Key die Gruppe passwords / secret keys: Master Keys or Global key
        ///          Ka = Authentifikation Key
        /// </summary>
        public byte[] AuthenticationKey { get; set; }
    }
}
