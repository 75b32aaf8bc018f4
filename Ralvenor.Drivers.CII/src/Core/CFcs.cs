namespace Core
{
    /// <summary>
    /// The HDLC frame check sequence (CRC-16/X.25, RFC 1662).
    /// </summary>
    internal static class CFcs
    {
        private const ushort Polynomial = 0x8408;

        /// <summary>
        /// The FCS of data[offset .. offset + length - 1], started from fcs (0xFFFF), complemented as sent.
        /// </summary>
        public static ushort Calculate(ushort fcs, byte[] data, int offset, int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                fcs ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    fcs = (fcs & 1) != 0 ? (ushort)((fcs >> 1) ^ Polynomial) : (ushort)(fcs >> 1);
                }
            }
            return (ushort)~fcs;
        }
    }
}
