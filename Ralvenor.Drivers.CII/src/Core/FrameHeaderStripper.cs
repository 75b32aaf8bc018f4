using Ralvenor.Drivers.CII.Layer.HDLC;
using Ralvenor.Std.Libraries.Providers.License;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralvenor.Libraries.Helpers;
using Ralvenor.Drivers.CII.Properties;

namespace Core
{
    /// <HTMLFile>
    /// Removes the leading header bytes from received HDLC payloads.
    /// </HTMLFile>
    internal class FrameHeaderStripper
    {
        /// <HTMLFile>
        /// The primary header prefix.
        /// </HTMLFile>
        internal static readonly byte[] PrimaryPrefix = new byte[] { 0xE6, 0xE6, 0x00 };

        /// <HTMLFile>
        /// The alternate header prefix.
        /// </HTMLFile>
        internal static readonly byte[] AlternatePrefix = new byte[] { 0xE6, 0xE7, 0x00 };

        #region variables
        /// <HTMLFile>
        /// Strips a known header prefix from the data.
        /// </HTMLFile>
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

        /// <HTMLFile>
        /// Determines whether the specified actual control field is match the reference control field.
        /// </HTMLFile>
        /// <param name="actualControlField">The actual control field.</param>
        /// <param name="referenceControlField">The reference control field.</param>
        /// <returns>
        ///   <c>true</c> if the specified actual control field is match the reference control field; otherwise, <c>false</c>.
        /// </returns>
        private bool HasPrefix(List<byte> actualControlField, byte[] referenceControlField)
        {
            if (actualControlField.Count < referenceControlField.Length) return false;

            for (int i = 0; i < referenceControlField.Length; i++)
            {
                if (actualControlField[i] != referenceControlField[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <HTMLFile>
        /// Removes the control field.
        /// </HTMLFile>
        /// <param name="actualControlField">The actual control field.</param>
        /// <param name="referenceControlField">The reference control field.</param>
        private void RemovePrefix(List<byte> actualControlField, byte[] referenceControlField)
        {
            actualControlField.RemoveRange(0, referenceControlField.Length);
        }
        #endregion
    }
}
