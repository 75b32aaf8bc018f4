/*
 * Decodes one DLMS octet string from the given stream and keeps it as EncodedValue. The property
 * stays null until Decode is first called, and each call replaces it with a new OctetString.
 */
using System.IO;

using Ralvenor.Drivers.CII.Layer.DLMS.DataTypes;
using Ralvenor.Libraries.Helpers;

namespace Core {
    internal class ApduEnvelope {

        /// <summary>
        /// The system title of the sender
        /// </summary>
        private OctetString encodedValue;

        public OctetString EncodedValue {
            get { return encodedValue; }
            protected set { encodedValue = value; }
        }

        public void Decode(MemoryStream stream) {
            this.EncodedValue = new OctetString();
            this.EncodedValue.Decode(stream);
        }
    }
}
