/*
 * Holds the fields of one license and turns them into a MemoryStream and back, using either a
 * compact binary layout or a JSON string. ToStream chooses the format from ProtocolVersion, and
 * FromStream tries JSON first, then re-reads the same bytes as binary from position 0 if that
 * throws. The binary reader and writer walk the fields in one fixed order. A four-byte protocol
 * tag plus two extra bytes follows only for V002. New instances default to the latest protocol, so
 * they serialize in binary with that V002 tail.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Management;
using System.Text;
using Ralvenor.Std.Libraries.Providers.License.Properties;

namespace Ralvenor.Std.Libraries.Providers.License
{
    /// <summary>
    /// Summary description for RalvenorLicenseValue.
    /// </summary>
    public class RalvenorLicenseValue
    {
        /// <summary>
        /// Four bytes is the width of the protocol tag and also of each Int32 in the binary layout
        /// (license version, expiration value, remaining value), matching BitConverter's Int32
        /// size.
        /// </summary>
        private const int CONST_LENGTH_OF_VERSION_INDICATOR = 4;

        private int _licVersion = 1;

        public const string CONST_PROTOCOL_VERSION_DEPRECIATED = "V000";
        public const string CONST_PROTOCOL_VERSION_V001 = "V001";
        public const string CONST_PROTOCOL_VERSION_V002 = "V002";

        private string _product = string.Empty;
        private string _guid = string.Empty;
        private string _version = string.Empty;
        private string _company = RalvenorLicenseResources.DefaultCompanyString;
        private RalvenorLicenseProvider.LicenseTypes _licType;
        private RalvenorLicenseProvider.LicenseFunctionalities _functionality;
        private RalvenorLicenseProvider.LicenseInternalFeatures _internalFeatures;
        /// <summary>
        /// In binary only the V002 tail carries this field and the registration field below, so a
        /// V000 binary license keeps both defaults.
        /// </summary>
        private RalvenorLicenseProvider.LicenseHardwareRestrictions _hardwareRestrictions = RalvenorLicenseProvider.LicenseHardwareRestrictions.none;
        private RalvenorLicenseProvider.LicenseRegistrationRequired _registrationRequired = RalvenorLicenseProvider.LicenseRegistrationRequired.no;
        /// <summary>
        /// -1 is the default for this field, the remaining value and the registration maximum. The
        /// first two travel in binary as four-byte Int32 values, while MaxNumberOfRegistrations is
        /// carried only by the JSON format.
        /// </summary>
        private int _expirationValue = -1;
        private int _remainingValue = -1;
        /// <summary>
        /// Both dates travel in binary as length-prefixed ASCII strings built by
        /// RalvenorLicenseProvider.DateTimeToString and parsed back by StringToDateTime.
        /// </summary>
        private DateTime _startDate = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime _lastDate = new DateTime(2000, 1, 1, 0, 0, 0);
        private int _maxNumberOfRegistrations = -1;

        /// <summary>
        /// Defaults to V002, so ToStream writes a freshly built license in binary with the V002
        /// tail.
        /// </summary>
        private string _protocolVersion = RalvenorLicenseValue.GetLatestProtocolVersion();

        public RalvenorLicenseProvider.LicenseTypes LicType { get => _licType; set => _licType = value; }
        public int LicVersion { get => _licVersion; set => _licVersion = value; }
        public string Product { get => _product; set => _product = value; }
        public string Guid { get => _guid; set => _guid = value; }
        public string Version { get => _version; set => _version = value; }
        public string Company { get => _company; set => _company = value; }
        public RalvenorLicenseProvider.LicenseFunctionalities Functionality { get => _functionality; set => _functionality = value; }
        public RalvenorLicenseProvider.LicenseInternalFeatures InternalFeatures { get => _internalFeatures; set => _internalFeatures = value; }
        public RalvenorLicenseProvider.LicenseHardwareRestrictions HardwareRestrictions { get => _hardwareRestrictions; set => _hardwareRestrictions = value; }
        public RalvenorLicenseProvider.LicenseRegistrationRequired RegistrationRequired { get => _registrationRequired; set => _registrationRequired = value; }
        public int ExpirationValue { get => _expirationValue; set => _expirationValue = value; }
        public int RemainingValue { get => _remainingValue; set => _remainingValue = value; }
        public DateTime StartDate { get => _startDate; set => _startDate = value; }
        public DateTime LastDate { get => _lastDate; set => _lastDate = value; }
        public int MaxNumberOfRegistrations { get => _maxNumberOfRegistrations; set => _maxNumberOfRegistrations = value; }
        public string ProtocolVersion { get => _protocolVersion; set => _protocolVersion = value; }

        /// <summary>
        /// Get the latest protocol version indicator
        /// </summary>
        /// <returns></returns>
        public static string GetLatestProtocolVersion()
        {
            return RalvenorLicenseValue.CONST_PROTOCOL_VERSION_V002;
        }

        /// <summary>
        /// Serialize the license object to a JSON object as string
        /// </summary>
        /// <param name="lic"></param>
        /// <param name="formatted"></param>
        /// <returns></returns>
        public static string GetAsJsonData(RalvenorLicenseValue lic, bool formatted)
        {
            // Newtonsoft serializes the public properties, so ProtocolVersion is included and a
            // JSON round trip keeps it.
            return JsonConvert.SerializeObject(lic, formatted ? Formatting.Indented : Formatting.None);
        }

        public static MemoryStream ToStream(RalvenorLicenseValue lic)
        {
            // Example: "V002" gives binary with the tail, and "V000" gives binary without it.
            // "V001" or any other string gives JSON.
            if ((lic.ProtocolVersion == CONST_PROTOCOL_VERSION_DEPRECIATED) ||
                (lic.ProtocolVersion == CONST_PROTOCOL_VERSION_V002))
            {
                //V002: support of hardware constraints, so keep on with the compact binary format.
                return ToStreamV001(lic);
            }

            //Get the latest standard
            return ToStreamJson(lic);
        }

        public static RalvenorLicenseValue FromStream(MemoryStream stream)
        {
            // Any exception while reading or parsing the JSON, not only a format error, triggers
            // the binary fallback.
            try
            {
                return FromStreamJson(stream);
            }
            catch (Exception)
            {
                //Because the stream cannot be deserialized with JSON, call V001
                stream.Position = 0;
                // The rewind above undoes the bytes the JSON reader consumed, so the binary layout
                // is parsed from byte 0.
                return FromStreamV001(stream);
            }
        }

        private static MemoryStream ToStreamJson(RalvenorLicenseValue value)
        {
            string str = GetAsJsonData(value, false);
            MemoryStream stream = new MemoryStream();
            // The writer is flushed but not disposed, because disposing it would also close the
            // MemoryStream being returned; it writes with StreamWriter's default UTF-8 encoding.
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(str);
            writer.Flush();
            // Rewound so the caller reads the JSON from its start.
            stream.Position = 0;

            return stream;
        }

        private static RalvenorLicenseValue FromStreamJson(MemoryStream stream)
        {
            // Reads from the current position to the end. The reader is left undisposed so the
            // stream stays open for the Position reset in FromStream's fallback.
            StreamReader reader = new StreamReader(stream);
            
            string content = reader.ReadToEnd();

            // Newtonsoft builds the object through the default constructor, so properties absent
            // from the JSON keep their field-initializer defaults.
            RalvenorLicenseValue lic = JsonConvert.DeserializeObject<RalvenorLicenseValue>(content);

            return lic;
        }

        private static RalvenorLicenseValue FromStreamV001(MemoryStream stream)
        {
            // Starting from a default instance means fields this layout lacks keep their initial
            // values: MaxNumberOfRegistrations always, hardware and registration for V000.
            RalvenorLicenseValue lic = new RalvenorLicenseValue();
            byte[] buffer = new byte[0];

            // The order here must match ToStreamV001 byte for byte: type byte, Int32 license
            // version, four length-prefixed strings, two enum bytes, two Int32 values, two
            // length-prefixed dates, then the protocol tag.
            lic._licType = (RalvenorLicenseProvider.LicenseTypes)stream.ReadByte();

            buffer = new byte[CONST_LENGTH_OF_VERSION_INDICATOR];
            stream.Read(buffer, 0, buffer.Length);
            // BitConverter uses the machine's byte order, the same one the writer used.
            lic._licVersion = BitConverter.ToInt32(buffer, 0);

            // Each string has a single length byte in front. Example: product "Ab" is stored as
            // 0x02 0x41 0x62, so a two-byte buffer is allocated and filled.
            buffer = new byte[stream.ReadByte()];
            stream.Read(buffer, 0, buffer.Length);
            lic._product = Encoding.ASCII.GetString(buffer);

            buffer = new byte[stream.ReadByte()];
            stream.Read(buffer, 0, buffer.Length);
            lic._guid = Encoding.ASCII.GetString(buffer);

            buffer = new byte[stream.ReadByte()];
            stream.Read(buffer, 0, buffer.Length);
            lic._version = Encoding.ASCII.GetString(buffer);

            buffer = new byte[stream.ReadByte()];
            stream.Read(buffer, 0, buffer.Length);
            lic._company = Encoding.ASCII.GetString(buffer);

            lic._functionality = (RalvenorLicenseProvider.LicenseFunctionalities)stream.ReadByte();

            lic._internalFeatures = (RalvenorLicenseProvider.LicenseInternalFeatures)stream.ReadByte();

            buffer = new byte[CONST_LENGTH_OF_VERSION_INDICATOR];
            stream.Read(buffer, 0, buffer.Length);
            lic._expirationValue = BitConverter.ToInt32(buffer, 0);

            buffer = new byte[CONST_LENGTH_OF_VERSION_INDICATOR];
            stream.Read(buffer, 0, buffer.Length);
            lic._remainingValue = BitConverter.ToInt32(buffer, 0);

            buffer = new byte[stream.ReadByte()];
            stream.Read(buffer, 0, buffer.Length);
            lic._startDate = RalvenorLicenseProvider.StringToDateTime(Encoding.ASCII.GetString(buffer));

            buffer = new byte[stream.ReadByte()];
            stream.Read(buffer, 0, buffer.Length);
            lic._lastDate = RalvenorLicenseProvider.StringToDateTime(Encoding.ASCII.GetString(buffer));

            //Evaluate protocol version and if known set lic._protocolVersion
            //This is the base version info. Remain compatibilty
            RalvenorLicenseValue.FromStreamV001DetectVersion(stream, lic);

            // DetectVersion has consumed four bytes and set ProtocolVersion. Only V002 has further
            // content, the two bytes read next.
            switch (lic.ProtocolVersion)
            {
                case CONST_PROTOCOL_VERSION_V002:
                    RalvenorLicenseValue.FromStreamV002ReadContent(stream, lic);
                    break;
                case CONST_PROTOCOL_VERSION_DEPRECIATED:
                    //Indicator already read
                    break;
                default:
                    // Any other detected tag is rejected, so the reader stops instead of filling
                    // the license from a layout it does not handle.
                    throw new NotImplementedException(Constants.CONST_PROTOCOL_VERSION_IS_UNKNOWN + lic.ProtocolVersion + Constants.CONST_PROTOCOL_VERSION_IS_UNKNOWN_SUFFIX);
            }

            return lic;
        }

        private static MemoryStream ToStreamV001(RalvenorLicenseValue lic)
        {
            MemoryStream stream = new MemoryStream();

            byte[] buffer = new byte[0];
            // Both are reused: headerInfo for each one-byte enum value, lenInfo for each string's
            // length prefix.
            byte headerInfo = 0;
            byte lenInfo = 0;

            // Each enum takes one byte, so its value must lie in 0-255 to survive the round trip.
            headerInfo = (byte)lic.LicType;
            stream.WriteByte(headerInfo);

            buffer = BitConverter.GetBytes(lic._licVersion);
            stream.Write(buffer, 0, buffer.Length);

            buffer = Encoding.ASCII.GetBytes(lic._product);
            // The prefix is one byte, so each string must encode to at most 255 ASCII bytes to be
            // read back intact.
            lenInfo = (byte)buffer.Length;
            stream.WriteByte(lenInfo);
            stream.Write(buffer, 0, buffer.Length);

            buffer = Encoding.ASCII.GetBytes(lic._guid);
            lenInfo = (byte)buffer.Length;
            stream.WriteByte(lenInfo);
            stream.Write(buffer, 0, buffer.Length);

            buffer = Encoding.ASCII.GetBytes(lic._version);
            lenInfo = (byte)buffer.Length;
            stream.WriteByte(lenInfo);
            stream.Write(buffer, 0, buffer.Length);

            buffer = Encoding.ASCII.GetBytes(lic._company);
            lenInfo = (byte)buffer.Length;
            stream.WriteByte(lenInfo);
            stream.Write(buffer, 0, buffer.Length);

            headerInfo = (byte)lic._functionality;
            stream.WriteByte(headerInfo);

            headerInfo = (byte)lic._internalFeatures;
            stream.WriteByte(headerInfo);

            buffer = BitConverter.GetBytes(lic._expirationValue);
            stream.Write(buffer, 0, buffer.Length);

            buffer = BitConverter.GetBytes(lic._remainingValue);
            stream.Write(buffer, 0, buffer.Length);

            buffer = Encoding.ASCII.GetBytes(RalvenorLicenseProvider.DateTimeToString(lic._startDate));
            lenInfo = (byte)buffer.Length;
            stream.WriteByte(lenInfo);
            stream.Write(buffer, 0, buffer.Length);

            buffer = Encoding.ASCII.GetBytes(RalvenorLicenseProvider.DateTimeToString(lic._lastDate));
            lenInfo = (byte)buffer.Length;
            stream.WriteByte(lenInfo);
            stream.Write(buffer, 0, buffer.Length);

            // V000 writes no tail. The reader falls back to V000 when the four bytes it reads next
            // do not start with the protocol indicator.
            switch (lic._protocolVersion)
            {
                case CONST_PROTOCOL_VERSION_V002:
                    RalvenorLicenseValue.ToStreamV002WriteContent(stream, lic);
                    break;
                case CONST_PROTOCOL_VERSION_DEPRECIATED:
                    //Indicator already written
                    break;
                default:
                    // ToStream calls this method only for V000 and V002, so this branch is reached
                    // only if that routing changes.
                    throw new NotImplementedException(Constants.CONST_PROTOCOL_VERSION_IS_UNKNOWN + lic._protocolVersion + Constants.CONST_PROTOCOL_VERSION_IS_UNKNOWN_SUFFIX);
            }

            // Rewound so the caller reads the blob from its first byte.
            stream.Position = 0;
            return stream;
        }

        private static void FromStreamV001DetectVersion(MemoryStream stream, RalvenorLicenseValue lic)
        {
            //Set up depreciated version
            lic._protocolVersion = RalvenorLicenseValue.CONST_PROTOCOL_VERSION_DEPRECIATED;

            // The catch covers read failures such as a disposed stream, leaving the deprecated
            // version set above in place.
            try
            {
                byte[] versionIndicationBuffer = new byte[CONST_LENGTH_OF_VERSION_INDICATOR];
                // These four bytes are consumed whatever the result, so afterwards a V002 stream
                // is positioned at the hardware byte.
                stream.Read(versionIndicationBuffer, 0, CONST_LENGTH_OF_VERSION_INDICATOR);
                string protocolIndicator = Encoding.ASCII.GetString(versionIndicationBuffer);

                //Known version detected
                lic._protocolVersion = protocolIndicator.StartsWith(Constants.CONST_PROTOCOL_VERSION_INDICATOR) ? protocolIndicator : RalvenorLicenseValue.CONST_PROTOCOL_VERSION_DEPRECIATED;
            }
            catch (Exception)
            {
                //ignore, set up depreciated version
            }
        }

        /// <summary>
        /// Reads the two V002 bytes in the order ToStreamV002WriteContent writes them after the
        /// tag.
        /// </summary>
        private static void FromStreamV002ReadContent(MemoryStream stream, RalvenorLicenseValue lic)
        {
            //Hardware restrictions
            lic._hardwareRestrictions = (RalvenorLicenseProvider.LicenseHardwareRestrictions)stream.ReadByte();

            //Registration required
            lic._registrationRequired = (RalvenorLicenseProvider.LicenseRegistrationRequired)stream.ReadByte();
        }

        private static void ToStreamV002WriteContent(MemoryStream stream, RalvenorLicenseValue lic)
        {
            //Protocol version
            byte[] buffer = Encoding.ASCII.GetBytes(lic._protocolVersion);
            // Exactly four bytes of the tag are written, so the version string must encode to at
            // least four ASCII bytes. "V002" fills them exactly, and DetectVersion reads the same
            // four back.
            stream.Write(buffer, 0, CONST_LENGTH_OF_VERSION_INDICATOR);

            //Harware restrictions
            byte hDetails = (byte)lic._hardwareRestrictions;
            stream.WriteByte(hDetails);

            //Registration required
            byte regTag = (byte)lic._registrationRequired;
            stream.WriteByte(regTag);
        }
    }
}
