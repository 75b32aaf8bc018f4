/*
 * Drives a System.IO.Ports.SerialPort as the physical layer. Setup copies the com settings onto
 * the port and hooks its DataReceived event, OpenCommunication opens the port, ReceiveExactEx
 * reads an exact byte count against a deadline, and CloseCommunication closes, disposes and drops
 * the port. The DataReceived handler only sets a pending flag and raises OnRxDataReceived.
 * IsRxDataReceived consumes that flag, and every read sets it again from the bytes still waiting.
 * Setup must come before open, and after a close a new Setup is needed, because a null port makes
 * OpenCommunication do nothing.
 */
using System;
using System.IO.Ports;
using System.Threading;
using NLog;
using StringData;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Physical.Model;
using System.Diagnostics;
using Ralvenor.Libraries.Helpers;

namespace Core
{
    internal class SerialPhysicalIO : IPhysicalIO, IDisposable
    {
        private SerialPort serialPort;

        /// <summary>
        /// A millisecond count taken from the Stopwatch timestamp, set at construction and after
        /// each successful receive.
        /// </summary>
        protected long lastTimestampMs;

        private bool rxDataPending;

        private readonly PhysicalIoType physIoType;

        private PhysicalSettingsCom comSettings;

        private ConnectionState connectionState;

        /// <summary>
        /// Setup sets this to 200 for 7 data bits and to the configured read timeout otherwise.
        /// </summary>
        protected int frameTimeoutMs = 10;

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public event EventHandler OnRxDataReceived;

        public PhysicalIoType PhysIoType => physIoType;

        public PhysicalSettingsCom GetComSettings()
        {
            return comSettings;
        }

        protected void SetComSettings(PhysicalSettingsCom value)
        {
            comSettings = value;
        }

        public ConnectionState GetConnectionState()
        {
            return connectionState;
        }

        protected void SetConnectionState(ConnectionState value)
        {
            connectionState = value;
        }

        public SerialPhysicalIO()
        {
            lastTimestampMs = HighResStopWatch();
        }

        public void Setup(PhysicalSettingsBase settings)
        {
            PhysicalSettingsCom physicalSettingsCom = settings as PhysicalSettingsCom;
            this.SetComSettings(physicalSettingsCom);
            // An existing port is reused. Only a port that is not open gets the new settings, so
            // calling Setup on an open port changes only comSettings.
            if (serialPort == null)
            {
                serialPort = new SerialPort();
            }
            if (!serialPort.IsOpen)
            {
                serialPort.PortName = GetComSettings().ComPort;
                serialPort.DataBits = GetComSettings().DataBits;
                serialPort.Parity = GetComSettings().Parity;
                serialPort.BaudRate = GetComSettings().Baudrate;
                serialPort.StopBits = GetComSettings().StopBits;
                serialPort.ReadTimeout = GetComSettings().ReadTimeoutMs;
                frameTimeoutMs = GetComSettings().DataBits == 7 ? 200 : GetComSettings().ReadTimeoutMs;
                serialPort.DataReceived += DataReceivedHandler;
            }
        }

        public void OpenCommunication()
        {
            if (serialPort == null)
            {
                return;
            }
            try
            {
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                    this.SetConnectionState(ConnectionState.Opened);
                    Log.Write(NLog.LogLevel.Info, "Serial port open: " + GetComSettings().ComPort, StringTable.DecodedString217(), ExtensionMethods.LogDirectionType.None);
                }
            }
            catch (Exception ex)
            {
                // A failed open closes and drops the port, then rethrows with only the original
                // message.
                CloseCommunication();
                throw new ApplicationException(ex.Message);
            }
        }

        public void CloseCommunication()
        {
            if (serialPort != null)
            {
                try
                {
                    // Exceptions from close or dispose are swallowed, and the state is still set
                    // to Closed and the port to null.
                    serialPort.Close();
                    serialPort.Dispose();
                    Log.Write(NLog.LogLevel.Info, "Serial port closed successfully.", StringTable.DecodedString217(), ExtensionMethods.LogDirectionType.None);
                }
                catch (Exception)
                {
                }
                this.SetConnectionState(ConnectionState.Closed);
            }
            serialPort = null;
        }

        public bool IsConnected()
        {
            return serialPort?.IsOpen ?? false;
        }

        /// <summary>
        /// Clears both buffers and sleeps durationMs, and repeats while the DataReceived handler
        /// set the pending flag during the sleep. Because the check clears the flag, each further
        /// pass needs a new data event.
        /// </summary>
        public void DiscardIncommingData(int durationMs)
        {
            do
            {
                serialPort?.DiscardInBuffer();
                serialPort?.DiscardOutBuffer();
                Log.Write(NLog.LogLevel.Trace, "Flushed buffer...", StringTable.DecodedString217(), ExtensionMethods.LogDirectionType.None);
                Thread.Sleep(durationMs);
            }
            while (IsRxDataReceived());
        }

        /// <summary>
        /// Read-and-clear: reports true only once for each time the flag was set.
        /// </summary>
        public bool IsRxDataReceived()
        {
            if (rxDataPending)
            {
                rxDataPending = false;
                return true;
            }
            return false;
        }

        public byte[] ReceiveExactEx(int numberOfBytes, int timeout)
        {
            byte[] receivedBytes = new byte[0];
            // A request for zero bytes returns an empty array without touching the port.
            if (numberOfBytes == 0)
            {
                return receivedBytes;
            }
            receivedBytes = ReceiveBytes(numberOfBytes, timeout);
            lastTimestampMs = HighResStopWatch();
            Log.Write(NLog.LogLevel.Trace, "Received: " + BitConverter.ToString(receivedBytes), StringTable.DecodedString217(), ExtensionMethods.LogDirectionType.Input);
            return receivedBytes;
        }

        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            rxDataPending = true;
            OnRxDataReceived?.Invoke(this, null);
        }

        /// <summary>
        /// Converts timestamp ticks to milliseconds. For example, a Frequency of 10,000,000 gives
        /// 10,000 ticks per ms, so a timestamp of 25,000,000 becomes 2500.
        /// </summary>
        private long HighResStopWatch()
        {
            double ticksPerMs = Stopwatch.Frequency / 1000.0;
            return Convert.ToInt64(Stopwatch.GetTimestamp() / ticksPerMs);
        }

        private byte[] ReceiveBytes(int numberOfBytes, int timeout)
        {
            serialPort.ReadTimeout = timeout;
            byte[] buffer = new byte[numberOfBytes];
            int bytesRead = 0;
            // The deadline is three times the timeout, for example 6000 ms for a timeout of 2000.
            // Each Read can block up to ReadTimeout and throws TimeoutException if nothing
            // arrives, so the loop goes on only while partial reads keep coming.
            long deadlineMs = HighResStopWatch() + timeout * 3;
            do
            {
                bytesRead += serialPort.Read(buffer, bytesRead, numberOfBytes - bytesRead);
            }
            while (bytesRead < numberOfBytes && deadlineMs > HighResStopWatch());
            // Marks data as pending when more bytes than were requested are already waiting in the
            // port.
            rxDataPending = serialPort.BytesToRead > 0;
            if (bytesRead != numberOfBytes)
            {
                throw new ApplicationException("Timeout. Device connected? No response.");
            }
            return buffer;
        }

        public void Dispose()
        {
            CloseCommunication();
            if (serialPort != null)
            {
                serialPort.Dispose();
            }
        }

        public enum ConnectionState
        {
            Opened = 0,
            Closed = 1
        }
    }
}
