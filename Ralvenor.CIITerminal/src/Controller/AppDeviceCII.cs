/*
 * Wraps one DeviceCII as a lazily created, process-wide singleton that opens a serial or MQTT
 * connection to a meter, runs the device state machine and CSV file logging, and stops them again.
 * Construction builds the device from the CSV and data-profile settings read through AppLoader,
 * subscribes to its events and unlocks the driver. Raw I/O events and decoded-message events drive
 * one one-shot timer, which keeps the shared CommonDataModel's receiving flag and error counter
 * current. Connect must come before disconnect, and EndApplication disconnects before it saves the
 * data profiles.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using Ralvenor.CIITerminal.Services;
using Ralvenor.Devices.CII;
using Ralvenor.Devices.CII.Dlms;
using Ralvenor.Devices.CII.FileLog.Model;
using Ralvenor.Devices.CII.Model;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Licensing.RalvenorInterfaceCheck;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Physical.Model;
using Ralvenor.Libraries.CIITerminal.Settings.Model;
using Ralvenor.Libraries.Helpers;
using Ralvenor.Libraries.TestMateSettings;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Properties;

namespace Ralvenor.CIITerminal.Controller
{
    public class AppDeviceCII
    {
        #region Constants

        public const string CONST_JSONFILE_DATAPROFILES = "cii_data_profiles.json";
        /// <summary>
        /// Timeout after the last raw bytes before reception counts as failed; the shorter fade-out
        /// applies once a complete CII message has been decoded.
        /// </summary>
        private const int CONST_TIMER_RESET_INTERVAL_MS = 5000;
        private const int CONST_TIMER_RESET_FADEOUT_MS = 1500;

        #endregion

        #region Fields

        private static DeviceCII _deviceCII;
        private bool _isStarted;
        /// <summary>
        /// One-shot timer (AutoReset false) shared by both receive handlers; each expiry clears
        /// IsReceivingData and counts one receive error.
        /// </summary>
        private Timer _flagResetTimer;

        private static AppDeviceCII _instance = null;
        private static readonly object _lockobj = new object();

        private CommonDataModel _commonData;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Properties

        private CommonDataModel CommonData
        {
            get
            {
                // Resolved on first use from the MVVM Light IoC container, so IGuiDataService must
                // be registered before the first receive event or timer expiry.
                if (_commonData == null)
                {
                    CIITerminalModel cmodel;
                    var dataservice = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<IGuiDataService>();
                    cmodel = dataservice.GetCIITerminalModel();
                    _commonData = cmodel.CommonData;
                }

                return _commonData;
            }
        }

        public static AppDeviceCII Instance
        {
            get
            {
                // The lock makes concurrent first accesses create exactly one instance, whose
                // constructor also builds and unlocks the device.
                lock (_lockobj)
                {
                    if (_instance == null)
                    {
                        _instance = new AppDeviceCII();
                    }

                    return _instance;
                }
            }
        }

        #endregion

        #region Events

        public event EventHandler OnDemoLicenseExpired
        {
            // Forwards subscriptions straight to the device, so Init must already have created
            // _deviceCII.
            add { _deviceCII.OnDemoLicenseExpired += value; }
            remove { _deviceCII.OnDemoLicenseExpired -= value; }
        }

        #endregion

        #region Constructors

        private AppDeviceCII()
        {
            Init();
        }

        #endregion

        #region Methods

        public List<RalvenorInterfaceModel> GetConnectedRalvenorInterfaces()
        {
            return _deviceCII.GetConnectedRalvenorInterfaces();
        }

        public void ConnectAndStartCiiDataReading(MeterModel connectedMeter)
        {
            // Set before the connection is opened, so a later DisconnectAndStopCiiDataReading
            // still tries to close the connection if opening throws part-way.
            _isStarted = true;

            // Device Settings Encryption
            var dsEn = new DlmsSettingsEncryption
            {
                EncryptionKey = AXDRConverter.ToByteArray(connectedMeter.Encryption.EncryptionKeyHexString),
                AuthenticationKey = AXDRConverter.ToByteArray(connectedMeter.Encryption.AuthenticationKeyHexString)
            };

            // The runtime type of the connection model selects the physical layer; both paths use
            // the same encryption and authentication keys, converted from hex strings.
            if (connectedMeter.Connection is ConnectBySerialModel conn)
            {
                // device settings physical
                var dsP = new PhysicalSettingsCom
                {
                    ComPort = conn.ComPort,
                    Baudrate = (int) conn.Baudrate,
                    DataBits = (int) conn.DataBits,
                    Parity = conn.Parity,
                    StopBits = conn.StopBits,
                    ReadTimeoutMs = 2000,
                    BaudrateSwitchTimeMs = 2000
                };

                _deviceCII.OpenConnection(dsP, PhysicalIoType.Serial, dsEn, true);
            }
            else if (connectedMeter.Connection is ConnectByMqttModel conm)
            {
                // device settings physical
                var dsP = new PhysicalSettingsMqtt
                {
                    Server = conm.MqttServer,
                    Port = conm.MqttPort,
                    StartBroker = conm.BrokerType == ConnectByMqttModel.MessageBrokerType.UseIntegratedBroker
                };

                _deviceCII.OpenConnection(dsP, PhysicalIoType.Mqtt, dsEn, true);
            }
            else
            {
                throw new ApplicationException($"Connection type not implemented: {connectedMeter.Connection.GetType()}");
            }

            // The state machine and file logging start only after the connection has been opened.
            _deviceCII.StartStateMachineMainLoop();
            _deviceCII.StartFileLogging();
        }

        public void DisconnectAndStopCiiDataReading()
        {
            try
            {
                // Makes the call idempotent: a second call, or a call with no prior connect, does
                // nothing; exceptions from closing or stopping are discarded so shutdown
                // continues.
                if (!_isStarted)
                {
                    return;
                }

                _isStarted = false;
                _deviceCII.CloseConnection();
                _deviceCII.StopStateMachine();
                _deviceCII.StopFileLogging();
            }
            catch (Exception)
            {
            }
        }

        public void EndApplication()
        {
            DisconnectAndStopCiiDataReading();
            // Runs after disconnecting, so the profiles are saved once reception has stopped; it
            // is reached even if disconnecting failed, because that method swallows exceptions.
            _deviceCII.SaveDataProfiles();
        }

        #endregion

        #region Additional Methods

        private void Init()
        {
            try
            {
                // Any exception in Init is only logged, so the singleton is still created and
                // later calls use whatever _deviceCII then holds.
                _flagResetTimer = new Timer
                {
                    AutoReset = false,
                    Interval = CONST_TIMER_RESET_INTERVAL_MS
                };
                _flagResetTimer.Elapsed += OnFlagResetTimerExpired;

                // create device instance and register callback events
                _deviceCII = new DeviceCII(GetDeviceSettings());
                _deviceCII.OnCiiMessageReceived += DeviceCII_OnCiiMessageReceived;
                _deviceCII.OnPhyicalIoDataReceived += DeviceCII_OnPhyicalIoDataReceived;

                // unlock option
                var key = EncryptionHelper.EncryptString(typeof(Ralvenor.Drivers.CII.DriverCII).GetKeyString(),
                    EcryptionTargetType.UnlockKeyPassword);
                _deviceCII.UnlockDriver(key);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        private DeviceSettingsModel GetDeviceSettings()
        {
            var guiSettings = AppLoader.Instance.TerminalSettings.CsvSettings;

            var fileLog = new FileLogSettings
            {
                IsEnabled = guiSettings.IsEnabled,
                MaxFileSizeMB = guiSettings.MaxFileSizeMB,
                FilePath = guiSettings.CsvExportPath
            };

            // An empty or non-existent configured path falls back to a CsvData folder under the
            // application directory.
            if (string.IsNullOrEmpty(fileLog.FilePath) || !Directory.Exists(fileLog.FilePath))
            {
                fileLog.FilePath = AppDirectory.Instance.GetApplicationDirectory("CsvData", true);
            }

            var dataProfilesPath = AppDirectory.Instance.GetApplicationDirectory("DataProfiles", true);

            return new DeviceSettingsModel
            {
                LogSettings = fileLog,
                DataProfilesPath = Path.Combine(dataProfilesPath, CONST_JSONFILE_DATAPROFILES)
            };
        }

        /// <summary>
        /// A decoded message shortens the pending timeout, because setting Interval on an enabled
        /// System.Timers.Timer restarts its countdown; the receiving flag then drops 1.5 s after
        /// the last message unless more raw data arrives.
        /// </summary>
        private void DeviceCII_OnCiiMessageReceived(object sender, CiiMessage receivedMessage)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => CommonData.ReceivedCiiMessages.Add(receivedMessage)));
            _flagResetTimer.Interval = CONST_TIMER_RESET_FADEOUT_MS;
        }

        /// <summary>
        /// Every chunk of raw data marks reception active and restarts the 5 s countdown; for
        /// example, bytes at t=0 with no decoded message clear the flag and raise the error counter
        /// to 1 at t=5 s.
        /// </summary>
        private void DeviceCII_OnPhyicalIoDataReceived(object sender, EventArgs e)
        {
            CommonData.IsReceivingData = true;
            _flagResetTimer.Interval = CONST_TIMER_RESET_INTERVAL_MS;
            _flagResetTimer.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread and increments the counter only when raw data was not
        /// followed by a decoded message, not on the fade-out after a decoded message.
        /// </summary>
        private void OnFlagResetTimerExpired(object sender, ElapsedEventArgs e)
        {
            CommonData.IsReceivingData = false;
            if (_flagResetTimer.Interval != CONST_TIMER_RESET_FADEOUT_MS)
                CommonData.DataReceiveErrorCounter++;
        }

        #endregion
    }
}
