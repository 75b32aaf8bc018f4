/*
 * Fronts a meter receive pipeline: it pairs a chosen transport (serial, MQTT or simulator) with a
 * DLMS receiving session and gates both with license checks. SetupCommunicationSettings must run
 * first, because it creates the transport and the session that every other I/O and DLMS method
 * dereferences. The transport's received-data events are re-raised from the driver. The receive,
 * decode and fetch methods forward to the session bound to the current transport. In one license
 * mode, message fetches are counted and capped; past the cap an event fires and fetching throws.
 */
using System;
using Core;
using DlmsReceiving;
using NLog;
using StringData;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Licensing.RalvenorInterfaceCheck;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Physical;
using Ralvenor.Drivers.CII.Physical.Model;
using Ralvenor.Drivers.CII.Properties;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.Drivers.CII
{
    public class DriverCII
    {


        private IPhysicalIO physicalIO;

        private IDlmsSession dlmsSession;

        /// <summary>
        /// Counts successful GetReceivedDlmsMessage calls for the usage cap. It grows per fetch,
        /// not per distinct message, and nothing in this class resets it.
        /// </summary>
        private int receivedMessageCount;

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public event EventHandler OnDataReceived;

        public event EventHandler OnDemoLicenseMaxUsageExpired;

        public IPhysicalIO PhysicalIO => physicalIO;

        public DriverCII()
        {
            // Throws ApplicationException when no valid driver license is found, so no instance
            // exists without one.
            VerifyDriverLicense();
        }

        public void UnlockDriver(string key)
        {
            LicenseGuard.GetInstance().VerifyKey(key);
        }

        public void SetupCommunicationSettings(PhysicalSettingsBase settings, PhysicalIoType physIoType)
        {
            // True when no transport exists yet, because null compares unequal to any type, or
            // when the type changes. With the same type, the existing transport is kept and only
            // reconfigured.
            if (physicalIO?.PhysIoType != physIoType)
            {
                if (physicalIO != null)
                {
                    physicalIO?.CloseCommunication();
                    // Detaching the handler stops the discarded transport from raising
                    // OnDataReceived through this driver.
                    physicalIO.OnRxDataReceived -= this.OnPhysicalRxDataReceived;
                }
                physicalIO = CreatePhysicalIO(physIoType);
                physicalIO.OnRxDataReceived += this.OnPhysicalRxDataReceived;
                // A new session is built for each new transport so it never reads from a replaced
                // one. InitCiiClient configures whichever session is current, so call it after
                // this method.
                dlmsSession = new DlmsReceiver(physicalIO);
            }
            // Settings are applied on every call, including when the transport was reused.
            physicalIO.Setup(settings);
            PhysicalSettingsCom comSettings = settings as PhysicalSettingsCom;
            if (comSettings != null)
            {
                // Only serial settings trigger the interface check, which is keyed by the COM
                // port.
                LicenseGuard.GetInstance().ApplyInterfaceCheck(comSettings.ComPort);
            }
        }

        private static IPhysicalIO CreatePhysicalIO(PhysicalIoType physIoType)
        {
            switch (physIoType)
            {
                case PhysicalIoType.Serial:
                    return new SerialPhysicalIO();
                case PhysicalIoType.Mqtt:
                    return new MqttPhysicalIO();
                case PhysicalIoType.Simulator:
                    return new SimulatedPhysicalIO();
                default:
                    throw new NotImplementedException(string.Format("", physIoType));
            }
        }

        private void OnPhysicalRxDataReceived(object sender, EventArgs e)
        {
            // Re-raised with the driver as sender and the transport's EventArgs passed on
            // unchanged.
            OnDataReceived?.Invoke(this, e);
        }

        public void OpenConnection()
        {
            // The key check runs before any I/O is touched.
            LicenseGuard.GetInstance().EnsureKeyValid();
            try
            {
                // An already open link is closed first so the open below starts fresh. A failure
                // while closing is only logged as a warning, and the open still proceeds.
                if (physicalIO.IsConnected())
                {
                    physicalIO.CloseCommunication();
                }
            }
            catch (Exception ex)
            {
                Log.Write(NLog.LogLevel.Warn, " " + ex.Message, StringTable.DecodedString72(), ExtensionMethods.LogDirectionType.None);
            }
            physicalIO.OpenCommunication();
        }

        public void CloseConnection()
        {
            physicalIO.CloseCommunication();
        }

        public void StartMqttMessageBroker(PhysicalSettingsBase physSettings, PhysicalIoType physIoType)
        {
            if (physIoType == PhysicalIoType.Mqtt)
            {
                (physicalIO as MqttPhysicalIO).StartMessageBroker();
            }
        }

        public void FlushSerialBuffer(int durationMs)
        {
            physicalIO.DiscardIncommingData(durationMs);
        }

        public bool IsDataIncomming()
        {
            return physicalIO.IsRxDataReceived();
        }

        public bool IsConnected()
        {
            return physicalIO.IsConnected();
        }

        public PhysicalLayerStatusType GetPhysicalIoStatus()
        {
            // Non-serial transports report only Opened or Closed, derived from IsConnected.
            if (!(physicalIO is SerialPhysicalIO))
            {
                if (!physicalIO.IsConnected())
                {
                    return PhysicalLayerStatusType.Closed;
                }
                return PhysicalLayerStatusType.Opened;
            }
            SerialPhysicalIO serialIO = physicalIO as SerialPhysicalIO;
            // A serial port in the Opened state that no longer reports connected is returned as
            // ConnectionLost instead of Closed.
            if (serialIO.GetConnectionState() == SerialPhysicalIO.ConnectionState.Opened)
            {
                if (!serialIO.IsConnected())
                {
                    return PhysicalLayerStatusType.ConnectionLost;
                }
                return PhysicalLayerStatusType.Opened;
            }
            return PhysicalLayerStatusType.Closed;
        }

        public System.Collections.Generic.List<RalvenorInterfaceModel> GetConnectedRalvenorInterfaces()
        {
            // Any failure while scanning or listing yields an empty list, so callers can't tell a
            // failed scan from no interfaces found.
            try
            {
                InterfaceScanner.ScanInterfaces();
                return InterfaceScanner.GetInterfaces();
            }
            catch (Exception)
            {
                return new System.Collections.Generic.List<RalvenorInterfaceModel>();
            }
        }

        public void InitCiiClient(DlmsSettingsEncryption keySettings, bool ignoreChecksumErrors)
        {
            dlmsSession.ConfigureEncryption(keySettings, ignoreChecksumErrors);
        }

        public ReceiveResultType ReadIncommingCiiFrame()
        {
            return dlmsSession.ReceiveMessage();
        }

        public DecodeResultType DecodeReceivedDlmsData()
        {
            return dlmsSession.DecodeMessage();
        }

        public DlmsMessageDTO GetReceivedDlmsMessage()
        {
            // With the cap active, ten fetches succeed (count 0 through 9). The eleventh sees
            // count 10, raises OnDemoLicenseMaxUsageExpired with null args and throws without
            // returning the message.
            if (HasLimitedUsageExpired())
            {
                OnDemoLicenseMaxUsageExpired?.Invoke(this, null);
                throw new ApplicationException(StringTable.DecodedString73());
            }
            receivedMessageCount++;
            return dlmsSession.CurrentMessage;
        }

        public bool HasLimitedUsageExpired()
        {
            // Outside the mode reported by IsRalvenorOnlyUnmatched there is no cap at all.
            if (!LicenseGuard.GetInstance().IsRalvenorOnlyUnmatched())
            {
                return false;
            }
            return receivedMessageCount >= 10;
        }

        private void VerifyDriverLicense()
        {
            if (!LicenseGuard.GetInstance().ValidateLicense())
            {
                throw new ApplicationException(Resources.TxtErrorNoDriverLicenseFound);
            }
        }
    }
}
