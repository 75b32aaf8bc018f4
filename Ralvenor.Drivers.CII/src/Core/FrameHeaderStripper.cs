using Ralvenor.Drivers.CII.Layer.HDLC;
using Ralvenor.Std.Libraries.Providers.License;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralvenor.Libraries.Helpers;
using Ralvenor.Drivers.CII.Properties;

namespace Core
{
    /// <summary>
    /// Removes the leading header bytes from received HDLC payloads.
    /// </summary>
    internal class FrameHeaderStripper
    {
        /// <summary>
        /// The primary header prefix.
        /// </summary>
        internal static readonly byte[] PrimaryPrefix = new byte[] { 0xE6, 0xE6, 0x00 };

        /// <summary>
        /// The alternate header prefix.
        /// </summary>
        internal static readonly byte[] AlternatePrefix = new byte[] { 0xE6, 0xE7, 0x00 };

        #region variables
        /// <summary>
        /// Strips a known header prefix from the data.
        /// </summary>
        public List<byte> StripHeader(List<byte> data)
        {
            if (HasPrefix(data, PrimaryPrefix))
            {
                RemovePrefix(data, PrimaryPrefix);
            }
            else if (HasPrefix(data, AlternatePrefix))
            {
                RemovePrefix(data, AlternatePrefix);
            }
            return data;
        }

        /// <summary>
        /// Determines whether the data starts with the prefix.
        /// </summary>
        /// <param name="data">The received data.</param>
        /// <param name="prefix">The header prefix.</param>
        /// <returns>
        ///   <c>true</c> if the data starts with the prefix; otherwise, <c>false</c>.
        /// </returns>
        private bool HasPrefix(List<byte> data, byte[] prefix)
        {
            if (data.Count < prefix.Length) return false;

            for (int i = 0; i < prefix.Length; i++)
            {
                if (data[i] != prefix[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the prefix.
        /// </summary>
        /// <param name="data">The received data.</param>
        /// <param name="prefix">The header prefix.</param>
        private void RemovePrefix(List<byte> data, byte[] prefix)
        {
            data.RemoveRange(0, prefix.Length);
        }
        #endregion
    }
}
