using System;
using System.IO;
using System.Linq;

using StringData;
using Ralvenor.Drivers.CII.Layer.DLMS.DataTypes;
using Ralvenor.Libraries.Helpers;

namespace Core {

    internal class CipheredPayload {

        /// <summary>
        /// The length of the authentication tag
        /// </summary>
        public const int TagLength = 12;

        /// <summary>
        /// The encoded Cosem Cipher Data 
        /// </summary>
        private byte[] cipherData;

        /// <summary>
        /// The encoded octet string
        /// </summary>
        private OctetString encodedValue;

        /// <summary>
        /// The Security control
        /// </summary>
        private SecurityHeader header;

        /// <summary>
        /// Gets or sets the encoded Cosem Cipher Data 
        /// </summary>
        private byte[] CipherData {
            get { return cipherData; }
            set { cipherData = value; }
        }

        /// <summary>
        /// Gets or sets the encoded octet string
        /// </summary>
        public OctetString EncodedValue {
            get { return encodedValue; }
            protected set { encodedValue = value; }
        }

        /// <summary>
        /// Gets or sets the Security control
        /// </summary>
        public SecurityHeader Header {
            get { return header; }
            private set { header = value; }
        }

        /// <summary>
        /// Decodes General-Global-Ciphering-APDU
        /// </summary>      
        public void Decode(MemoryStream stream) {
            this.EncodedValue = new OctetString();
            this.EncodedValue.Decode(stream);
            MemoryStream headerStream = new MemoryStream(this.EncodedValue.ByteValue);
            this.Header = new SecurityHeader();
            this.Header.Decode(headerStream);
            this.CipherData = headerStream.ReadBytesFromPositionUntilEnd();
        }

        /// <summary>
        /// Gets the encoded Cosem Cipher Data, including the authentication tag
        /// </summary>
        public byte[] GetCiphertext() {
            return this.CipherData;
        }

        /// <summary>
        /// Cosem Cipher Data without the authentication tag
        /// </summary>
        public byte[] GetPlaintext() {
            switch (this.Header.SecurityMode) {

                case SecurityHeader.SecurityLevel.Encrypted:
                    return this.CipherData;

                case SecurityHeader.SecurityLevel.AuthenticatedEncrypted:
                case SecurityHeader.SecurityLevel.Authenticated:
                    return this.CipherData.Take(this.CipherData.Length - TagLength).ToArray();
                default:
                    throw new NotImplementedException(String.Format(StringTable.DecodedString146(), this.Header.SecurityMode));
            }
        }

        /// <summary>
        /// Authentication Tag 
        /// </summary>
        public byte[] GetAuthenticationTag() {
            switch (this.Header.SecurityMode) {

                case SecurityHeader.SecurityLevel.Encrypted:
                    return new byte[0];

                case SecurityHeader.SecurityLevel.AuthenticatedEncrypted:
                case SecurityHeader.SecurityLevel.Authenticated:
                    return this.CipherData.Skip(this.CipherData.Length - TagLength).ToArray();

                default:
                    throw new NotImplementedException(String.Format(StringTable.DecodedString146(), this.Header.SecurityMode));
            }
        }
    }
}
