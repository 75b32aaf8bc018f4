/*
 * Turns a string into Base64 AES ciphertext followed by ";enc", and back again. The target picks a
 * resource string whose SHA-256 hash is the key, with its first 16 bytes as the IV, so both
 * directions must be given the same target. EncryptString derives, encrypts, encodes and appends
 * the marker; DecryptString derives, requires the marker, then decodes and decrypts. Every call
 * recomputes the key.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Ralvenor.Libraries.Helpers
{
    public static class EncryptionHelper
    {
        /// <summary>
        /// Base64 text never contains ';', so splitting on ';' always isolates this marker segment.
        /// </summary>
        private const string ENCRYPTED_PASSWORD_KEYWORD = "enc";

        /// <summary>
        /// True when any segment equals the marker exactly: "QUJD;enc" is true, while "QUJD;ENC"
        /// and "QUJDenc" are false. A null argument throws on Split.
        /// </summary>
        public static bool IsEncryptedString(string stringToCheck)
        {
            return stringToCheck.Split(';').Contains(ENCRYPTED_PASSWORD_KEYWORD);
        }

        public static string EncryptString(string stringToEncrypt, EcryptionTargetType target)
        {
            byte[][] key = EncryptionDataHelper(GetStaticStringForEncryption(target));

            string encryptedString = Convert.ToBase64String(EncryptStringToBytes(stringToEncrypt, key[0], key[1]));

            // Output shape is "<Base64>;enc": a 5-byte plaintext pads to one 16-byte block, which
            // gives 24 Base64 characters before the marker.
            return encryptedString + ";" + ENCRYPTED_PASSWORD_KEYWORD;
        }

        public static string DecryptString(string stringToDecrypt, EcryptionTargetType target)
        {
            // The key is derived before the marker check, so an Undef target throws the type error
            // even for unmarked input.
            byte[][] key = EncryptionDataHelper(GetStaticStringForEncryption(target));

            if (IsEncryptedString(stringToDecrypt) == false) {
                throw new ApplicationException(String.Format(Properties.Resources.EncryptionDecryptionErrorMessage, target, ENCRYPTED_PASSWORD_KEYWORD));
            }
            else {
                // Only the first segment is treated as Base64, e.g. "QUJD;enc" becomes "QUJD".
                stringToDecrypt = stringToDecrypt.Split(';').First();
            }

            // Malformed Base64 throws FormatException; a key from another target can fail with
            // CryptographicException when the padding is checked.
            string plaintext = DecryptStringFromBytes(Convert.FromBase64String(stringToDecrypt), key[0], key[1]);

            return plaintext;
        }

        /// <summary>
        /// Undef or any other unlisted value throws ApplicationException.
        /// </summary>
        private static string GetStaticStringForEncryption(EcryptionTargetType target)
        {
            switch (target) {
                case EcryptionTargetType.ConnectionStringPassword:

                    return Properties.Resources.ConnectionStringClearPassword;

                case EcryptionTargetType.UnlockKeyPassword:

                    return Properties.Resources.UnlockKeyClearPassword;

                default:

                    throw new ApplicationException(String.Format(Properties.Resources.EncryptionTypeErrorMessage, target));
            }
        }

        /// <summary>
        /// Returns {key, iv}: the 32-byte SHA-256 hash of the UTF-8 string as the key, and a
        /// 16-byte copy of its leading bytes as the IV.
        /// </summary>
        private static byte[][] EncryptionDataHelper(string keyStringForData)
        {
            byte[][] result = new byte[2][];

            UTF8Encoding enc = new UTF8Encoding();
            SHA256 sha2 = new SHA256CryptoServiceProvider();
            byte[] pwdBytes = enc.GetBytes(keyStringForData);
            byte[] hash = sha2.ComputeHash(pwdBytes);
            byte[] iv = hash;
            // Array.Resize allocates a new 16-byte array, so hash keeps all 32 bytes for AES-256
            // while the IV matches the 16-byte block size.
            Array.Resize(ref iv, 16);

            result[0] = hash;
            result[1] = iv;

            return result;
        }

        /// <summary>
        /// Uses the Aes defaults (CBC, PKCS7) on UTF-8 text; an empty string still yields one
        /// 16-byte padding block.
        /// </summary>
        private static byte[] EncryptStringToBytes(string plainText, byte[] Key, byte[] IV)
        {
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException(Properties.Resources.EncryptionStringKeyExceptionMessage);
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException(Properties.Resources.EncryptionStringIVExceptionMessage);
            byte[] encrypted;

            // Create a new Aes.    
            using (Aes aesAlg = Aes.Create()) {
                aesAlg.Key = Key;
                aesAlg.IV = IV;

                // Create encryptor    
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create MemoryStream    
                using (MemoryStream msEncrypt = new MemoryStream()) {
                    // Create crypto stream using the CryptoStream class. This class is the key to encryption    
                    // and encrypts and decrypts data from any given stream. In this case, we will pass a memory stream    
                    // to encrypt    
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write)) {

                        // Create StreamWriter and write data to a stream    
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt)) {
                            swEncrypt.Write(plainText);
                        }
                        // Read only after the writer is disposed: disposing it closes the
                        // CryptoStream, which writes the final padded block, and reading earlier
                        // would lose that block.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return encrypted data    
            return encrypted;
        }

        /// <summary>
        /// Reverses EncryptStringToBytes with the same key and IV; null or empty ciphertext throws
        /// before any decryption.
        /// </summary>
        private static string DecryptStringFromBytes(byte[] cipherText, byte[] Key, byte[] IV)
        {
            if (cipherText == null || cipherText.Length <= 0)
                throw new ArgumentNullException(Properties.Resources.DecryptionStringCipherExceptionMessage);
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException(Properties.Resources.EncryptionStringKeyExceptionMessage);
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException(Properties.Resources.EncryptionStringIVExceptionMessage);

            // Declare the string used to hold the decrypted text.    
            string plaintext = null;

            // Create a new Aes.    
            using (Aes aesAlg = Aes.Create()) {

                aesAlg.Key = Key;
                aesAlg.IV = IV;

                // Create a decryptor    
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for decryption.    
                using (MemoryStream msDecrypt = new MemoryStream(cipherText)) {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read)) {
                        // StreamReader defaults to UTF-8, matching the writer used for encryption,
                        // so non-ASCII text round-trips.
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt)) {

                            // Read the decrypted bytes from the decrypting stream    
                            // and place them in a string.    
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }
    }
}
