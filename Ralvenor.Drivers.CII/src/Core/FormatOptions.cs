using System;
using System.Linq;

namespace Core
{
    /// <summary>
    /// How decoded DLMS values are written as text: the indent level of nested values, hex and text preferences.
    /// </summary>
    internal static class FormatOptions
    {
        private const string IndentUnit = "  ";

        public static int TreeLevel { get; set; }

        public static int Indent { get => TreeLevel; set => TreeLevel = value; }

        public static bool PrintHex { get; set; }

        public static bool Detailed { get; set; }

        public static bool TextPreferred { get; set; }

        public static int GetIndentLevel() => TreeLevel;

        public static void SetIndentLevel(int level) => TreeLevel = level;

        public static bool IsDetailed() => Detailed;

        public static bool IsTextPreferred() => TextPreferred;

        /// <summary>
        /// Indents every line of a nested value's text by one step below its parent.
        /// </summary>
        public static string FormatIndentString(this string text)
        {
            return string.Join(Environment.NewLine, text.TrimEnd().Split(Environment.NewLine).Select(line => IndentUnit + line));
        }
    }
}
