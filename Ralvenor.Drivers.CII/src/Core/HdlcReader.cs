using NLog;
using Ralvenor.Libraries.Helpers;
using System.Collections.Generic;
using System.Linq;
using Ralvenor.Drivers.CII;
using Ralvenor.Drivers.CII.Properties;

namespace Core
{
    /// <summary>
    /// Reads HDLC frames.
    /// </summary>
    internal class HdlcReader
    {
        #region static & variables
        /// <summary>
        /// HDLC frame header length 6
        /// </summary>
        public const int HeaderLength = 6;

        /// <summary>
        /// The log prefix
        /// </summary>
        private const string CLogPrefix = "HDLC";
        #endregion

        #region private types
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The frame summary
        /// </summary>
        private string _frameSummary;

        /// <summary>
        /// The response frame flag
        /// </summary>
        private bool _isResponseFrame;
        #endregion

        #region default implementations
        /// <summary>
        /// Get frame summary
        /// </summary>
        /// <returns>frame summary.</returns>
        public string GetFrameSummary()
        {
            return _frameSummary;
        }

        /// <summary>
        /// Set frame summary
        /// </summary>
        /// <param name="value">frame summary</param>
        protected void SetFrameSummary(string value)
        {
            _frameSummary = value;
        }

        /// <summary>
        /// Get response frame flag
        /// </summary>
        /// <returns>response frame flag.</returns>
        public bool IsResponseFrame()
        {
            return _isResponseFrame;
        }

        /// <summary>
        /// Set response frame flag
        /// </summary>
        /// <param name="value">response frame flag</param>
        private void SetResponseFrame(bool value)
        {
            _isResponseFrame = value;
        }
        #endregion

        /// <summary>
        /// Physical Layer's Input - returns the payload of the frame.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>payload of the frame</returns>
        public List<byte> ParseFrame(List<byte> data)
        {
            HdlcFrame frame = new HdlcFrame();
            HdlcFrame.FrameKind frameKind = frame.ParseFrame(data.ToArray());

            SetResponseFrame(frameKind == HdlcFrame.FrameKind.Response);
            SetFrameSummary(string.Format(Resources.TxtInfoForLogControlBytes, frame.GetDestinationAddress()?.GetValue(true)));
            Logger.Write(LogLevel.Trace, Resources.TxtInfoForLogFrameContent + frame.ToString(), $"{CLogPrefix}_{(int)RetVal.LOADING.SES.GET_PHYSICAL_LAYER_SID}", ExtensionMethods.LogDirectionType.None);

            return frame.GetPayload();
        }

        /// <summary>
        /// Physical Layer's Output - returns the expected frame length.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public int GetFrameLength(byte[] data)
        {
            HdlcFrame frame = new HdlcFrame();
            return frame.ParseHeader(data);
        }
    }
}
