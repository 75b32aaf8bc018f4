/*
 * Holds fixed strings for the licence provider: a default company text, plus the prefix and suffix
 * of an unknown-protocol-version message that a caller places around the version text.
 */
namespace Ralvenor.Std.Libraries.Providers.License.Properties
{
    internal static class RalvenorLicenseResources
    {
        internal const string DefaultCompanyString = "RALVENOR Engineering AG";
    }

    internal static class Constants
    {
        internal const string CONST_PROTOCOL_VERSION_INDICATOR = "V";
        internal const string CONST_PROTOCOL_VERSION_IS_UNKNOWN = "The licence protocol version '";
        internal const string CONST_PROTOCOL_VERSION_IS_UNKNOWN_SUFFIX = "' is unknown.";
    }
}
