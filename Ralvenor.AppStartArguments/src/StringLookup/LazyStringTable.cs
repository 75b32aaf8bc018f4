/*
 * Supplies four strings decoded from a byte table on first request and cached afterwards. The
 * static constructor transforms the table in place before any getter runs; each getter returns its
 * cache slot or decodes a fixed byte range as UTF-8 and stores it.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace StringLookup
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal static class LazyStringTable
    {
        internal static byte[] encodedBytes = { 136, 140, 151, 150, 248, 156 };

        internal static string[] cachedStrings = new string[4];

        /// <summary>
        /// The four ranges used (0-1, 1-2, 2-4, 4-6) do not overlap and together cover all six
        /// bytes.
        /// </summary>
        private static string DecodeString(int index, int offset, int length)
        {
            string text = System.Text.Encoding.UTF8.GetString(LazyStringTable.encodedBytes, offset, length);
            LazyStringTable.cachedStrings[index] = text;
            return text;
        }

        public static string GetCachedString0()
        {
            return cachedStrings[0] ?? LazyStringTable.DecodeString(0, 0, 1);
        }

        public static string GetCachedString1()
        {
            return cachedStrings[1] ?? LazyStringTable.DecodeString(1, 1, 1);
        }

        public static string GetCachedString2()
        {
            return cachedStrings[2] ?? LazyStringTable.DecodeString(2, 2, 2);
        }

        public static string GetCachedString3()
        {
            return cachedStrings[3] ?? LazyStringTable.DecodeString(3, 4, 2);
        }

        static LazyStringTable()
        {
            for (int i = 0; i < LazyStringTable.encodedBytes.Length; i++)
            {
                // Position is part of the mask, so each byte gets a different XOR key.
                LazyStringTable.encodedBytes[i] = (byte)(LazyStringTable.encodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
