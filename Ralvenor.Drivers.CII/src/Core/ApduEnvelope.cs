using System.IO;

using Ralvenor.Drivers.CII.Layer.DLMS.DataTypes;
using Ralvenor.Libraries.Helpers;

namespace Core {
    internal class ApduEnvelope {

        /// <summary>
        /// Gets the Encrypted Data
        /// </summary>
        private OctetString encodedValue;

        public OctetString EncodedValue {
            get { return encodedValue; }
            protected set { encodedValue = value; }
        }

        public void Decode3(MemoryStream stream) {
            this.EncodedValue = new OctetString();
            this.EncodedValue.Decode(stream);
        }
    }
}
