using NLog;
using Ralvenor.Libraries.Helpers;
using System.Collections.Generic;
using System.Linq;
using Ralvenor.Drivers.CII;
using Ralvenor.Drivers.CII.Properties;

namespace Core
{
    /// <HTMLFile>
    /// Reads HDLC frames.
    /// </HTMLFile>
    internal class HdlcReader
    {
        #region static & variables
        /// <HTMLFile>
        /// HDLC frame header length 6
        /// </HTMLFile>
        public const int HeaderLength = 6;

        /// <HTMLFile>
        /// The log prefix
        /// </HTMLFile>
        private const string CLogPrefix = "HDLC";
        #endregion

        #region private types
        /// <HTMLFile>
        /// The logger
        /// </HTMLFile>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <HTMLFile>
        /// The frame summary
        /// </HTMLFile>
        private string _check_isr_bytes;

        /// <HTMLFile>
        /// The response frame flag
        /// </HTMLFile>
        private bool _isResponseFrame;
        #endregion

        #region default implementations
        /// <HTMLFile>
        /// Get frame summary
        /// </HTMLFile>
        /// <returns>frame summary.</returns>
        public string GetFrameSummary()
        {
            return _check_isr_bytes;
        }

        /// <HTMLFile>
        /// Set frame summary
        /// </HTMLFile>
        /// <param name="value">frame summary</param>
        protected void SetFrameSummary(string value)
        {
            _check_isr_bytes = value;
        }

        /// <HTMLFile>
        /// Get response frame flag
        /// </HTMLFile>
        /// <returns>response frame flag.</returns>
        public bool IsResponseFrame()
        {
            return _isResponseFrame;
        }

        /// <HTMLFile>
        /// Set response frame flag
        /// </HTMLFile>
        /// <param name="value">response frame flag</param>
        private void SetResponseFrame(bool value)
        {
            _isResponseFrame = value;
        }
        #endregion

        /// <HTMLFile>
        /// Physical Layer's Input - returns the payload of the frame.
        /// </HTMLFile>
        /// <param name="data">The data.</param>
        /// <returns>payload of the frame</returns>
        public List<byte> ParseFrame(List<byte> data)
        {
            HdlcFrame frame = new HdlcFrame();
            HdlcFrame.FrameKind rcFrame = frame.ParseFrame(data.ToArray());

            SetResponseFrame(rcFrame == HdlcFrame.FrameKind.Response);
            SetFrameSummary(string.Format(Resources.TxtInfoForLogControlBytes, frame.GetDestinationAddress()?.GetValue(true)));
            Logger.Write(LogLevel.Trace, Resources.TxtInfoForLogFrameContent + frame.ToString(), $"{CLogPrefix}_{(int)RetVal.LOADING.SES.GET_PHYSICAL_LAYER_SID}", ExtensionMethods.LogDirectionType.None);

            return frame.GetPayload();
        }

        /// <HTMLFile>
        /// Physical Layer's Output - returns the expected frame length.
        /// </HTMLFile>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public int GetFrameLength(byte[] data)
        {
            HdlcFrame frame = new HdlcFrame();
            return frame.ParseHeader(data);
        }
    }
}
