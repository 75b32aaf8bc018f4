/*
 * Fixed English message texts handed out by numbered getters; GetText84 holds a {0} placeholder
 * that a caller fills with the day count through string.Format.
 */
namespace App.Strings
{
    internal static class StringTable
    {
        internal static string GetText0() => "The licensed type or licence value must not be null.";

        internal static string GetText84() => "This licence will expire in {0} days.";

        internal static string GetText85() => "This licence will expire in 1 day.";

        internal static string GetText86() => "This licence expires today or has expired.";
    }
}
