using System;

namespace Ralvenor.Drivers.CII.Layer.HDLC
{
    /// <HTMLFile>
    /// Exception raised on HDLC frame errors.
    /// </HTMLFile>
    public class HdlcException : Exception
    {
        /// <HTMLFile>
        /// Initializes a new instance of the <see cref="HdlcException" /> class.
        /// </HTMLFile>
        /// <remarks>
        /// Initializes a new instance of the <see cref="HdlcException" /> class.
        /// </remarks>
        public HdlcException() : base("HDLC Error!")
        {
        }

        /// <HTMLFile>
        /// Initializes a new instance of the <see cref="HdlcException" /> class.
        /// </HTMLFile>
        /// <param name="message">The message.</param>
        /// <remarks>
        /// Initializes a new instance of the <see cref="HdlcException" /> class.
        /// </remarks>
        public HdlcException(string message) : base("HDLC Error: " + message)
        {
        }
    }
}
