/*
 * Shared string constants and newline strings. NEW_LINE is a bare line feed on every platform,
 * whereas NewLines repeats Environment.NewLine, so on Windows NewLine2 is two CR LF pairs and
 * NewLine7 is seven.
 */
namespace MeldeVel
{
    public static class Consts
    {
        public const string NEW_LINE = "\n";
        public const string SPACE = " ";
        public const string HYPHEN = "-";
        public const string OPENING_BRACKET = "(";
        public const string CLOSING_BRACKET = ")";
        public const string LANGUAGE_EN = "en";
        public const string LANGUAGE_DE = "de";
    }

    public static class NewLines
    {
        public static readonly string NewLine1 = System.Environment.NewLine;
        public static readonly string NewLine2 = NewLine1 + NewLine1;
        public static readonly string NewLine7 = string.Concat(System.Linq.Enumerable.Repeat(NewLine1, 7));
    }
}
