/*
 * Simulates a physical I/O link by replaying a fixed byte list taken from the simulator settings.
 * Setup loads that list and rewinds the read cursor. ReceiveExactEx then hands out consecutive
 * bytes, and IsRxDataReceived reports whether any remain. The open, close and discard calls do
 * nothing, and IsConnected always returns true.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Physical.Model;

namespace Core
{
    internal class SimulatedPhysicalIO : IPhysicalIO
    {
        public enum ConnectionOption
        {
            Off = 0,
            On = 1
        }
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private const string LogSource = "PhysIO";
        private List<byte> dataBytes;
        /// <summary>
        /// Position of the next byte to hand out; it is shared by ReceiveExactEx and
        /// IsRxDataReceived and is reset only by Setup.
        /// </summary>
        private int readIndex = 0;
        private PhysicalSettingsSim settingsSim;
        public event EventHandler OnRxDataReceived;
        private readonly PhysicalIoType physIoType = PhysicalIoType.Simulator;
        public PhysicalIoType PhysIoType => physIoType;
        public PhysicalSettingsSim GetSettingsSim()
        {
            return settingsSim;
        }
        protected void SetSettingsSim(PhysicalSettingsSim settings)
        {
            settingsSim = settings;
        }
        public void Setup(PhysicalSettingsBase settings)
        {
            SetSettingsSim(settings as PhysicalSettingsSim);
            dataBytes = GetSettingsSim().CiiDataBytes;
            readIndex = 0;
        }
        public byte[] ReceiveExactEx(int numberOfBytes, int timeout)
        {
            int count = dataBytes.Count;
            List<byte> list = new List<byte>();
            for (int i = 0; i < numberOfBytes; i++)
            {
                // Running out mid-request throws, but bytes already read stay consumed. For
                // example, with 5 bytes and readIndex 3, asking for 4 reads bytes 3 and 4, then
                // throws with readIndex at 5.
                if (readIndex >= count)
                {
                    throw new ApplicationException(string.Format(global::StringData.StringTable.DecodedString225(), numberOfBytes, readIndex));
                }
                list.Add(dataBytes[readIndex]);
                readIndex++;
            }
            return list.ToArray();
        }
        public bool IsRxDataReceived()
        {
            // True while unread bytes remain.
            return readIndex < dataBytes.Count;
        }
        public bool IsConnected()
        {
            return true;
        }
        public void OpenCommunication()
        {
        }
        public void CloseCommunication()
        {
        }
        public void DiscardIncommingData(int durationMs)
        {
        }
    }
}
