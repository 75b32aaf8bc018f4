using System;

namespace Ralvenor.Drivers.CII.Layer.HDLC
{
    /// <summary>
    /// Exception raised on HDLC frame errors.
    /// </summary>
    public class HdlcException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HdlcException" /> class.
        /// </summary>
        /// <remarks>
        /// Initializes a new instance of the <see cref="HdlcException" /> class.
        /// </remarks>
        public HdlcException() : base("HDLC Error!")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HdlcException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <remarks>
        /// Initializes a new instance of the <see cref="HdlcException" /> class.
        /// </remarks>
        public HdlcException(string message) : base("HDLC Error: " + message)
        {
        }
    }
}
